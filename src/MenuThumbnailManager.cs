using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The bike thumbnails of the menu, one per bike in MotorManager's order.
/// </summary>
public class MenuThumbnailManager : SingleMonoBehaviour<MenuThumbnailManager>
{
	public List<MenuThumbnail> thumbnails;

	[Header("Played on the selected bike after a purchase or an upgrade")]
	public UITweener[] buyTweens;
	public UITweener[] upgradeTweens;

	public MenuThumbnail GetSelectThumbnail()
	{
		return thumbnails[GameStateManager.selectedMotorIndex];
	}

	/// <summary>
	/// Plays the buy or the upgrade tweens from their start, like PanelUpgradeManager.ShowTweenParticle.
	/// </summary>
	public void ShowTween(bool isBuy)
	{
		UITweener[] tweens = isBuy ? buyTweens : upgradeTweens;
		for (int i = 0; i < tweens.Length; i++)
		{
			tweens[i].ResetToBeginning();
			tweens[i].enabled = true;
			tweens[i].PlayForward();
		}
	}
}
