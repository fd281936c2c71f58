// Stand-in for the free Unity script "EncryptedPlayerPrefs"; not the real script.
// Values are kept in UnityEngine.PlayerPrefs under the same key, with no encryption and no hash check.
using UnityEngine;

public static class EncryptedPlayerPrefs
{
	/// <summary>The real script hashes with these; here they are only accepted.</summary>
	public static string[] keys;

	public static int GetInt(string key) => PlayerPrefs.GetInt(key);
	public static void SetInt(string key, int value) => PlayerPrefs.SetInt(key, value);
	public static float GetFloat(string key) => PlayerPrefs.GetFloat(key);
	public static void SetFloat(string key, float value) => PlayerPrefs.SetFloat(key, value);
	public static string GetString(string key) => PlayerPrefs.GetString(key);
	public static void SetString(string key, string value) => PlayerPrefs.SetString(key, value);
}
