using UnityEngine;

public class MenuGlobals
{
	/// <summary>
	/// Seconds a menu move takes.
	/// </summary>
	public static float animationDuration = 0.5f;

	/// <summary>
	/// Width in pixels of a full upgrade bar in the garage.
	/// </summary>
	public static int garageUiBarSize = 200;

	public static bool isModalBackgroundLevel1Active = false;
	public static bool isGlovesActive = false;
	public static bool isUpgradeActive = false;
	public static bool isPaintActive = false;
	public static bool isDecalsActive = false;
	public static bool isGarageActive = false;

	private static float buttonsBlockedAt = float.MinValue;

	/// <summary>
	/// Blocks menu buttons while a move plays: for animationDuration real seconds, or until
	/// UnblockButtons. A clock earlier than the block (a restarted one) counts as unblocked.
	/// </summary>
	public static void BlockButtons()
	{
		buttonsBlockedAt = Time.realtimeSinceStartup;
	}

	public static void UnblockButtons()
	{
		buttonsBlockedAt = float.MinValue;
	}

	public static bool IsButtonsReady()
	{
		float elapsed = Time.realtimeSinceStartup - buttonsBlockedAt;
		return elapsed < 0f || elapsed >= animationDuration;
	}
}
