/// <summary>
/// The volume of the music.
/// </summary>
public class MMusic
{
	public static float volume = MApplication.instance.profile.musicVolume;
}
