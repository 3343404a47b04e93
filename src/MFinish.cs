/*
 * Finish popup that flags itself as shown while alive, plays press and release sounds on resume,
 * then unpauses and loads "Levels"; back loads "Menu".
 */
using UnityEngine;

public class MFinish : MPopup {
    public static bool shown = false;

	protected override void  InitGui ()
	{
		base.InitGui ();
        shown = true; 
        resumeBtn.onDown += (MButton a) =>
        {
            getSound("DownSnd").play();
        };

        resumeBtn.onClick += (MButton a) =>
        {
            getSound("UpSnd").play();
            MApplication.instance.pause = false;
            Application.LoadLevel("Levels");
        };
	}
  
    void OnDestroy()
    {
        shown = false;
        // Clears pause however the popup goes away, not only after the resume click.
        MApplication.instance.pause = false;
    }

    protected override void OnBackClick()
    {
        base.OnBackClick();
        Application.LoadLevel("Menu");
    }
	
}
