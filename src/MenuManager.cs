using UnityEngine;

/// <summary>
/// The menu scene: the player's balances and the loading background shown when a race starts.
/// </summary>
public class MenuManager : SingleMonoBehaviour<MenuManager>
{
	/// <summary>
	/// Set to 1 when the player comes back from a reward level.
	/// </summary>
	public static int formIcon;

	public GameObject ingameLoadingBg;

	[Header("Balances")]
	public UILabel lblTotalCash;
	public UILabel lblTotalGold;

	/// <summary>
	/// Shows the balances an upgrade has changed.
	/// </summary>
	public void HandleUpgradesUI()
	{
		lblTotalCash.text = Utility.IntToStr(PlayerStats.totalCash);
		lblTotalGold.text = Utility.IntToStr(PlayerStats.totalGold);
	}
}
