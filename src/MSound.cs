using UnityEngine;

/// <summary>
/// A sound of the scene, played at the volume of all sounds.
/// </summary>
public class MSound : MonoBehaviour
{
	public static float volume = MApplication.instance.profile.soundVolume;

	public void play()
	{
		AudioSource source = GetComponent<AudioSource>();
		source.volume = volume;
		source.Play();
	}
}
