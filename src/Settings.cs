/*
 * Runs the settings screen, where players set sound and music volume and pick a difficulty. Volume
 * changes from the toggle buttons or sliders are written to both the saved profile and the live
 * MSound or MMusic volume, and each toggle button is dimmed to half alpha when its volume is
 * muted. Difficulty buttons are all grayed before the chosen one is drawn white, and the level is
 * stored in StaticData. Leaving the screen fades out before the Menu scene loads.
 */
using UnityEngine;
using System.Collections;

public class Settings : MScene {
 
	public GameObject Title, DifficultButtons;
	public MButton EasyBtn,NormalBtn,HardBtn;
	public TextMesh MainLabel; 
	public TextMesh EasyBtnLabel;
	public TextMesh NormalBtnLabel;
	public TextMesh HardBtnLabel;
	public TextMesh easyCharacter;
	public TextMesh middleCharacter;
	public TextMesh hardCharacter;
	public TextMesh soundLabel;
	public TextMesh difficultyLabel;
	string sceneMenu="Menu";
	
	protected override void InitGui() {
		base.InitGui();
		MButton sbtn = getButton("SoundBtn");
		MButton mbtn = getButton("MusicBtn");
		MSlider mslider = getSlider("MusicSlider");
		MSlider sslider = getSlider("SoundSlider");
		// Any volume at or below 0.002 counts as muted, and its button is drawn at half alpha.
		sbtn.alpha = MSound.volume <= 0.002? 0.5f : 1f;
		mbtn.alpha = MMusic.volume <= 0.002? 0.5f : 1f;
		mslider.value = MMusic.volume;
		sslider.value = MSound.volume;
		
		//Buttons Setup
		tintButtons ();
		// This runs after tintButtons so that Easy ends up white and the others gray; it also
		// resets the difficulty to EASY each time the GUI is set up.
		loadDefaultState();
		
		//SFX
		sbtn.onClick += delegate {
			// The button toggles between muted and full volume: a muted volume becomes 1, and any
			// other value, such as 0.4, becomes 0.
			float newVolume = MSound.volume <= 0.002?1:0;
			MApplication.instance.profile.soundVolume = newVolume;
			MSound.volume = newVolume;
			sbtn.alpha = MSound.volume <= 0.002? 0.5f : 1f;
			// The slider is moved so that it shows the volume set by the toggle.
			sslider.value = MSound.volume;
			getSound("UpSnd").play();
		};

		sbtn.onDown += delegate {
			getSound("DownSnd").play();
		};
		
		// Music			
		mbtn.onClick += delegate {
			float newVolume = MMusic.volume <= 0.002?1:0;
			MApplication.instance.profile.musicVolume = newVolume;
			MMusic.volume = newVolume;
			mbtn.alpha = MMusic.volume <= 0.002? 0.5f : 1f;
			mslider.value = MMusic.volume;
			getSound("UpSnd").play();
		};

		mbtn.onDown += delegate {
			getSound("DownSnd").play();
		};
		
		getButton("BackBtn").onClick += delegate {
			getSound("UpSnd").play();
			StartCoroutine(changeLevel (sceneMenu));
		};
		
		getButton("BackBtn").onDown += delegate {
			getSound("DownSnd").play();
		};
		
		// The slider can set any value, and the button alpha is recomputed so it shows whether the
		// sound is muted.
		mslider.onUpdate += delegate (MSlider a) {
			float newVolume = mslider.value;
			MApplication.instance.profile.musicVolume = newVolume;
			MMusic.volume = newVolume;
			mbtn.alpha = MMusic.volume <= 0.002? 0.5f : 1f;
		};
		
		sslider.onUpdate += delegate (MSlider a) {
			float newVolume = sslider.value;
			MApplication.instance.profile.soundVolume = newVolume;
			MSound.volume = newVolume;
			sbtn.alpha = MSound.volume <= 0.002? 0.5f : 1f;
		};
		
		Title.GetComponent<MLabel>().text = Localization.getText("setting");
		soundLabel.text = "Volume settings";
		difficultyLabel.text = "Difficulty settings";
		EasyBtnLabel.text = "EASY";
		easyCharacter.text = "UNHEALTHY\n PATIENT";
		NormalBtnLabel.text = "NORMAL";
		middleCharacter.text = "MEDIUM HEALTHY\n PATIENT";
		HardBtnLabel.text = "HARD";
		hardCharacter.text = "VERY HEALTHY\n PATIENT";
		
		EasyBtn.onClick += delegate {
			// All three buttons are grayed first so that only the clicked one stays white.
			tintButtons ();
			EasyBtn.renderer.material.color = Color.white;
			StaticData.difficult = Level.EASY;
		};
		
		EasyBtn.onDown += delegate {
			getSound("DownSnd").play();
		};
		
		NormalBtn.onClick += delegate {
			tintButtons ();
			NormalBtn.renderer.material.color = Color.white;
			StaticData.difficult = Level.MEDIUM;
		};
		
		NormalBtn.onDown += delegate {
			getSound("DownSnd").play();
		};
		
		HardBtn.onClick += delegate {
			tintButtons ();
			HardBtn.renderer.material.color = Color.white;
			StaticData.difficult = Level.HARD;
		};
		
		HardBtn.onDown += delegate {
			getSound("DownSnd").play();
		};
		
	}
	
	/// <summary>
	/// This takes the same fade-and-load path as the BackBtn click.
	/// </summary>
	protected override void OnBackClick () {
		base.OnBackClick();
		StartCoroutine(changeLevel (sceneMenu));
	}
	
	private IEnumerator changeLevel(string sceneName) {
		float fadeTime = gameObject.GetComponent<Fade>().beginFade(1);
		// The wait is 1.5 times the fade duration, so a 2-second fade loads the scene after 3
		// seconds.
		yield return new WaitForSeconds(fadeTime*1.5f);
		Application.LoadLevel(sceneName);
	}
	
	private void tintButtons(){
		EasyBtn.renderer.material.color = Color.gray;
		NormalBtn.renderer.material.color = Color.gray;
		HardBtn.renderer.material.color = Color.gray;
	}
	
	private void loadDefaultState(){
		StaticData.difficult = Level.EASY;
		EasyBtn.renderer.material.color = Color.white;
	}
}
