using System.Collections.Generic;

/// <summary>
/// Breaks texts into lines for the game's labels.
/// </summary>
public class Hyphenation
{
	/// <summary>
	/// Lines of at most width characters, broken at spaces; a word longer than a line is split with
	/// a hyphen. Line breaks already in the text are kept.
	/// </summary>
	public static string WordWrap(string text, int width)
	{
		List<string> lines = new List<string>();
		foreach (string paragraph in text.Split('\n'))
		{
			string line = "";
			foreach (string word in paragraph.Split(' '))
			{
				if (word.Length == 0) continue;
				string rest = word;
				while (true)
				{
					string joined = line.Length == 0 ? rest : line + " " + rest;
					if (joined.Length <= width)
					{
						line = joined;
						break;
					}
					if (line.Length > 0)
					{
						lines.Add(line);
						line = "";
						continue;
					}
					lines.Add(rest.Substring(0, width - 1) + "-");
					rest = rest.Substring(width - 1);
				}
			}
			lines.Add(line);
		}
		return string.Join("\n", lines.ToArray());
	}
}
