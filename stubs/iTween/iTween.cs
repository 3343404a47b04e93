// A small working replacement for the iTween plug-in (third-party, not served by any registry): the
// members DragScroller calls. Each tween is a component on its target that runs linearly over "time"
// seconds of scaled time, then sends "oncomplete" to "oncompletetarget".
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear
	}

	Hashtable args;
	string kind;
	float elapsed;
	Vector3 from, to;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	// "position": the world position to reach.
	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, args, "position", target.transform.position);
	}

	// "scale": the local scale to reach.
	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Launch(target, args, "scale", target.transform.localScale);
	}

	// "a": the alpha to reach, of the SpriteRenderer's colour.
	public static void ColorTo(GameObject target, Hashtable args)
	{
		float alpha = target.GetComponent<SpriteRenderer>().color.a;
		Launch(target, args, "a", new Vector3(alpha, 0, 0));
	}

	static void Launch(GameObject target, Hashtable args, string kind, Vector3 from)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.kind = kind;
		tween.from = from;
		tween.to = kind == "a" ? new Vector3((float)args["a"], 0, 0) : (Vector3)args[kind];
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float t = Mathf.Clamp01(elapsed / (float)args["time"]);
		Vector3 now = from + (to - from) * t;
		if (kind == "position") transform.position = now;
		else if (kind == "scale") transform.localScale = now;
		else
		{
			SpriteRenderer sprite = GetComponent<SpriteRenderer>();
			Color color = sprite.color;
			color.a = now.x;
			sprite.color = color;
		}
		if (t < 1) return;
		Destroy(this);
		if (args.ContainsKey("oncomplete")) ((GameObject)args["oncompletetarget"]).SendMessage((string)args["oncomplete"]);
	}
}
