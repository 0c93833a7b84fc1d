// Replacement for the PlayerPrefsX helper script, which is not among the scripts here: bools and
// bool arrays stored through PlayerPrefs, one character "1" or "0" a flag.
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX {
	public static bool GetBool(string key, bool defaultValue) {
		return PlayerPrefs.GetString(key, defaultValue ? "1" : "0") == "1";
	}

	public static void SetBool(string key, bool value) {
		PlayerPrefs.SetString(key, value ? "1" : "0");
	}

	/// <summary>The stored array, or an empty one when the key is missing.</summary>
	public static bool[] GetBoolArray(string key) {
		return GetBoolArray(key, false, 0);
	}

	/// <summary>The stored array, or defaultSize flags of defaultValue when the key is missing.</summary>
	public static bool[] GetBoolArray(string key, bool defaultValue, int defaultSize) {
		string stored = PlayerPrefs.GetString(key, null);
		if (stored == null) {
			return Enumerable.Repeat(defaultValue, defaultSize).ToArray();
		}
		return stored.Select(c => c == '1').ToArray();
	}

	public static void SetBoolArray(string key, bool[] array) {
		PlayerPrefs.SetString(key, new string(array.Select(b => b ? '1' : '0').ToArray()));
	}
}
