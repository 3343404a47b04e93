// Stand-in for the Unity engine's time, input, saved preferences, resources and application calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime;
	}

	// Waits in scaled time: it does not elapse while Time.timeScale is 0.
	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	// Resumes after the next fixed step; none run while Time.timeScale is 0.
	public class WaitForFixedUpdate
	{
	}

	public enum KeyCode
	{
		Escape
	}

	// The mouse is in pixels; there is no camera, and the world has 100 pixels a unit.
	public static class Input
	{
		public static Vector3 mousePosition;

		// Escape is the device's back key.
		public static bool GetKeyDown(KeyCode key)
		{
			return key == KeyCode.Escape && Host.backKey;
		}
	}

	// Kept in a plain text file, a "key<tab>value" line each, so that they outlast the program.
	public static class PlayerPrefs
	{
		public static string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		static string loadedPath;
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values
		{
			get
			{
				if (loadedPath == path) return values;
				loadedPath = path;
				values = new Dictionary<string, string>();
				if (File.Exists(path))
					foreach (string line in File.ReadAllLines(path))
					{
						string[] pair = line.Split(new char[] { '\t' }, 2);
						if (pair.Length == 2) values[pair[0]] = pair[1];
					}
				return values;
			}
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { Values.Remove(key); }
		public static void SetString(string key, string value) { Values[key] = value; }
		public static void SetFloat(string key, float value) { Values[key] = value.ToString(CultureInfo.InvariantCulture); }

		public static string GetString(string key)
		{
			return HasKey(key) ? Values[key] : "";
		}

		public static float GetFloat(string key, float defaultValue)
		{
			return HasKey(key) ? float.Parse(Values[key], CultureInfo.InvariantCulture) : defaultValue;
		}

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in Values) lines.Add(pair.Key + "\t" + pair.Value);
			File.WriteAllLines(path, lines);
		}
	}

	public static class Resources
	{
		// A Sprite named after the file when Resources/PATH.png lies beside the program, else null.
		public static T Load<T>(string path) where T : Object
		{
			if (!File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png"))) return null;
			return new Sprite(Path.GetFileName(path)) as T;
		}
	}

	public static class Application
	{
		// The scene changes at the end of the frame.
		public static void LoadLevel(string name)
		{
			Host.nextLevel = name;
		}

		public static void Quit()
		{
			Host.quit = true;
		}
	}
}
