// Stand-in for Unity's engine API (Debug, PlayerPrefs, Input, Screen, engine enums and attributes).
// Written from the game's callers; this is not the real Unity library.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
		public static void LogError(object message) => Console.WriteLine("Error: " + message);
	}

	// Kept as one JSON object in <persistentDataPath>/PlayerPrefs.json; values are "i:", "f:" or "s:" tagged.
	public static class PlayerPrefs
	{
		static Dictionary<string, string> prefs;

		static string FilePath => Path.Combine(Application.persistentDataPath ?? ".", "PlayerPrefs.json");

		static Dictionary<string, string> Prefs
		{
			get
			{
				if (prefs == null)
				{
					string path = FilePath;
					prefs = File.Exists(path)
						? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path))
						: new Dictionary<string, string>();
				}
				return prefs;
			}
		}

		public static void Reload() { prefs = null; }

		public static void Save()
		{
			string path = FilePath;
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
			File.WriteAllText(path, JsonSerializer.Serialize(Prefs));
		}

		static void Set(string key, string tagged) { Prefs[key] = tagged; Save(); }

		// A null key reads as a key never set, as Unity answers it.
		static string Get(string key, char tag) =>
			key != null && Prefs.TryGetValue(key, out string v) && v.Length >= 2 && v[0] == tag ? v.Substring(2) : null;

		public static void SetInt(string key, int value) => Set(key, "i:" + value.ToString(CultureInfo.InvariantCulture));
		public static void SetFloat(string key, float value) => Set(key, "f:" + value.ToString("R", CultureInfo.InvariantCulture));
		public static void SetString(string key, string value) => Set(key, "s:" + value);

		public static int GetInt(string key, int defaultValue = 0)
		{
			string v = Get(key, 'i');
			return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture);
		}

		public static float GetFloat(string key, float defaultValue = 0f)
		{
			string v = Get(key, 'f');
			return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture);
		}

		public static string GetString(string key, string defaultValue = "") => Get(key, 's') ?? defaultValue;

		public static void DeleteAll() { Prefs.Clear(); Save(); }
	}

	// No input device here: nothing is ever pressed and the pointer stays at the origin.
	public static class Input
	{
		public static Vector3 mousePosition => Vector3.zero;
		public static bool GetMouseButtonDown(int button) => false;
		static KeyCode? pressed, down;
		/// The host presses a key (the device's back button is Escape): down during the next frame.
		public static void PressKey(KeyCode key) { pressed = key; }
		internal static void NextFrame() { down = pressed; pressed = null; }
		public static bool GetKeyDown(KeyCode key) => down == key;
		public static bool GetKey(KeyCode key) => false;
		public static bool GetButton(string name) => false;
		public static float GetAxis(string name) => 0f;
	}

	public static class Screen
	{
		public static int width { get; } = 1136;
		public static int height { get; } = 640;
	}

	public enum KeyCode { Escape = 27, Space = 32 }

	public enum SystemLanguage { Chinese = 6, English = 10, Russian = 30, ChineseSimplified = 40, ChineseTraditional = 41 }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public RequireComponent(Type requiredComponent) { }
	}
}
