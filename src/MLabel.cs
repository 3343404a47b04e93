using UnityEngine;

/// <summary>
/// A text widget; the text is its TextMesh's.
/// </summary>
public class MLabel : MUIComponent
{
	public string text
	{
		get { return GetComponent<TextMesh>().text; }
		set { GetComponent<TextMesh>().text = value; }
	}
}
