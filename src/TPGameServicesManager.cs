using UnityEngine;

/// <summary>
/// The sign-in and achievements service is not rebuilt: this keeps the player's avatar and logs
/// what would be posted.
/// </summary>
public class TPGameServicesManager
{
	public static bool isAvatarGuest = true;
	public static string avatarName = string.Empty;

	public static void PostMenuAchievements()
	{
		Debug.Log("Achievements posted for " + avatarName + ": level " + PlayerStats.level);
	}
}
