using System.Globalization;
using UnityEngine;

public class Utility
{
	/// <summary>
	/// Equal when every channel differs by less than 0.001, finer than one 8-bit step.
	/// </summary>
	public static bool CompareColorEquality(Color a, Color b)
	{
		return Mathf.Abs(a.r - b.r) < 0.001f && Mathf.Abs(a.g - b.g) < 0.001f && Mathf.Abs(a.b - b.b) < 0.001f && Mathf.Abs(a.a - b.a) < 0.001f;
	}

	/// <summary>
	/// Thousands separated with commas: 1234567 gives "1,234,567".
	/// </summary>
	public static string IntToStr(int value)
	{
		return value.ToString("N0", CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Experience needed to reach the given level: 1000 per level, so level 3 needs 3000.
	/// </summary>
	public static int CalculateExpToNextLevel(int level)
	{
		return level * 1000;
	}
}
