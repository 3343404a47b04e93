/*
 * Shows a set of sprites on a flattened circle around this object as a carousel, and rotates it
 * one slot at a time from the arrow buttons or a horizontal drag. Start computes the ellipse
 * points, spawns one sprite per item, places the arrows beside the front item and sizes the
 * collider between them, in that order because each step reads what the one before set. A move
 * tweens every sprite to a neighbouring point, then a halfway timer rotates the objects array and
 * re-sorts draw order, and a second timer unlocks input.
 */
using UnityEngine;

public class DragScroller : MonoBehaviour {

	public Sprite[] items;//スプライトの画像の配列（総数コンストを推奨）
	public GameObject leftarrow;//左方向への移動ボタン
	public GameObject rightarrow;//右方向への移動ボタン
	public GameObject sprite;//スプライトの設定を簡単にするための変数
	/// <summary>
	/// Kept in step with points: after each finished move objects[k] is the sprite at points[k],
	/// and index 0 is the front (lowest) slot.
	/// </summary>
	private GameObject[] objects;
	public Vector2[] points;//中心点

	/// <summary>
	/// True for the whole 0.2 s of a move; while it is set, new moves are ignored and the direction
	/// flag is left alone.
	/// </summary>
	private bool is_in_move = false;//移動中を示すフラグ
	/// <summary>
	/// 1-based and wraps: moving next from items.Length goes to 1, and moving back from 1 goes to
	/// items.Length.
	/// </summary>
	public int current_item_number = 1;//現在の中心項目

	private	Vector2 initial_position = new Vector2(); //タッピング開始位置
	public float inited_picture_scale = 1.0f;//スケールの基本値（スケールの値は後に変更できるため、初期値のみ指定）
	public float Radius = 2.0f;//円形移動の半径
	public float Circle_shrink = 0.1f;//円形移動の縮み率（円ではなく楕円状にUIを処理した場合に指定）
	public float Min_alpha_value = 0.5f;//最遠点での透過状態
	public float Min_scale_value = 0.3f;//最遠点でのスケール状態
	public bool is_touchable = true;//タッチ可能か不可能か

	void Start () {
		initial_position = new Vector2();
		points = new Vector2[items.Length];
		objects = new GameObject[items.Length];
		fill_points_array_and_shrink();
		put_sprites_to_points();
		locate_arrows();
		resize_scroller_collider();
		leftarrow.GetComponent<MButton>().onClick += x => left_arrow_onclick_handler();
		rightarrow.GetComponent<MButton>().onClick += x => right_arrow_onclick_handler();
	}

    /// <summary>
    /// Read by move_to_other_mode and again later by objects_change_number from the oncomplete
    /// callback, so it must stay fixed mid-move; the handlers write it only when no move is
    /// running.
    /// </summary>
    private bool is_next_button_pressed = true;

	private void left_arrow_onclick_handler() {
		if (!is_in_move) is_next_button_pressed = false;
		move_to_other_mode();
	}
	
	private void right_arrow_onclick_handler() {
		if (!is_in_move) is_next_button_pressed = true;//右を押すと、次の場所を中心点と置く移動
		move_to_other_mode();
	}

	/// <summary>
	/// The angle starts at -π/2, so point 0 lies straight below the center and the rest follow
	/// counterclockwise; with 4 items, Radius 2 and Circle_shrink 0.1 they are (0,-0.2), (2,0),
	/// (0,0.2) and (-2,0) from the center.
	/// </summary>
	private void fill_points_array_and_shrink () {//項目数より、中心点を円状に配置
		for (int i=0; i<items.Length; i++) {
			 var scroller_center = gameObject.transform.position;
			 points[i] = new Vector2(scroller_center.x +
			                       Radius * Mathf.Cos(-Mathf.PI/2.0f+2*Mathf.PI*i/items.Length), 
			                       scroller_center.y +
			                       Radius * Mathf.Sin(-Mathf.PI/2.0f+2*Mathf.PI*i/items.Length)
			                       *Circle_shrink);
		}
	}
	
	private void put_sprites_to_points () {
		for (int i=0; i<items.Length; i++) {
			// Each copy becomes a child of this object and keeps the template's z, while x and y
			// come from its point.
			GameObject go = Instantiate(sprite) as GameObject;
			go.transform.parent = gameObject.transform;
			go.GetComponent<SpriteRenderer>().sprite = items[i];
			go.transform.position = new Vector3(points[i].x,
						                        points[i].y,
						                        go.transform.position.z);
            go.GetComponent<MSprite>().alpha = y_to_alpha(points[i].y);
			float size = y_to_scale(points[i].y);
            go.GetComponent<MSprite>().scaleY = size;
			go.GetComponent<MSprite>().scaleX = size;
			objects[i] = go;
		}
		objects_change_layer_order();
	}

	/// <summary>
	/// Maps height on the ellipse linearly to alpha: the lowest point (center.y -
	/// Radius*Circle_shrink) gives 1 and the highest gives Min_alpha_value. With the defaults a
	/// side point at center height gets 0.5 + 0.5*0.5 = 0.75.
	/// </summary>
	private float y_to_alpha (float pos_y) {
		var scroller_center = gameObject.transform.position;
		return (Min_alpha_value) + (1-Min_alpha_value)*((-(pos_y-scroller_center.y)+Radius*Circle_shrink)/
		       (2*Radius*Circle_shrink));
	}

	/// <summary>
	/// Same linear mapping as y_to_alpha, multiplied by inited_picture_scale; with the defaults the
	/// front sprite gets 1.0, a side sprite 0.65 and the top one 0.3.
	/// </summary>
	private float y_to_scale (float pos_y) {
		var scroller_center = gameObject.transform.position;
		return (Min_scale_value + (1-Min_scale_value)*((-(pos_y-scroller_center.y)+Radius*Circle_shrink)/
		                                              (2*Radius*Circle_shrink))) * inited_picture_scale;
	}
	
	/// <summary>
	/// Needs objects[0], so it runs after put_sprites_to_points; both arrows sit at the front
	/// sprite's height, pushed out by Radius plus half the arrow's and half the front sprite's
	/// width.
	/// </summary>
	private void locate_arrows () {//矢印指定用の補助関数
		(leftarrow.GetComponent<MSprite>()).y = rightarrow.GetComponent<MSprite>().y = objects[0].transform.position.y;
		leftarrow.GetComponent<MSprite>().x = objects[0].transform.position.x -
		(Radius + leftarrow.GetComponent<MSprite>().width/2 + objects[0].GetComponent<MSprite>().width/2);
		rightarrow.GetComponent<MSprite>().x = objects[0].transform.position.x +
		Radius + rightarrow.GetComponent<MSprite>().width/2 + objects[0].GetComponent<MSprite>().width/2;
	}
	
	private void move_to_other_mode () {
		if (is_in_move) {
			return;
		}
		is_in_move = true;
		// Targets are recomputed from the current position before any tween starts.
		fill_points_array_and_shrink();
		if (is_next_button_pressed) {
			if (current_item_number != items.Length) {
				current_item_number ++;
			}
			else {
				current_item_number = 1;
			}
		}
		else {
			if (current_item_number != 1) {
				current_item_number --;
			}
			else {
				current_item_number = items.Length;
			}
		}

		// With next, each sprite heads to the following point and the one at the last point wraps
		// to the front; going back, each heads to the previous point and the front one wraps to
		// the last.
		for (int i=0; i<items.Length; i++) {
			int index = 0;
			if (is_next_button_pressed) {
				index = (i < (items.Length-1)) ? i+1 : 0;
			}
			else {
				index = (i > 0) ? i - 1 : items.Length-1;
			}
			iTween.MoveTo(objects[i], iTween.Hash("position", new Vector3(points[index].x, points[index].y, 0),
			                                      "time", 0.2f, 
			                                      "easetype", iTween.EaseType.linear));
			iTween.ScaleTo(objects[i], iTween.Hash("scale", new Vector3(y_to_scale(points[index].y),
			                                      y_to_scale(points[index].y),
			                                      0),
			                                      "time", 0.2f,
			                                      "easetype", iTween.EaseType.linear));
				iTween.ColorTo(objects[i], iTween.Hash("a", y_to_alpha(points[index].y),
				                                       "time", 0.2f, 
				                                       "easetype", iTween.EaseType.linear));
		
		}
		// Tweening this object to its own position does not move it; it acts as a 0.1 s timer
		// whose oncomplete runs middle_move_complete halfway through the 0.2 s sprite tweens.
		iTween.MoveTo(gameObject, iTween.Hash("position", gameObject.transform.position,
		                                      "time", 0.1f,
		                                      "oncomplete", "middle_move_complete",
		                                      "oncompletetarget", gameObject));
	}
	
	private void middle_move_complete () {//スクロール処理の真ん中に配置
		// The array shift must match the direction the tweens used so objects[k] again names the
		// sprite heading to points[k]; draw order is then recomputed from the new indices.
		objects_change_number();
		objects_change_layer_order();
		// Second 0.1 s timer; move_complete clears is_in_move only once the sprite tweens are
		// done.
		iTween.MoveTo(gameObject, iTween.Hash("position", gameObject.transform.position,
		                                      "time", 0.1f,
		                                      "oncomplete", "move_complete",
		                                      "oncompletetarget", gameObject));
	}
	
	private void move_complete () {//移動処理の停止
		is_in_move = false;
	}

	private void objects_change_number () {
		//next buttonに応じて操作を変更
		GameObject buf = null;
		// Next shifts every entry up one with the last wrapping to index 0, matching index = i+1
		// in the tweens; back shifts down with the first wrapping to the end.
		if (is_next_button_pressed) {
			buf = objects[items.Length-1];
			for (int i=items.Length-2; i>=0; i--) {
				objects[i+1] = objects[i];
			}
			objects[0] = buf;
		} else {
			buf = objects[0];
			for (int i=1; i<items.Length; i++) {
				objects[i-1] = objects[i];
			}
			objects[items.Length-1] = buf;
		}
	}
	
	private void objects_change_layer_order () { 
		for (int i=0; i<items.Length; i++)  {
			// With 4 items the orders are 4, 2, 0, 2 for indices 0 to 3: the front item draws on
			// top, the two side items alike, and the back item below them.
			objects[i].renderer.sortingOrder = Mathf.Abs(items.Length - 2*i);
			objects[i].renderer.sortingLayerName = "ui";
		}
	}
	
	/// <summary>
	/// Uses the arrow positions from locate_arrows: the width is the gap between the arrows less
	/// one arrow width, the height is the arrow height, and the center moves vertically to the
	/// arrow row.
	/// </summary>
	private void resize_scroller_collider () {
		(gameObject.GetComponent<BoxCollider2D>()).size = new Vector2(
			rightarrow.transform.position.x - leftarrow.transform.position.x
			- (leftarrow.GetComponent<MSprite>().width),
			leftarrow.GetComponent<MSprite>().height);
		(gameObject.GetComponent<BoxCollider2D>()).center = new Vector2(0,
			rightarrow.transform.position.y - gameObject.transform.position.y);
	}

	//タッピング開始処理。
	//スクロールが始まりそうかどうかを変数に保存しておく。
	void OnMouseDown () {
		if (!is_touchable) {
			return;
		}

		initial_position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
	}

	//どれくらいスワイプできたかどうかを記録し、閾値を超えたらスクロールする
	void OnMouseDrag () {
		if (!is_touchable) {
			return;
		}
		var under_position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
		// The length counts vertical movement too, but only the x sign picks the direction; a
		// right drag past 150 moves next, and resetting the start point lets a long drag step
		// again after another 150.
		if ((under_position-initial_position).magnitude > 150 ) {//150 でスクロールする
			if ((under_position-initial_position).x > 0) {
				right_arrow_onclick_handler();
				initial_position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			}
		}
		// Checked against the possibly reset start point, so a frame that just moved next cannot
		// also move back; a left drag needs only 100 to move back.
		if ((under_position-initial_position).magnitude > 100) {
			if ((under_position-initial_position).x < 0) {
				left_arrow_onclick_handler();
				initial_position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			}
		}
	}

	void OnMouseUp () {
		if (!is_touchable) {
			return;
		}
	}

	// Update is called once per frame
	void Update () {
	}
}
