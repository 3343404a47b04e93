using System;
using System.Globalization;
using System.Text;
using UnityEngine;

/// <summary>
/// The Player: a console host that does the engine's part. It loads a scene (Menu unless one is
/// named) and runs the commands it reads, one a line, until the input ends or the game quits:
/// tap NAME, drag NAME DX, back, focus false|true, wait SECONDS, look.
/// The environment variable PLAYER_PREFS names another file for the saved preferences.
/// </summary>
public class Program
{
	public static void Main(string[] args)
	{
		string prefs = Environment.GetEnvironmentVariable("PLAYER_PREFS");
		if (prefs != null) PlayerPrefs.path = prefs;
		Start(args.Length > 0 ? args[0] : "Menu");
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null)
		{
			try
			{
				Run(line);
			}
			catch (FormatException)
			{
				Host.Log("cannot read: " + line);
			}
			catch (IndexOutOfRangeException)
			{
				Host.Log("cannot read: " + line);
			}
		}
	}

	public static void Start(string scene)
	{
		Scenes.Register();
		Host.quit = false;
		// Menu sets up the shared data before any other scene loads; a start past it does the same.
		if (scene != "Menu") StaticData.Init();
		Host.Load(scene);
	}

	/// <summary>
	/// Runs one command; each takes at least one frame.
	/// </summary>
	public static void Run(string line)
	{
		string[] words = line.Trim().Split(' ');
		switch (words[0])
		{
			case "tap":
			case "drag":
				GameObject target = GameObject.Find(words[1]);
				float dx = words[0] == "drag" ? float.Parse(words[2], CultureInfo.InvariantCulture) : 0;
				if (target == null || !Host.Drag(target, dx))
				{
					Host.Log("cannot " + words[0] + " " + words[1]);
					Host.Frame();
				}
				break;
			case "back":
				Host.Back();
				break;
			case "focus":
				Host.Focus(bool.Parse(words[1]));
				break;
			case "wait":
				Host.Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
				break;
			case "look":
				Host.Frame();
				Look();
				break;
			case "":
				break;
			default:
				Host.Log("unknown command: " + line);
				break;
		}
	}

	/// <summary>
	/// One line per active object: its path, then what it shows.
	/// </summary>
	static void Look()
	{
		foreach (GameObject go in Host.objects)
		{
			if (!go.activeInHierarchy) continue;
			StringBuilder line = new StringBuilder(Path(go.transform));
			TextMesh text = go.GetComponent<TextMesh>();
			if (text != null) line.Append(" text=\"" + (text.text ?? "").Replace("\n", "\\n") + "\"");
			SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
			if (sprite != null)
			{
				line.Append(" sprite=" + (sprite.sprite == null ? "none" : sprite.sprite.name));
				line.Append(" color=" + Rgba(sprite.color) + " tint=" + Rgba(sprite.material.color));
			}
			line.Append(" scaleX=" + Number(go.transform.localScale.x));
			MSlider slider = go.GetComponent<MSlider>();
			if (slider != null) line.Append(" value=" + Number(slider.value));
			Host.Log(line.ToString());
		}
	}

	static string Path(Transform t)
	{
		return t.parent == null ? t.gameObject.name : Path(t.parent) + "/" + t.gameObject.name;
	}

	static string Rgba(Color c)
	{
		return Number(c.r) + "," + Number(c.g) + "," + Number(c.b) + "," + Number(c.a);
	}

	static string Number(float value)
	{
		return value.ToString("0.###", CultureInfo.InvariantCulture);
	}
}
