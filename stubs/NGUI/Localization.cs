// Stand-in for the NGUI interface package (Localization), written from the game's callers; this is
// not the real NGUI library. Reads the CSV text asset "Localization" (header `KEY,<language>...`)
// through Resources on first use; Get(key) answers the current language's column, or the key itself
// when the key or its text is absent.
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static class Localization
{
	static string[] mLanguages;
	static Dictionary<string, string[]> mDictionary;
	static string mLanguage;

	public static string language
	{
		get { Load(); return mLanguage; }
		set { Load(); mLanguage = value; }
	}

	public static string Get(string key)
	{
		Load();
		int index = System.Array.IndexOf(mLanguages, mLanguage) + 1;
		string[] row;
		if (key != null && index > 0 && mDictionary.TryGetValue(key, out row) && index < row.Length && row[index].Length > 0) return row[index];
		return key;
	}

	// Forgets the loaded table and the language, for a fresh engine.
	internal static void Reset() { mDictionary = null; mLanguages = null; mLanguage = null; }

	static void Load()
	{
		if (mDictionary != null) return;
		mDictionary = new Dictionary<string, string[]>();
		TextAsset asset = Resources.Load<TextAsset>("Localization");
		List<string[]> rows = ReadCsv(asset == null ? "" : asset.text);
		mLanguages = new string[rows.Count > 0 ? rows[0].Length - 1 : 0];
		if (rows.Count > 0) System.Array.Copy(rows[0], 1, mLanguages, 0, mLanguages.Length);
		for (int i = 1; i < rows.Count; i++) if (rows[i][0].Length > 0) mDictionary[rows[i][0]] = rows[i];
		if (mLanguage == null && mLanguages.Length > 0) mLanguage = mLanguages[0];
	}

	static List<string[]> ReadCsv(string text)
	{
		List<string[]> rows = new List<string[]>();
		List<string> row = new List<string>();
		StringBuilder cell = new StringBuilder();
		bool quoted = false, any = false;
		for (int i = 0; i < text.Length; i++)
		{
			char c = text[i];
			if (quoted)
			{
				if (c != '"') cell.Append(c);
				else if (i + 1 < text.Length && text[i + 1] == '"') { cell.Append('"'); i++; }
				else quoted = false;
			}
			else if (c == '"') { quoted = true; any = true; }
			else if (c == ',') { row.Add(cell.ToString()); cell.Clear(); any = true; }
			else if (c == '\n' || c == '\r')
			{
				if (c == '\r' && i + 1 < text.Length && text[i + 1] == '\n') i++;
				if (any || cell.Length > 0) { row.Add(cell.ToString()); rows.Add(row.ToArray()); }
				row.Clear(); cell.Clear(); any = false;
			}
			else { cell.Append(c); any = true; }
		}
		if (any || cell.Length > 0) { row.Add(cell.ToString()); rows.Add(row.ToArray()); }
		return rows;
	}
}
