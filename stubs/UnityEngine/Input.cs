// Stand-in for Unity's engine (UnityEngine): input, screen, time, application and saved prefs,
// each settable by the host where Unity would read a device.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		// Whether the (left) mouse button is held.
		public static bool mouseButton;
		public static Vector3 acceleration;
		public static List<Touch> touches = new List<Touch>();
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		// Buttons released this frame.
		public static readonly HashSet<string> buttonsUp = new HashSet<string>();

		public static int touchCount { get { return touches.Count; } }

		public static Touch GetTouch(int index) { return touches[index]; }

		/// <summary>
		/// An axis the host never set gives 0 in this stub, unlike Unity, which throws an
		/// ArgumentException for an axis that is not set up.
		/// </summary>
		public static float GetAxis(string name) { return axes.TryGetValue(name, out float v) ? v : 0f; }

		public static bool GetButtonUp(string name) { return buttonsUp.Contains(name); }

		internal static void EndFrame()
		{
			buttonsUp.Clear();
			// A touch that ended is gone; one that began or moved stays where it is.
			touches.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
			for (int i = 0; i < touches.Count; i++)
			{
				Touch t = touches[i];
				t.phase = TouchPhase.Stationary;
				t.deltaPosition = new Vector2(0, 0);
				touches[i] = t;
			}
		}

		internal static void Reset()
		{
			mousePosition = new Vector3();
			mouseButton = false;
			acceleration = new Vector3();
			touches.Clear();
			axes.Clear();
			buttonsUp.Clear();
		}
	}

	public static class Screen
	{
		public static int width = 480, height = 320;
	}

	public static class Application
	{
		public static bool isMobilePlatform;
		public static int targetFrameRate;
		public static string loadedLevelName;

		// Takes effect at the end of the frame.
		public static void LoadLevel(string name) { Engine.LoadLevel(name); }
	}

	public static class Time
	{
		static double now;
		public static float timeScale = 1;
		public static int frameCount;

		public static float time { get { return (float)now; } }

		/// <summary>
		/// Every frame lasts a fixed sixtieth of a second times timeScale in this stub, where Unity
		/// measures the time each frame really took.
		/// </summary>
		public static float deltaTime { get { return timeScale / 60f; } }

		internal static void Advance()
		{
			now += deltaTime;
			frameCount++;
		}

		internal static void Reset()
		{
			now = 0;
			timeScale = 1;
			frameCount = 0;
		}
	}

	// Saved ints and strings: in memory, and in the file the host names (one "key=value" a line).
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		static readonly Dictionary<string, string> strings = new Dictionary<string, string>();
		static string file;

		public static void Reset(string path)
		{
			ints.Clear();
			strings.Clear();
			file = path;
			if (path == null || !File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				int eq = line.IndexOf('=');
				if (eq < 0) continue;
				string key = line.Substring(0, eq), value = line.Substring(eq + 1);
				if (value.StartsWith("\"")) strings[key] = value.Trim('"');
				else if (int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out int n)) ints[key] = n;
			}
		}

		public static int GetInt(string key) { return GetInt(key, 0); }

		public static int GetInt(string key, int defaultValue) { return ints.TryGetValue(key, out int v) ? v : defaultValue; }

		/// <summary>
		/// This stub writes the whole file on every SetInt; Unity keeps the value in memory until
		/// Save or quitting.
		/// </summary>
		public static void SetInt(string key, int value)
		{
			ints[key] = value;
			Save();
		}

		public static string GetString(string key, string defaultValue) { return strings.TryGetValue(key, out string v) ? v : defaultValue; }

		public static void Save()
		{
			if (file == null) return;
			var lines = new List<string>();
			foreach (var p in ints) lines.Add(p.Key + "=" + p.Value.ToString(CultureInfo.InvariantCulture));
			foreach (var p in strings) lines.Add(p.Key + "=\"" + p.Value + "\"");
			File.WriteAllLines(file, lines);
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random(0);

		public static int seed { set { random = new System.Random(value); } }

		// Upper bound excluded.
		public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }

		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}
}
