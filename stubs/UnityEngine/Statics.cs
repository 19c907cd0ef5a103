// Stand-in for the Unity engine: Time, Input, Screen, settings, Application, PlayerPrefs, Debug and GUI.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get { return (float)Host.now; } }
		public static float fixedDeltaTime { get; } = 0.02f;
		public static int frameCount { get; internal set; }
	}

	public enum KeyCode { None = 0, Escape = 27 }

	public static class Input
	{
		internal static bool mouseDown;
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static Vector3 mousePosition { get; internal set; }
		/// <summary>
		/// Only button 0 can ever report a press in this stub; in Unity, buttons 1 and 2 report the
		/// right and middle mouse buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class Screen
	{
		/// <summary>
		/// Width and height are fixed at 720 by 1280 in this stub, while Unity reports the real
		/// size of the screen or window.
		/// </summary>
		public static int width { get { return 720; } }
		public static int height { get { return 1280; } }
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
	}

	public static class QualitySettings
	{
		public static int vSyncCount { get; set; } = 1;
	}

	public static class Application
	{
		public static int targetFrameRate { get; set; } = -1;
		public static string loadedLevelName { get; internal set; } = "";

		// Inside a frame or a scene build the level is loaded when that ends, else at once.
		public static void LoadLevel(string name) { Host.LoadLevel(name); }
		public static void Quit() { Host.QuitCalled = true; Debug.Log("Application.Quit"); Host.SendAll("OnApplicationQuit"); }
		public static void OpenURL(string url) { Host.OpenedUrls.Add(url); Debug.Log("Application.OpenURL " + url); }
	}

	// In memory, or kept in the file that the host names (as Unity keeps them on disk between runs).
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static string file;
		public static int GetInt(string key, int defaultValue = 0) { return prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static string GetString(string key, string defaultValue = "") { return prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static void SetString(string key, string value) { Set(key, value); }
		public static void DeleteAll() { prefs.Clear(); Write(); }

		static void Set(string key, object value)
		{
			if (prefs.TryGetValue(key, out object old) && old.Equals(value)) return;
			prefs[key] = value;
			Write();
		}

		static void Write()
		{
			if (file != null) File.WriteAllText(file, JsonSerializer.Serialize(prefs));
		}

		// At boot: the file's values, or none.
		internal static void Read()
		{
			prefs.Clear();
			if (file == null || !File.Exists(file)) return;
			foreach (KeyValuePair<string, JsonElement> kv in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(file)))
				prefs[kv.Key] = kv.Value.ValueKind == JsonValueKind.Number ? (object)kv.Value.GetInt32() : kv.Value.GetString();
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Host.Write(message == null ? "Null" : message.ToString()); }
		public static void LogError(object message) { Host.Write("ERROR: " + (message ?? "Null")); }
	}

	public static class GUI
	{
		public static void Label(Rect position, string text) { Host.GuiLabels.Add(text); }
		public static bool Button(Rect position, string text) { return Host.clicks.Remove(text); }
	}
}
