/*
 * Runs the in-game offers for three gift bags (starter kit, middle and high): it picks which
 * single offer button to show, opens and closes each offer panel, starts store purchases and
 * grants rewards when a purchase succeeds. ShowGiftBagButton rotates through the bags using a
 * counter kept in PlayerPrefs, so the rotation carries over between sessions. A purchase goes from
 * a Buy handler to TPIAPManager, then back to BuySuccess or BuyFail. BuySuccess sets the matching
 * PlayerStats received flag before it calls ShowGiftBagButton again, so the bought bag drops out
 * of the rotation.
 */
using System;
using UnityEngine;

public class InGameStoreManager : MonoBehaviour
{
	private void Start()
	{
	}
	/// <summary>
	/// Advances the rotation by one, so the next ShowGiftBagButton call starts from the next bag;
	/// the property writes the new value straight to PlayerPrefs.
	/// </summary>
	public void GiftBagIDAddOne()
	{
		InGameGiftShowID++;
	}
	/// <summary>
	/// Shows at most one offer button. All three are hidden first, so passing false only hides
	/// them, and nothing is shown once every bag has been received.
	/// </summary>
	public void ShowGiftBagButton(bool show = true)
	{
		// Returns without touching any button when btnStarterKit is unassigned.
		if (this.btnStarterKit == null)
		{
			return;
		}
		this.btnStarterKit.SetActive(false);
		this.btnMiddleGift.SetActive(false);
		this.btnHighGift.SetActive(false);
		if (!show)
		{
			return;
		}
		if (PlayerStats.hasReceivedStarterKitRewards && PlayerStats.hasReceivedMiddleGiftBag && PlayerStats.hasReceivedHighGiftBag)
		{
			return;
		}
		// InGameGiftShowID % 3 picks which bag is tried first, and the other two follow in a fixed
		// cyclic order: 0 tries starter, middle, high; 1 tries middle, high, starter; 2 tries
		// high, starter, middle.
		if (this.InGameGiftShowID % 3 == 0)
		{
			if (!PlayerStats.hasReceivedStarterKitRewards)
			{
				this.btnStarterKit.SetActive(true);
				return;
			}
			if (!PlayerStats.hasReceivedMiddleGiftBag)
			{
				this.btnMiddleGift.SetActive(true);
				// When a fallback bag is shown, the counter moves forward so that its remainder
				// names that bag. Example: ID 3 with the starter kit already received shows the
				// middle bag and becomes 4, and 4 % 3 == 1 is the middle slot, so the next call
				// offers the middle bag first again.
				this.InGameGiftShowID++;
				return;
			}
			if (!PlayerStats.hasReceivedHighGiftBag)
			{
				this.btnHighGift.SetActive(true);
				// +2 lands on the high bag's remainder: ID 3 becomes 5, and 5 % 3 == 2.
				this.InGameGiftShowID += 2;
			}
		}
		else if (this.InGameGiftShowID % 3 == 1)
		{
			if (!PlayerStats.hasReceivedMiddleGiftBag)
			{
				this.btnMiddleGift.SetActive(true);
				return;
			}
			if (!PlayerStats.hasReceivedHighGiftBag)
			{
				this.btnHighGift.SetActive(true);
				this.InGameGiftShowID++;
				return;
			}
			if (!PlayerStats.hasReceivedStarterKitRewards)
			{
				this.btnStarterKit.SetActive(true);
				// Same re-alignment: from remainder 1, adding 2 reaches remainder 0, the starter
				// kit slot, e.g. 4 becomes 6.
				this.InGameGiftShowID += 2;
			}
		}
		else
		{
			if (!PlayerStats.hasReceivedHighGiftBag)
			{
				this.btnHighGift.SetActive(true);
				return;
			}
			if (!PlayerStats.hasReceivedStarterKitRewards)
			{
				this.btnStarterKit.SetActive(true);
				this.InGameGiftShowID++;
				return;
			}
			if (!PlayerStats.hasReceivedMiddleGiftBag)
			{
				this.btnMiddleGift.SetActive(true);
				this.InGameGiftShowID += 2;
			}
		}
	}
	/// <summary>
	/// All three offers open the same way: a click sound, the modal background flag set, the panel
	/// tweened in and a Ban_Gift banner shown. The matching Close handler hides the banner, clears
	/// the flag and tweens the panel out. All six handlers do nothing while
	/// MenuGlobals.IsButtonsReady() is false.
	/// </summary>
	public void OnHighGiftBagButtonClicked()
	{
		if (MenuGlobals.IsButtonsReady())
		{
			SingleMonoBehaviour<AudioManager>.Instance.PlayButtonClick();
			MenuGlobals.isModalBackgroundLevel1Active = true;
			this.panelHighGift.MoveIn(0f, true, true);
			FakeAdsTool.ins.ShowFakeBanner(AdTool.AdShowType.Ban_Gift);
		}
	}
	public void OnHighGiftBagCloseClicked()
	{
		if (MenuGlobals.IsButtonsReady())
		{
			SingleMonoBehaviour<AudioManager>.Instance.PlayButtonClick();
			FakeAdsTool.ins.HideFakeBanner();
			MenuGlobals.isModalBackgroundLevel1Active = false;
			this.panelHighGift.MoveOut(0f, true, false);
		}
	}
	/// <summary>
	/// Shows a please-wait message first, then starts a non-consumable purchase. The result arrives
	/// later as a call to BuySuccess or BuyFail with the product id; the middle and starter
	/// handlers work the same way.
	/// </summary>
	public void OnHighGiftBagBuyClicked()
	{
		if (MenuGlobals.IsButtonsReady())
		{
			SingleMonoBehaviour<MenuMessageManager>.Instance.Show(MessageBoxType.Info, LanguageHelper.GetMessagePleaseWaitText(), LanguageHelper.GetOkText(), false, false, MessageBoxImage.None, string.Empty);
			SingleMonoBehaviour<AudioManager>.Instance.PlayButtonClick();
			TPIAPManager.PurchaseNonconsumableProduct(TPIAPManager.highGiftBag, new Action<string>(this.BuySuccess), new Action<string>(this.BuyFail));
		}
	}
	public void OnMiddleGiftBagButtonClicked()
	{
		if (MenuGlobals.IsButtonsReady())
		{
			SingleMonoBehaviour<AudioManager>.Instance.PlayButtonClick();
			MenuGlobals.isModalBackgroundLevel1Active = true;
			this.panelMiddleGift.MoveIn(0f, true, true);
			FakeAdsTool.ins.ShowFakeBanner(AdTool.AdShowType.Ban_Gift);
		}
	}
	public void OnMiddleGiftBagCloseClicked()
	{
		if (MenuGlobals.IsButtonsReady())
		{
			SingleMonoBehaviour<AudioManager>.Instance.PlayButtonClick();
			FakeAdsTool.ins.HideFakeBanner();
			MenuGlobals.isModalBackgroundLevel1Active = false;
			this.panelMiddleGift.MoveOut(0f, true, false);
		}
	}
	public void OnMiddleGiftBagBuyClicked()
	{
		if (MenuGlobals.IsButtonsReady())
		{
			SingleMonoBehaviour<MenuMessageManager>.Instance.Show(MessageBoxType.Info, LanguageHelper.GetMessagePleaseWaitText(), LanguageHelper.GetOkText(), false, false, MessageBoxImage.None, string.Empty);
			SingleMonoBehaviour<AudioManager>.Instance.PlayButtonClick();
			TPIAPManager.PurchaseNonconsumableProduct(TPIAPManager.middleGiftBag, new Action<string>(this.BuySuccess), new Action<string>(this.BuyFail));
		}
	}
	public void OnStarterKitButtonClicked()
	{
		if (MenuGlobals.IsButtonsReady())
		{
			SingleMonoBehaviour<AudioManager>.Instance.PlayButtonClick();
			MenuGlobals.isModalBackgroundLevel1Active = true;
			this.panelStarterKit.MoveIn(0f, true, true);
			FakeAdsTool.ins.ShowFakeBanner(AdTool.AdShowType.Ban_Gift);
		}
	}
	public void OnStarterKitCloseClicked()
	{
		if (MenuGlobals.IsButtonsReady())
		{
			SingleMonoBehaviour<AudioManager>.Instance.PlayButtonClick();
			FakeAdsTool.ins.HideFakeBanner();
			MenuGlobals.isModalBackgroundLevel1Active = false;
			this.panelStarterKit.MoveOut(0f, true, false);
		}
	}
	public void OnStarterKitBuyClicked()
	{
		if (MenuGlobals.IsButtonsReady())
		{
			SingleMonoBehaviour<MenuMessageManager>.Instance.Show(MessageBoxType.Info, LanguageHelper.GetMessagePleaseWaitText(), LanguageHelper.GetOkText(), false, false, MessageBoxImage.None, string.Empty);
			SingleMonoBehaviour<AudioManager>.Instance.PlayButtonClick();
			TPIAPManager.PurchaseNonconsumableProduct(TPIAPManager.starterkitStr, new Action<string>(this.BuySuccess), new Action<string>(this.BuyFail));
		}
	}
	/// <summary>
	/// Compares productId with the three gift-bag ids. An id that matches none grants nothing but
	/// still resets the purchase state at the end. Each branch closes its panel, grants its
	/// rewards, sets its received flag, saves, turns the waiting message into a closable success
	/// message and refreshes the offer buttons.
	/// </summary>
	public void BuySuccess(string productId)
	{
		if (productId == TPIAPManager.starterkitStr)
		{
			this.OnStarterKitCloseClicked();
			// Starter kit: 10000 cash and 10 gold, each also added to the lifetime totals, plus
			// permanent ad removal and motor 3.
			PlayerStats.totalCash += 10000;
			PlayerStats.lifetimeCash += 10000;
			PlayerStats.totalGold += 10;
			PlayerStats.lifetimeGold += 10;
			SingleMonoBehaviour<AudioManager>.Instance.PlayBuyGiftMusic();
			if (!PlayerStats.hasPermanentRemoveAds)
			{
				PlayerStats.hasPermanentRemoveAds = true;
			}
			// Index 3 in motorProperties. Ownership is set and saved only when the motor is not
			// yet owned, so a repeat grant does not send the car info again.
			MotorProperties motorProperties = SingleMonoBehaviour<MotorManager>.Instance.motorProperties[3];
			if (!motorProperties.isOwned)
			{
				motorProperties.isOwned = true;
				MotorManager.UpdateMotorOwningStates();
				SaveManager.SaveMotorStats();
				// When the garage is open on this same motor, the garage lock and upgrade UI are
				// refreshed so they show the new ownership, and the four garage sub-panel flags
				// are cleared.
				if (GameStateManager.selectedMotorIndex == 3 && MenuGlobals.isGarageActive)
				{
					SingleMonoBehaviour<MenuGarageManager>.Instance.AdjustGarageLock();
					SingleMonoBehaviour<MenuGarageManager>.Instance.HandleUpgradesUI();
					MenuGlobals.isGlovesActive = false;
					MenuGlobals.isUpgradeActive = false;
					MenuGlobals.isPaintActive = false;
					MenuGlobals.isDecalsActive = false;
				}
				StatisticsInfos.SendPlayerCarInfo();
			}
			// The flag is set before saving and before ShowGiftBagButton, so both the saved state
			// and the refreshed buttons leave this bag out.
			PlayerStats.hasReceivedStarterKitRewards = true;
			SaveManager.SavePlayerActions();
			SaveManager.SavePlayerStats();
			SaveManager.SaveAllGameData();
			SingleMonoBehaviour<MenuMessageManager>.Instance.SetMessage(LanguageHelper.GetMessagePurchaseSuccessText());
			SingleMonoBehaviour<MenuMessageManager>.Instance.SetOKButtonActive(true);
			SingleMonoBehaviour<MenuMessageManager>.Instance.SetCanBeClosed(true);
			MenuGlobals.UnblockButtons();
			this.ShowGiftBagButton(true);
		}
		else if (productId == TPIAPManager.middleGiftBag)
		{
			this.OnMiddleGiftBagCloseClicked();
			SingleMonoBehaviour<AudioManager>.Instance.PlayBuyGiftMusic();
			// Middle bag: permanent double cash, permanent ad removal, and an extra-life count set
			// to exactly 1 rather than increased.
			if (!PlayerStats.hasPermanentDoubleCash)
			{
				PlayerStats.hasPermanentDoubleCash = true;
			}
			if (!PlayerStats.hasPermanentRemoveAds)
			{
				PlayerStats.hasPermanentRemoveAds = true;
			}
			if (PlayerStats.extraLifeCount != 1)
			{
				PlayerStats.extraLifeCount = 1;
			}
			PlayerStats.hasReceivedMiddleGiftBag = true;
			SaveManager.SavePlayerActions();
			SaveManager.SavePlayerStats();
			SaveManager.SaveAllGameData();
			SingleMonoBehaviour<MenuMessageManager>.Instance.SetMessage(LanguageHelper.GetMessagePurchaseSuccessText());
			SingleMonoBehaviour<MenuMessageManager>.Instance.SetOKButtonActive(true);
			SingleMonoBehaviour<MenuMessageManager>.Instance.SetCanBeClosed(true);
			this.ShowGiftBagButton(true);
		}
		else if (productId == TPIAPManager.highGiftBag)
		{
			this.OnHighGiftBagCloseClicked();
			SingleMonoBehaviour<AudioManager>.Instance.PlayBuyGiftMusic();
			if (PlayerStats.extraLifeCount != 1)
			{
				PlayerStats.extraLifeCount = 1;
			}
			// High bag: the extra-life count set to 1, 500000 cash added to the current and
			// lifetime totals, and motor 8 granted like motor 3 above but without the garage
			// refresh.
			PlayerStats.totalCash += 500000;
			PlayerStats.lifetimeCash += 500000;
			MotorProperties motorProperties = SingleMonoBehaviour<MotorManager>.Instance.motorProperties[8];
			if (!motorProperties.isOwned)
			{
				motorProperties.isOwned = true;
				MotorManager.UpdateMotorOwningStates();
				SaveManager.SaveMotorStats();
				StatisticsInfos.SendPlayerCarInfo();
			}
			PlayerStats.hasReceivedHighGiftBag = true;
			SaveManager.SavePlayerActions();
			SaveManager.SavePlayerStats();
			SaveManager.SaveAllGameData();
			SingleMonoBehaviour<MenuMessageManager>.Instance.SetMessage(LanguageHelper.GetMessagePurchaseSuccessText());
			SingleMonoBehaviour<MenuMessageManager>.Instance.SetOKButtonActive(true);
			SingleMonoBehaviour<MenuMessageManager>.Instance.SetCanBeClosed(true);
			this.ShowGiftBagButton(true);
		}
		// Runs after whichever branch matched, or none, so that TPIAPManager can accept a new
		// purchase.
		TPIAPManager.purchaseState = IAPPurchaseState.PurchaseAvailable;
	}
	/// <summary>
	/// On failure, only the purchase state is reset and PopupIAPManager's message is hidden; no
	/// flag or reward changes.
	/// </summary>
	public void BuyFail(string productId)
	{
		TPIAPManager.purchaseState = IAPPurchaseState.PurchaseAvailable;
		SingleMonoBehaviour<PopupIAPManager>.Instance.HideMessage();
	}
	[SerializeField]
	public GameObject btnStarterKit;
	[SerializeField]
	public GameObject btnMiddleGift;
	[SerializeField]
	public GameObject btnHighGift;
	[SerializeField]
	public MenuItemTweener panelStarterKit;
	[SerializeField]
	public MenuItemTweener panelMiddleGift;
	[SerializeField]
	public MenuItemTweener panelHighGift;
	/// <summary>
	/// Reads and writes the PlayerPrefs key "InGameGiftShowID" (default 0) directly with no cached
	/// copy, so every read and every ++ goes through PlayerPrefs.
	/// </summary>
	public int InGameGiftShowID
	{
		get
		{
			return PlayerPrefs.GetInt("InGameGiftShowID", 0);
		}
		set
		{
			PlayerPrefs.SetInt("InGameGiftShowID", value);
		}
	}
}
