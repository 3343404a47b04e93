/// <summary>
/// A scene shown as a popup: the application is paused while it is up.
/// </summary>
public class MPopup : MScene
{
	public MButton resumeBtn;

	protected override void InitGui()
	{
		base.InitGui();
		MApplication.instance.pause = true;
	}
}
