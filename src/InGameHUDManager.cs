using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The race scene's HUD: its buy and upgrade buttons, the thunder flash, the please-wait label,
/// the game-over panel's native ad and the way back to the menu.
/// </summary>
public class InGameHUDManager : SingleMonoBehaviour<InGameHUDManager>
{
	[HideInInspector] public bool isPanelGameOverActive = false;
	public GameObject lblPleaseWaitObj;
	public PanelUpgradeManager panelUpgradeMgr;
	public UIButton btnBuy;
	public UIButton btnUpgrade;

	[Header("Thunder")]
	public GameObject thunderFlashObj;
	public float thunderFlashDuration = 0.15f;

	[Header("Game over native ad (screen pixels)")]
	public Rect nativeAdRect = new Rect(0, 0, 600, 300);

	public void OnHomeButtonClicked()
	{
		GameStateManager.gameState = GameState.Menu;
		lblPleaseWaitObj.SetActive(true);
		InGameLoadScene.SceneName = "menuScene_1";
		SceneManager.LoadSceneAsync("inGameLoading", LoadSceneMode.Single);
	}

	public void AnimateThunder()
	{
		StartCoroutine(FlashThunder());
	}

	IEnumerator FlashThunder()
	{
		thunderFlashObj.SetActive(true);
		yield return new WaitForSeconds(thunderFlashDuration);
		thunderFlashObj.SetActive(false);
	}

	public void CheckBtnBuy(bool show)
	{
		btnBuy.gameObject.SetActive(show);
	}

	/// <summary>
	/// The upgrade button shows while any stat of the selected bike is below its maximum.
	/// </summary>
	public void CheckBtnUpgrade()
	{
		MotorProperties motor = SingleMonoBehaviour<MotorManager>.Instance.motorProperties[GameStateManager.selectedMotorIndex];
		bool canUpgrade = motor.powerUpgradeCur < motor.powerUpgradeMax || motor.handlingUpgradeCur < motor.handlingUpgradeMax || motor.brakingUpgradeCur < motor.brakingUpgradeMax;
		btnUpgrade.gameObject.SetActive(canUpgrade);
	}

	public void ShowOverScreenNativeAd(bool show)
	{
		if (show && AdTool.HasNativeAd())
		{
			AdTool.AdShowType position = SingleMonoBehaviour<GameManager>.Instance.isMissionCompleted ? AdTool.AdShowType.NativeAd_Win : AdTool.AdShowType.NativeAd_Fail;
			AdTool.ShowNativeAd(position, (int)nativeAdRect.x, (int)nativeAdRect.y, (int)nativeAdRect.width, (int)nativeAdRect.height);
		}
		else
		{
			AdTool.CloseNativeAd();
		}
	}

	/// <summary>
	/// The overtake tutorial pauses the race (its timing runs in real time); closing it resumes.
	/// </summary>
	public void overTakeTutorialResumeGame()
	{
		Time.timeScale = 1f;
		GameStateManager.gameState = GameState.Started;
	}
}
