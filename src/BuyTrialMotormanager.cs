/*
 * Popup that offers a single motorbike for sale and charges for it in one of three ways. Show
 * fills the icon, name and price from a MotorProperties and turns on exactly one currency icon:
 * real money when isIAP, gold when isGold, cash otherwise. Btn_BuyClick follows the same order,
 * and Show must run first so that motor is set. A gold or cash purchase deducts the price, marks
 * the bike owned, saves and reports stats, and hides the buy button. It then shows a success
 * message whose close returns to the home screen.
 */
using UnityEngine;

public class BuyTrialMotormanager : MonoBehaviour
{
	//金钱类型
	public GameObject cashObj;
	public GameObject goldObj;
	public GameObject usdObj;
	//价格
	public UILabel labelPrice;

	//motorData；
	MotorProperties motor;

	//图片
	public UISprite motorIcon;
	public UILabel motorName;

	//关闭按钮
	public UIButton btn_Close;

	//购买按钮
	public UIButton btn_Buy;

	void Awake()
	{
		EventDelegate.Add(btn_Buy.onClick, Btn_BuyClick);
		EventDelegate.Add(btn_Close.onClick, Btn_CloseClick);
		// Starts hidden; the panel only appears once Show is called.
		ShowOrHide(false);
	}

	public void Show(MotorProperties _motor)
	{
		motor = _motor;
		motorIcon.spriteName = motor.thumbnailName;
		motorName.text = motor.nickName;
		//先隐藏三个钱包
		usdObj.SetActive(false);
		goldObj.SetActive(false);
		cashObj.SetActive(false);
		// Re-enables the buy button, because a previous successful purchase hides it.
		btn_Buy.gameObject.SetActive(true);

		if (motor.isIAP)
		{
			usdObj.SetActive(true);
			//价格显示
			labelPrice.text = TPIAPManager.GetBikePrice(motor.iapId_Android);
		}
		else if (motor.isGold)
		{
			goldObj.SetActive(true);
			//价格显示
			labelPrice.text = motor.price.ToString();
		}
		else
		{
			cashObj.SetActive(true);
			//价格显示
			labelPrice.text = motor.price.ToString();
		}

		ShowOrHide(true);
	}

	public void ShowOrHide(bool isshow)
	{
		gameObject.SetActive(isshow);
	}

	public void Btn_CloseClick()
	{
		// Closing also sends the HUD back home, the same target the success message uses when it
		// is dismissed.
		ShowOrHide(false);
		//打开前页面
		SingleMonoBehaviour<InGameHUDManager>.Instance.OnHomeButtonClicked();
	}

	public void Btn_BuyClick()
	{
		SingleMonoBehaviour<AudioManager>.Instance.PlayButtonClick();
		int price = motor.price;

		if (motor.isIAP)
		{
			SingleMonoBehaviour<MenuMessageManager>.Instance.Show(MessageBoxType.Info, LanguageHelper.GetMessagePleaseWaitText(), LanguageHelper.GetOkText());
			// For real-money bikes this only starts the store purchase and shows a please-wait
			// message; ownership is not set in this method.
			TPIAPManager.PurchaseNonconsumableProduct(motor.iapId_Android);
		}
		else if (motor.isGold)
		{
			// Equal is enough: with 500 gold and a price of 500 the purchase goes through and
			// leaves 0.
			if (PlayerStats.totalGold >= price)
			{
				PlayerStats.totalGold -= price;
				motor.isOwned = true;
				MotorManager.UpdateMotorOwningStates();
				TPGameServicesManager.PostMenuAchievements();
				// Clears the customisation-menu flags before the saves below.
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
				//隐藏购买按钮
				btn_Buy.gameObject.SetActive(false);
				// Registers the close handler before showing the message, so dismissing it returns
				// home.
				MenuMessageManager.SetCloseEvent(SingleMonoBehaviour<InGameHUDManager>.Instance.OnHomeButtonClicked);
				SingleMonoBehaviour<MenuMessageManager>.Instance.Show(MessageBoxType.Info, LanguageHelper.GetMessagePurchaseSuccessText(), LanguageHelper.GetOkText(), true);
			}
			else
			{
				// Not enough gold hands off to the gold top-up popup, passing this object and the
				// method name NullFunction as the callback target, so renaming either breaks that
				// callback.
				SingleMonoBehaviour<PopupIAPManager>.Instance.HandleGoldPopup(price, gameObject, "BuyTrialMotormanager", "NullFunction");
			}
		}
		else
		{
			if (PlayerStats.totalCash >= price)
			{
				PlayerStats.totalCash -= price;
				motor.isOwned = true;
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
				//隐藏购买按钮
				btn_Buy.gameObject.SetActive(false);
				MenuMessageManager.SetCloseEvent(SingleMonoBehaviour<InGameHUDManager>.Instance.OnHomeButtonClicked);
				SingleMonoBehaviour<MenuMessageManager>.Instance.Show(MessageBoxType.Info, LanguageHelper.GetMessagePurchaseSuccessText(), LanguageHelper.GetOkText(), true);
			}
			else
			{
				SingleMonoBehaviour<PopupIAPManager>.Instance.HandleCashPopup(price, gameObject, "BuyTrialMotormanager", "NullFunction");
			}
		}
	}

	/// <summary>
	/// Empty target so the popup's callback by name has something to call.
	/// </summary>
	public void NullFunction()
	{

	}

	public void ShowBuySuccess()
	{

	}
}
