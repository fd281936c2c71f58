// Stand-in for the free Unity script "PlayerPrefsX" (array prefs); not the real script.
// An array is kept in UnityEngine.PlayerPrefs under the same key as one string (JSON); a missing key reads as empty.
using System.Text.Json;
using UnityEngine;

public static class PlayerPrefsX
{
	public static int[] GetIntArray(string key) => Get<int>(key);
	public static void SetIntArray(string key, int[] value) => PlayerPrefs.SetString(key, JsonSerializer.Serialize(value));
	public static string[] GetStringArray(string key) => Get<string>(key);
	public static void SetStringArray(string key, string[] value) => PlayerPrefs.SetString(key, JsonSerializer.Serialize(value));

	static T[] Get<T>(string key)
	{
		string s = PlayerPrefs.GetString(key);
		return string.IsNullOrEmpty(s) ? new T[0] : JsonSerializer.Deserialize<T[]>(s);
	}
}
