using UnityEngine;

/// <summary>
/// The script of a scene. Its GUI is set up from Awake. The back key runs the newest BackButton
/// action, or OnBackClick when there is none.
/// </summary>
public class MScene : MonoBehaviour
{
	void Awake()
	{
		InitGui();
	}

	protected virtual void InitGui()
	{
		// The actions of the scene before are gone with it.
		BackButton.actions.Clear();
	}

	void Update()
	{
		if (!Input.GetKeyDown(KeyCode.Escape)) return;
		if (BackButton.actions.Count > 0) BackButton.actions.Peek()();
		else OnBackClick();
	}

	protected virtual void OnBackClick()
	{
	}

	public MButton getButton(string name)
	{
		return GameObject.Find(name).GetComponent<MButton>();
	}

	public MSlider getSlider(string name)
	{
		return GameObject.Find(name).GetComponent<MSlider>();
	}

	public MSound getSound(string name)
	{
		return GameObject.Find(name).GetComponent<MSound>();
	}
}
