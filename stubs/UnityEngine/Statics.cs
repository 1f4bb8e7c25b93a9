// Stand-in for the game engine (not the engine itself): input, GUI, time, screen, levels, preferences and random numbers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {

public static class Input {
	public static Vector3 mousePosition;
	public static bool click;
	public static List<string> keys = new List<string>();
	public static string inputString = "";
	public static bool anyKeyDown { get { return keys.Count > 0 || click; } }
	public static bool GetMouseButtonDown(int button) { return button == 0 && click; }
	/// <summary>
	/// Keys are cleared after each step, so GetKey is true for one frame only, unlike Unity, where
	/// it stays true while the key is held.
	/// </summary>
	public static bool GetKey(string name) { return keys.Contains(name); }

	internal static void Clear() {
		click = false;
		keys.Clear();
		inputString = "";
	}
}

public static class GUI {
	public static GUISkin skin;
	public static List<(Rect rect, string text)> drawn = new List<(Rect, string)>();
	public delegate void WindowFunction(int id);
	static float left, top;

	static bool Control(Rect rect, string text) {
		rect.x += left;
		rect.y += top;
		drawn.Add((rect, text));
		float x = Input.mousePosition.x, y = Screen.height - Input.mousePosition.y;
		// A control reports a press on the frame of the click, unlike Unity's GUI.Button, which
		// reports on release.
		return Input.click && x >= rect.x && x < rect.x + rect.width && y >= rect.y && y < rect.y + rect.height;
	}

	public static Rect Window(int id, Rect rect, WindowFunction function, string text) {
		Control(rect, text);
		left = rect.x;
		top = rect.y;
		function(id);
		left = top = 0;
		return rect;
	}
	public static bool Button(Rect rect, string text) { return Control(rect, text); }
	public static bool RepeatButton(Rect rect, string text) { return Control(rect, text); }
	public static void Box(Rect rect, string text) { Control(rect, text); }

	public static string TextField(Rect rect, string text, int maxLength) {
		// Every text field drawn takes the frame's typed text, unlike Unity, where only the
		// focused field does.
		text += Input.inputString;
		if (text.Length > maxLength) text = text.Substring(0, maxLength);
		Control(rect, text);
		return text;
	}
}

public static class Time {
	public static float timeScale = 1;
	public static float timeSinceLevelLoad;
}

public static class Screen {
	public static int width = 800, height = 600;
	public static bool fullScreen;
	public static Resolution[] resolutions = {
		new Resolution { width = 800, height = 600 },
		new Resolution { width = 1280, height = 720 },
		new Resolution { width = 1920, height = 1080 } };

	public static void SetResolution(int width, int height, bool fullscreen) {
		Screen.width = width;
		Screen.height = height;
		fullScreen = fullscreen;
	}
}

public static class QualitySettings {
	public static int antiAliasing;
}

public static class Application {
	public static int loadedLevel;
	public static string loadedLevelName;
	public static RuntimePlatform platform;
	public static bool hasQuit;
	internal static object next;
	public static void LoadLevel(int index) { next = index; }
	public static void LoadLevel(string name) { next = name; }
	public static void Quit() { hasQuit = true; }
}

public static class PlayerPrefs {
	static Dictionary<string, string> prefs = new Dictionary<string, string>();
	static string path;

	public static void Open(string file) {
		path = file;
		prefs.Clear();
		if (File.Exists(file))
			foreach (string line in File.ReadAllLines(file)) {
				int i = line.IndexOf('=');
				prefs[line.Substring(0, i)] = line.Substring(i + 1);
			}
	}

	public static bool HasKey(string key) { return prefs.ContainsKey(key); }
	public static void DeleteKey(string key) { prefs.Remove(key); }
	public static float GetFloat(string key) { return HasKey(key) ? float.Parse(prefs[key], CultureInfo.InvariantCulture) : 0; }
	public static int GetInt(string key) { return (int)GetFloat(key); }
	public static void SetFloat(string key, float value) { prefs[key] = value.ToString(CultureInfo.InvariantCulture); }
	public static void SetInt(string key, int value) { prefs[key] = value.ToString(); }
	public static void Save() { File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value)); }
}

public static class Random {
	static System.Random numbers = new System.Random();
	public static int seed { set { numbers = new System.Random(value); } }
	public static float value { get { return (float)numbers.NextDouble(); } }
	public static int Range(int min, int max) { return numbers.Next(min, max); }

	public static Vector3 onUnitSphere {
		get {
			float z = value * 2 - 1, angle = value * 2 * (float)Math.PI, r = (float)Math.Sqrt(1 - z * z);
			return new Vector3(r * (float)Math.Cos(angle), r * (float)Math.Sin(angle), z);
		}
	}
}
}
