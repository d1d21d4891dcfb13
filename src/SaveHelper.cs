/*
 * Wraps PlayerPrefs and gives bool and DateTime a stored form: a bool is the int 1 or 0, and a
 * DateTime is the decimal text of DateTime.ToBinary. Each key must be saved and loaded with the
 * same pair of methods.
 */
using System;
using UnityEngine;

/// <summary>
/// Typed PlayerPrefs access. Loads return the given default when the key was never saved.
/// </summary>
public class SaveHelper
{
	public static void SaveInt(string key, int value)
	{
		PlayerPrefs.SetInt(key, value);
	}

	public static int LoadInt(string key, int defaultValue)
	{
		return PlayerPrefs.GetInt(key, defaultValue);
	}

	public static void SaveFloat(string key, float value)
	{
		PlayerPrefs.SetFloat(key, value);
	}

	public static float LoadFloat(string key, float defaultValue)
	{
		return PlayerPrefs.GetFloat(key, defaultValue);
	}

	public static void SaveBool(string key, bool value)
	{
		PlayerPrefs.SetInt(key, value ? 1 : 0);
	}

	public static bool LoadBool(string key, bool defaultValue)
	{
		// Any nonzero stored int reads as true, not just 1.
		return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) != 0;
	}

	public static void SaveDateTime(string key, DateTime value)
	{
		PlayerPrefs.SetString(key, value.ToBinary().ToString());
	}

	public static DateTime LoadDateTime(string key, DateTime defaultValue)
	{
		long binary;
		// Text that does not parse as a long also returns defaultValue.
		if (long.TryParse(PlayerPrefs.GetString(key, string.Empty), out binary))
		{
			return DateTime.FromBinary(binary);
		}
		return defaultValue;
	}
}
