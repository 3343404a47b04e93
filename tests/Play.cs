using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the Player in this process as a user would: a start with a new preferences file and the
/// state a new process has, the Player's own commands, and the objects of its scene.
/// </summary>
static class Play
{
	public static StringWriter output;

	public static void Start(string scene, bool tutorialPassed = true)
	{
		PlayerPrefs.path = Path.GetTempFileName();
		if (tutorialPassed) PlayerPrefs.SetString("TutorialPass", "True");
		Time.timeScale = 1;
		StaticData.difficult = Level.EASY;
		StaticData.count_show_DNA = 7;
		StaticData.tutor_active = false;
		StaticData.selecting = false;
		MSound.volume = 1;
		MMusic.volume = 1;
		output = new StringWriter();
		Host.output = output;
		Program.Start(scene);
	}

	public static void Do(params string[] commands)
	{
		foreach (string command in commands) Program.Run(command);
	}

	// The object of that name, active or not.
	public static GameObject Find(string name)
	{
		foreach (GameObject go in Host.objects)
			if (go.name == name) return go;
		return null;
	}

	public static T Get<T>(string name) where T : Component
	{
		return Find(name).GetComponent<T>();
	}

	public static string Text(string name)
	{
		return Get<TextMesh>(name).text;
	}

	public static bool Shown(string name)
	{
		return Find(name).activeInHierarchy;
	}

	// Whether the panel's sprite changes over the next 0.8 seconds.
	public static bool Blinks(Panel panel)
	{
		SpriteRenderer sprite = panel.GetComponent<SpriteRenderer>();
		HashSet<string> seen = new HashSet<string>();
		for (int i = 0; i < 40; i++)
		{
			Do("wait 0.02");
			seen.Add(sprite.sprite.name);
		}
		return seen.Count > 1;
	}

	// Runs the Player as its own process, with the preferences in the given file.
	public static string Run(string prefs, string scene, string input)
	{
		ProcessStartInfo info = new ProcessStartInfo("dotnet", "\"" + typeof(Program).Assembly.Location + "\" " + scene);
		info.RedirectStandardInput = true;
		info.RedirectStandardOutput = true;
		info.UseShellExecute = false;
		info.Environment["PLAYER_PREFS"] = prefs;
		using (Process player = Process.Start(info))
		{
			player.StandardInput.Write(input);
			player.StandardInput.Close();
			string printed = player.StandardOutput.ReadToEnd();
			player.WaitForExit();
			return printed;
		}
	}
}
