/*
 * Drives a panel that either sells a motor or shows its upgrades, with the player's cash, gold and
 * level on display. Show stores the target motor and the currently selected one, finds the
 * target's index in MotorManager's list, then opens the buy view or the upgrade view. In buy mode
 * the buy button charges gold or cash, or starts a store purchase; a gold or cash purchase then
 * selects the new motor and saves. Closing runs an optional callback set through SetCloseAction.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class PanelUpgradeManager : MonoBehaviour
{
	private void Awake()
	{
		EventDelegate.Add(this.btnClose_1.onClick, new EventDelegate.Callback(this.Btn_CloseClick));
		EventDelegate.Add(this.btnClose_2.onClick, new EventDelegate.Callback(this.Btn_CloseClick));
		EventDelegate.Add(this.btnBuy.onClick, new EventDelegate.Callback(this.Btn_BuyClick));
		// Caches every UITweener on the car sprite's GameObject so that ShowTweenParticle can
		// replay them for the upgrade effect.
		this.upgradeTweens = this.carSpriteTween.GetComponents<UITweener>();
		this.ShowOrHide(false);
	}
	public void SetCloseAction(Action _close)
	{
		this.closeAction = _close;
	}
	public void Show(bool _buy, MotorProperties _motor)
	{
		this.buy = _buy;
		this.motor = _motor;
		// curMotor is the currently selected motor; the buy view compares it with the motor on
		// offer.
		this.curMotor = SingleMonoBehaviour<MotorManager>.Instance.motorProperties[GameStateManager.selectedMotorIndex];
		// A null motor leaves the panel hidden, but buy and curMotor have already been
		// overwritten.
		if (this.motor == null)
		{
			return;
		}
		// Finds the index by reference. If the motor is not in the list, motorId keeps its
		// previous value, and BuySuccess later selects that index.
		for (int i = 0; i < SingleMonoBehaviour<MotorManager>.Instance.motorProperties.Count; i++)
		{
			if (SingleMonoBehaviour<MotorManager>.Instance.motorProperties[i] == this.motor)
			{
				this.motorId = i;
				break;
			}
		}
		this.UpdatePlayerInfo();
		this.ShowOrHide(true);
		if (this.buy)
		{
			this.ShowBuyPanel();
			return;
		}
		this.ShowUpgradePanel();
	}
	public void UpdatePlayerInfo()
	{
		this.lblTotalCash.text = Utility.IntToStr(PlayerStats.totalCash);
		this.lblTotalGold.text = Utility.IntToStr(PlayerStats.totalGold);
		this.lblAvatarLevel.text = PlayerStats.level.ToString();
		// Experience as a fraction of the amount needed for the next level, e.g. 50 of 200 gives
		// 0.25; the float cast makes the division fractional.
		this.sldAvatarLevel.value = (float)PlayerStats.experience / Utility.CalculateExpToNextLevel(PlayerStats.level + 1);
	}
	/// <summary>
	/// Calling Clear before Play restarts each particle system from empty. The tweens are reset to
	/// their start and re-enabled so they play again even after they have finished.
	/// </summary>
	public void ShowTweenParticle(bool isbuy)
	{
		if (isbuy)
		{
			for (int i = 0; i < this.buyParticles.Length; i++)
			{
				this.buyParticles[i].Clear();
				this.buyParticles[i].Play();
			}
		}
		else
		{
			for (int i = 0; i < this.upgradeTweens.Length; i++)
			{
				this.upgradeTweens[i].ResetToBeginning();
				this.upgradeTweens[i].enabled = true;
				this.upgradeTweens[i].PlayForward();
			}
			for (int i = 0; i < this.upgradeParticles.Length; i++)
			{
				this.upgradeParticles[i].Clear();
				this.upgradeParticles[i].Play();
			}
		}
		this.UpdatePlayerInfo();
	}
	public void ShowUpgradePanel()
	{
		this.upgradeObjPanel.SetActive(true);
		this.buyObjPanel.SetActive(false);
		this.playerInfoRoot.SetActive(false);
		this.carSprite.spriteName = this.motor.thumbnailName;
		this.carSpriteTween.spriteName = this.motor.thumbnailName;
		// BuySuccess calls the same method with null in place of this panel.
		this.upgradeMgr.HandleUpgradesUI(this.motor, this);
	}
	public void ShowBuyPanel()
	{
		this.upgradeObjPanel.SetActive(false);
		this.buyObjPanel.SetActive(true);
		this.playerInfoRoot.SetActive(false);
		this.btnBuy.gameObject.SetActive(true);
		this.goldIcon.SetActive(false);
		this.cashIcon.SetActive(false);
		this.usdIcon.SetActive(false);
		// A store item shows the price TPIAPManager reports for iapId_Android, with the USD icon.
		// Any other motor shows its own price with the gold or cash icon.
		if (this.motor.isIAP)
		{
			this.usdIcon.SetActive(true);
			this.labelPrice.text = TPIAPManager.GetBikePrice(this.motor.iapId_Android);
		}
		else if (this.motor.isGold)
		{
			this.goldIcon.SetActive(true);
			this.labelPrice.text = this.motor.price.ToString();
		}
		else
		{
			this.cashIcon.SetActive(true);
			this.labelPrice.text = this.motor.price.ToString();
		}
		this.curMotorSprite.spriteName = this.curMotor.thumbnailName;
		this.nextMotorSprite.spriteName = this.motor.thumbnailName;
		this.curName.text = this.curMotor.name;
		this.nextName.text = this.motor.name;
		// Each stat's ceiling is its base plus the maximum number of upgrades times
		// perUpgradeIncrement, e.g. base 50 and 10 upgrades of 2 give 70. It is computed for both
		// the selected and the offered motor, and the difference label can be negative when the
		// offered motor is weaker.
		float curMax = this.curMotor.powerBase + this.curMotor.powerUpgradeMax * MotorProperties.perUpgradeIncrement;
		float nextMax = this.motor.powerBase + this.motor.powerUpgradeMax * MotorProperties.perUpgradeIncrement;
		// The width scales the offered motor's ceiling by garageUiBarSize / maxUpgrade, and the
		// int cast truncates the result.
		this.barPowerCur.width = (int)(nextMax * MenuGlobals.garageUiBarSize / MotorProperties.maxUpgrade);
		this.lblPowerCurMax.text = curMax.ToString();
		this.lblPowerNextMax.text = nextMax.ToString();
		this.lblPowerDifference.text = (nextMax - curMax).ToString();
		curMax = this.curMotor.handlingBase + this.curMotor.handlingUpgradeMax * MotorProperties.perUpgradeIncrement;
		nextMax = this.motor.handlingBase + this.motor.handlingUpgradeMax * MotorProperties.perUpgradeIncrement;
		this.barHandlingCur.width = (int)(nextMax * MenuGlobals.garageUiBarSize / MotorProperties.maxUpgrade);
		this.lblHandlingCurMax.text = curMax.ToString();
		this.lblHandlingNextMax.text = nextMax.ToString();
		this.lblHandlingDifference.text = (nextMax - curMax).ToString();
		curMax = this.curMotor.brakingBase + this.curMotor.brakingUpgradeMax * MotorProperties.perUpgradeIncrement;
		nextMax = this.motor.brakingBase + this.motor.brakingUpgradeMax * MotorProperties.perUpgradeIncrement;
		this.barBrakingCur.width = (int)(nextMax * MenuGlobals.garageUiBarSize / MotorProperties.maxUpgrade);
		this.lblBrakingCurMax.text = curMax.ToString();
		this.lblBrakingNextMax.text = nextMax.ToString();
		this.lblBrakingDifference.text = (nextMax - curMax).ToString();
	}
	/// <summary>
	/// The HUD's upgrade button is checked again only after upgrade mode; the close callback runs
	/// in both modes.
	/// </summary>
	public void Btn_CloseClick()
	{
		this.ShowOrHide(false);
		if (!this.buy)
		{
			SingleMonoBehaviour<InGameHUDManager>.Instance.CheckBtnUpgrade();
		}
		if (this.closeAction != null)
		{
			this.closeAction();
		}
	}
	public void Btn_BuyClick()
	{
		// The buy button does nothing in upgrade mode.
		if (this.buy)
		{
			SingleMonoBehaviour<AudioManager>.Instance.PlayButtonClick();
			int price = this.motor.price;
			if (this.motor.isIAP)
			{
				SingleMonoBehaviour<MenuMessageManager>.Instance.Show(MessageBoxType.Info, LanguageHelper.GetMessagePleaseWaitText(), LanguageHelper.GetOkText(), false, false, MessageBoxImage.None, string.Empty);
				// The store purchase starts with no callbacks, so nothing in this class reacts to
				// its result.
				TPIAPManager.PurchaseNonconsumableProduct(this.motor.iapId_Android, null, null);
				return;
			}
			if (this.motor.isGold)
			{
				// The gold and cash branches match apart from the currency. With enough funds, the
				// price is deducted, the motor is marked owned, and BuySuccess sets
				// selectedMotorIndex before SaveSelectedMotorIndex, so the new motor is saved as
				// the selection. The close event is registered before the success message appears,
				// so ShowBuySuccess plays the particles when that message is closed.
				if (PlayerStats.totalGold >= price)
				{
					PlayerStats.totalGold -= price;
					this.motor.isOwned = true;
					this.BuySuccess();
					MotorManager.UpdateMotorOwningStates();
					TPGameServicesManager.PostMenuAchievements();
					MenuGlobals.isGlovesActive = false;
					MenuGlobals.isUpgradeActive = false;
					MenuGlobals.isPaintActive = false;
					MenuGlobals.isDecalsActive = false;
					SaveManager.SaveMotorStats();
					SaveManager.SavePlayerStats();
					SaveManager.SaveSelectedMotorIndex();
					SaveManager.SaveAllGameData();
					SingleMonoBehaviour<AudioManager>.Instance.PlayBuyMotorMusic();
					StatisticsInfos.SendPlayerConsumeInfo(3);
					StatisticsInfos.SendPlayerCarInfo();
					MenuMessageManager.SetCloseEvent(new Action(this.ShowBuySuccess));
					SingleMonoBehaviour<MenuMessageManager>.Instance.Show(MessageBoxType.Info, LanguageHelper.GetMessagePurchaseSuccessText(), LanguageHelper.GetOkText(), true, false, MessageBoxImage.None, string.Empty);
					return;
				}
				// With too little gold, the popup receives this GameObject and the strings
				// "PanelUpgradeManager" and "NullFunction". These match this class and the method
				// below, so keep them in step with any rename.
				SingleMonoBehaviour<PopupIAPManager>.Instance.HandleGoldPopup(price, base.gameObject, "PanelUpgradeManager", "NullFunction");
				return;
			}
			else
			{
				if (PlayerStats.totalCash >= price)
				{
					PlayerStats.totalCash -= price;
					this.motor.isOwned = true;
					this.BuySuccess();
					MotorManager.UpdateMotorOwningStates();
					TPGameServicesManager.PostMenuAchievements();
					MenuGlobals.isGlovesActive = false;
					MenuGlobals.isUpgradeActive = false;
					MenuGlobals.isPaintActive = false;
					MenuGlobals.isDecalsActive = false;
					SaveManager.SaveMotorStats();
					SaveManager.SavePlayerStats();
					SaveManager.SaveSelectedMotorIndex();
					SaveManager.SaveAllGameData();
					SingleMonoBehaviour<AudioManager>.Instance.PlayBuyMotorMusic();
					StatisticsInfos.SendPlayerConsumeInfo(3);
					StatisticsInfos.SendPlayerCarInfo();
					MenuMessageManager.SetCloseEvent(new Action(this.ShowBuySuccess));
					SingleMonoBehaviour<MenuMessageManager>.Instance.Show(MessageBoxType.Info, LanguageHelper.GetMessagePurchaseSuccessText(), LanguageHelper.GetOkText(), true, false, MessageBoxImage.None, string.Empty);
					return;
				}
				SingleMonoBehaviour<PopupIAPManager>.Instance.HandleCashPopup(price, base.gameObject, "PanelUpgradeManager", "NullFunction");
			}
		}
	}
	/// <summary>
	/// Only refreshes the cash, gold and level display.
	/// </summary>
	public void NullFunction()
	{
		this.UpdatePlayerInfo();
	}
	public void ShowBuySuccess()
	{
		this.ShowTweenParticle(true);
	}
	/// <summary>
	/// Selects the bought motor by motorId, hides the buy button, refreshes the upgrades and has
	/// the HUD check its buy button again with false.
	/// </summary>
	public void BuySuccess()
	{
		GameStateManager.selectedMotorIndex = this.motorId;
		this.btnBuy.gameObject.SetActive(false);
		this.upgradeMgr.HandleUpgradesUI(this.motor, null);
		SingleMonoBehaviour<InGameHUDManager>.Instance.CheckBtnBuy(false);
	}
	public void ShowOrHide(bool isshow)
	{
		base.gameObject.SetActive(isshow);
	}
	private Action closeAction;
	private bool buy;
	private MotorProperties motor;
	private MotorProperties curMotor;
	private int motorId;
	public UpgradeManager upgradeMgr;
	public UIButton btnClose_1;
	public UIButton btnClose_2;
	public UIButton btnBuy;
	public UILabel labelPrice;
	public UISprite carSprite;
	public UISprite carSpriteTween;
	public UISprite curMotorSprite;
	public UISprite nextMotorSprite;
	public GameObject goldIcon;
	public GameObject cashIcon;
	public GameObject usdIcon;
	public GameObject upgradeObjPanel;
	public GameObject buyObjPanel;
	public UILabel lblPowerCurMax;
	public UILabel lblPowerNextMax;
	public UILabel lblPowerDifference;
	public UILabel lblHandlingCurMax;
	public UILabel lblHandlingNextMax;
	public UILabel lblHandlingDifference;
	public UILabel lblBrakingCurMax;
	public UILabel lblBrakingNextMax;
	public UILabel lblBrakingDifference;
	public UILabel curName;
	public UILabel nextName;
	public UITweener[] upgradeTweens;
	public ParticleSystem[] upgradeParticles;
	public ParticleSystem[] buyParticles;
	public UILabel lblTotalCash;
	public UILabel lblTotalGold;
	public UILabel lblAvatarLevel;
	public UISlider sldAvatarLevel;
	public GameObject playerInfoRoot;
	public UISprite barPowerCur;
	public UISprite barHandlingCur;
	public UISprite barBrakingCur;
}
