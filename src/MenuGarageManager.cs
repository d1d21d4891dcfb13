using UnityEngine;

/// <summary>
/// The garage view of the selected bike: its lock, its upgrade rows and the buttons on the right.
/// </summary>
public class MenuGarageManager : SingleMonoBehaviour<MenuGarageManager>
{
	public UpgradeManager upgradeManager;

	[Header("Shown while the selected bike is not owned")]
	public GameObject lockObj;

	public MenuItemTweener rightBtnTween;

	MotorProperties GetSelectedMotor()
	{
		return SingleMonoBehaviour<MotorManager>.Instance.motorProperties[GameStateManager.selectedMotorIndex];
	}

	public void AdjustGarageLock()
	{
		lockObj.SetActive(!GetSelectedMotor().isOwned);
	}

	public void HandleUpgradesUI()
	{
		upgradeManager.HandleUpgradesUI(GetSelectedMotor());
	}

	public void ShowOrHideRightBtnTween(bool show)
	{
		if (show)
		{
			rightBtnTween.MoveIn(0f, false, true);
		}
		else
		{
			rightBtnTween.MoveOut(0f, false, false);
		}
	}
}
