// Stand-in for PlayerPrefsX (the ArrayPrefs2 helper): int arrays kept in PlayerPrefs as comma-separated strings.
using System;
using System.Globalization;
using UnityEngine;

public static class PlayerPrefsX
{
	public static bool SetIntArray(string key, int[] intArray)
	{
		PlayerPrefs.SetString(key, string.Join(",", Array.ConvertAll(intArray, i => i.ToString(CultureInfo.InvariantCulture))));
		return true;
	}

	public static int[] GetIntArray(string key)
	{
		string s = PlayerPrefs.GetString(key, "");
		if (s.Length == 0) return new int[0];
		return Array.ConvertAll(s.Split(','), p => int.Parse(p, CultureInfo.InvariantCulture));
	}
}
