using UnityEngine;

/// <summary>
/// Fades the scene's overlay, the SpriteRenderer of this object, in or out.
/// </summary>
public class Fade : MonoBehaviour
{
	public float fadeTime = 1f;
	private int direction = 0;

	/// <summary>
	/// Starts fading the overlay toward opaque (direction 1) or clear (-1); returns the fade time.
	/// </summary>
	public float beginFade(int direction)
	{
		this.direction = direction;
		return fadeTime;
	}

	void Update()
	{
		SpriteRenderer overlay = GetComponent<SpriteRenderer>();
		Color color = overlay.color;
		color.a = Mathf.Clamp01(color.a + direction * Time.deltaTime / fadeTime);
		overlay.color = color;
	}
}
