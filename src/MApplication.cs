using UnityEngine;

/// <summary>
/// The application, one for the whole run: its pause and the player's profile.
/// </summary>
public class MApplication
{
	private static MApplication _instance;

	public static MApplication instance
	{
		get
		{
			if (_instance == null) _instance = new MApplication();
			return _instance;
		}
	}

	public MProfile profile = new MProfile();

	private bool _pause;

	/// <summary>
	/// A pause stops time; its end starts it again.
	/// </summary>
	public bool pause
	{
		get { return _pause; }
		set
		{
			_pause = value;
			Time.timeScale = value ? 0 : 1;
		}
	}
}

/// <summary>
/// The player's settings, saved in PlayerPrefs when set and read back at the next start.
/// </summary>
public class MProfile
{
	private float _soundVolume = PlayerPrefs.GetFloat("soundVolume", 1);
	private float _musicVolume = PlayerPrefs.GetFloat("musicVolume", 1);

	public float soundVolume
	{
		get { return _soundVolume; }
		set { _soundVolume = value; save("soundVolume", value); }
	}

	public float musicVolume
	{
		get { return _musicVolume; }
		set { _musicVolume = value; save("musicVolume", value); }
	}

	private void save(string key, float value)
	{
		PlayerPrefs.SetFloat(key, value);
		PlayerPrefs.Save();
	}
}
