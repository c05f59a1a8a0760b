using UnityEngine;

/// <summary>
/// A bool kept in PlayerPrefs as an int: 1 is true, 0 is false.
/// </summary>
public class PlayerPrefsXY {

	public static bool GetBool(string key, bool defaultValue)
	{
		return PlayerPrefs.GetInt (key, defaultValue ? 1 : 0) == 1;
	}

	public static void SetBool(string key, bool value)
	{
		PlayerPrefs.SetInt (key, value ? 1 : 0);
	}
}
