using System.Collections.Generic;

/// <summary>
/// The game's texts by key, in English.
/// </summary>
public class Localization
{
	private static Dictionary<string, string> texts = new Dictionary<string, string>
	{
		{ "setting", "Settings" }
	};

	public static string getText(string key)
	{
		return texts[key];
	}
}
