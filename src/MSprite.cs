using UnityEngine;

/// <summary>
/// A sprite seen through its transform and SpriteRenderer. width and height are its design size in
/// world units.
/// </summary>
public class MSprite : MonoBehaviour
{
	public float width;
	public float height;

	public float x
	{
		get { return transform.position.x; }
		set { Vector3 p = transform.position; p.x = value; transform.position = p; }
	}

	public float y
	{
		get { return transform.position.y; }
		set { Vector3 p = transform.position; p.y = value; transform.position = p; }
	}

	public float scaleX
	{
		get { return transform.localScale.x; }
		set { Vector3 s = transform.localScale; s.x = value; transform.localScale = s; }
	}

	public float scaleY
	{
		get { return transform.localScale.y; }
		set { Vector3 s = transform.localScale; s.y = value; transform.localScale = s; }
	}

	public float alpha
	{
		get { return GetComponent<SpriteRenderer>().color.a; }
		set
		{
			SpriteRenderer sprite = GetComponent<SpriteRenderer>();
			Color color = sprite.color;
			color.a = value;
			sprite.color = color;
		}
	}
}
