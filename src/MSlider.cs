using UnityEngine;

/// <summary>
/// A slider from 0 to 1 across its width. While the user drags its knob the value follows the mouse,
/// and onUpdate is raised.
/// </summary>
public class MSlider : MUIComponent
{
	public delegate void Func(MSlider target);
	public Func onUpdate;

	public float value;

	// Screen pixels to one world unit.
	const float pixelsPerUnit = 100f;

	void OnMouseDrag()
	{
		float mouseX = Input.mousePosition.x / pixelsPerUnit;
		value = Mathf.Clamp01((mouseX - (x - width / 2)) / width);
		if (onUpdate != null) onUpdate(this);
	}
}
