/*
 * Runs the menu scene: sets up shared data, wires the Settings and Play buttons to a press sound
 * and a faded scene change, and quits the application on back.
 */
using UnityEngine;
using System.Collections;

public class Menu : MScene
{
	public GameObject Title;
    public GameObject Logo;
    private string sceneGame = "Game";
    private string sceneSettings = "Settings";

	protected override void InitGui ()
    {
        base.InitGui ();
		StaticData.Init ();
		// Scaled time must run, or the WaitForSeconds in changeLevel would never end.
		Time.timeScale = 1;
		getButton("SettingsBtn").onClick += delegate {
			StartCoroutine(changeLevel(sceneSettings));
		};
		getButton("SettingsBtn").onDown += delegate {
			getSound("DownSnd").play();
		};
		getButton("PlayBtn").onClick += (a) => {
			StartCoroutine (changeLevel (sceneGame));
		};
		getButton ("PlayBtn").onDown += (obj) => {
			getSound("DownSnd").play();
		};

        Logo.renderer.enabled = true;
	}
    private IEnumerator changeLevel(string sceneName)
    {
        float fadeTime = gameObject.GetComponent<Fade>().beginFade(1);
        // Waits half again the fade length before loading, so a 1 second fade gives 1.5 seconds.
        yield return new WaitForSeconds(fadeTime * 1.5f);
        Application.LoadLevel(sceneName);
    }

	protected override void OnBackClick ()
	{
		base.OnBackClick ();
		Application.Quit ();
	}
}
