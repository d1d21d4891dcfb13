using System;
using UnityEngine;

/// <summary>
/// The store's products and prices, and the purchases, which all go through PaymentTool.
/// AdPayCallback splits the native answer on '_', so no product id may contain one.
/// </summary>
public static class TPIAPManager
{
	public static readonly string starterkitStr = "starterkit";
	public static readonly string middleGiftBag = "middlegiftbag";
	public static readonly string highGiftBag = "highgiftbag";

	public static readonly string keyStr = "key";

	public static readonly string cash1xStr = "cash1x";
	public static readonly string cash2xStr = "cash2x";
	public static readonly string cash3xStr = "cash3x";
	public static readonly string cash4xStr = "cash4x";
	public static readonly string cash5xStr = "cash5x";
	public static readonly string cash1xPrice = "$0.99";
	public static readonly string cash2xPrice = "$4.99";
	public static readonly string cash3xPrice = "$19.99";
	public static readonly string cash4xPrice = "$24.99";
	public static readonly string cash5xPrice = "$79.99";

	public static readonly string gold1xStr = "gold1x";
	public static readonly string gold2xStr = "gold2x";
	public static readonly string gold3xStr = "gold3x";
	public static readonly string gold4xStr = "gold4x";
	public static readonly string gold5xStr = "gold5x";
	public static readonly string gold1xPrice = "$0.99";
	public static readonly string gold2xPrice = "$4.99";
	public static readonly string gold3xPrice = "$19.99";
	public static readonly string gold4xPrice = "$24.99";
	public static readonly string gold5xPrice = "$79.99";

	/// <summary>
	/// Every bike sold for money has this store price.
	/// </summary>
	private static readonly string bikePrice = "$4.99";

	/// <summary>
	/// The amounts PopupIAPManager offers, tier by tier.
	/// </summary>
	private static readonly int[] cashAmounts = { 10000, 70000, 350000, 500000, 1950000 };
	private static readonly int[] goldAmounts = { 10, 70, 350, 500, 1950 };

	/// <summary>
	/// 0 while the store takes requests; otherwise PopupIAPManager shows its fail texts.
	/// </summary>
	public static int requestState;

	public static IAPPurchaseState purchaseState;

	/// <summary>
	/// Set when an offer promised a free key with the next cash or gold pack.
	/// </summary>
	public static bool giveBonusKeyAfterCashPurchase;
	public static bool giveBonusKeyAfterGoldPurchase;

	/// <summary>
	/// The callbacks of the bike or gift purchase under way.
	/// </summary>
	private static Action<string> nonconsumableSuccess;
	private static Action<string> nonconsumableFail;

	public static string GetBikePrice(string productId)
	{
		return bikePrice;
	}

	/// <summary>
	/// A paid bike product makes that bike owned. Without callbacks the message box shows the
	/// success, or closes when unpaid.
	/// </summary>
	public static void PurchaseNonconsumableProduct(string productId, Action<string> onSuccess = null, Action<string> onFail = null)
	{
		nonconsumableSuccess = onSuccess;
		nonconsumableFail = onFail;
		// Position 1: a one-time purchase (PopupIAPManager sends 2 and 3 for packs).
		PaymentTool.PurchaseProduct(productId, 1, PlayerStats.level, new Action<string>(OnNonconsumablePaid), new Action<string>(OnNonconsumableFailed));
	}

	/// <summary>
	/// A paid pack grants its cash, gold or key, and the bonus key when one was offered. The
	/// result goes into the message box, whose OK then runs PopupIAPManager.OnPopupSellResultClicked.
	/// </summary>
	public static void PurchaseConsumableProduct(string productId, int consumeType)
	{
		PaymentTool.PurchaseProduct(productId, consumeType, PlayerStats.level, new Action<string>(OnConsumablePaid), new Action<string>(OnConsumableFailed));
	}

	static void OnNonconsumablePaid(string productId)
	{
		GiveBike(productId);
		if (nonconsumableSuccess != null)
		{
			nonconsumableSuccess(productId);
		}
		else
		{
			SingleMonoBehaviour<MenuMessageManager>.Instance.Show(MessageBoxType.Info, LanguageHelper.GetMessagePurchaseSuccessText(), LanguageHelper.GetOkText(), true);
		}
	}

	static void OnNonconsumableFailed(string productId)
	{
		if (nonconsumableFail != null)
		{
			nonconsumableFail(productId);
		}
		else
		{
			SingleMonoBehaviour<MenuMessageManager>.Instance.HideMessageBox();
		}
	}

	static void GiveBike(string productId)
	{
		MotorManager motorManager = SingleMonoBehaviour<MotorManager>.Instance;
		if (motorManager == null)
		{
			return;
		}
		for (int i = 0; i < motorManager.motorProperties.Count; i++)
		{
			MotorProperties motor = motorManager.motorProperties[i];
			if (motor.isIAP && motor.iapId_Android == productId && !motor.isOwned)
			{
				motor.isOwned = true;
				MotorManager.UpdateMotorOwningStates();
				SaveManager.SaveMotorStats();
				SaveManager.SaveAllGameData();
				StatisticsInfos.SendPlayerCarInfo();
				return;
			}
		}
	}

	static int CashTier(string productId)
	{
		return Array.IndexOf(new string[] { cash1xStr, cash2xStr, cash3xStr, cash4xStr, cash5xStr }, productId);
	}

	static int GoldTier(string productId)
	{
		return Array.IndexOf(new string[] { gold1xStr, gold2xStr, gold3xStr, gold4xStr, gold5xStr }, productId);
	}

	static void OnConsumablePaid(string productId)
	{
		int cashTier = CashTier(productId);
		int goldTier = GoldTier(productId);
		if (productId == keyStr)
		{
			PlayerStats.totalKeys += 1;
		}
		else if (cashTier >= 0)
		{
			PlayerStats.totalCash += cashAmounts[cashTier];
			PlayerStats.lifetimeCash += cashAmounts[cashTier];
			if (giveBonusKeyAfterCashPurchase)
			{
				PlayerStats.totalKeys += 1;
			}
		}
		else if (goldTier >= 0)
		{
			PlayerStats.totalGold += goldAmounts[goldTier];
			PlayerStats.lifetimeGold += goldAmounts[goldTier];
			if (giveBonusKeyAfterGoldPurchase)
			{
				PlayerStats.totalKeys += 1;
			}
		}
		giveBonusKeyAfterCashPurchase = false;
		giveBonusKeyAfterGoldPurchase = false;
		SaveManager.SavePlayerStats();
		SaveManager.SaveAllGameData();
		ShowResult(LanguageHelper.GetMessagePurchaseSuccessText());
	}

	static void OnConsumableFailed(string productId)
	{
		giveBonusKeyAfterCashPurchase = false;
		giveBonusKeyAfterGoldPurchase = false;
		if (productId == keyStr)
		{
			ShowResult(LanguageHelper.GetMessageSpendKeyFailText());
		}
		else if (GoldTier(productId) >= 0)
		{
			ShowResult(LanguageHelper.GetMessageSpendGoldFailText());
		}
		else
		{
			ShowResult(LanguageHelper.GetMessageSpendCashFailText());
		}
	}

	static void ShowResult(string message)
	{
		SingleMonoBehaviour<MenuMessageManager>.Instance.Show(MessageBoxType.PopupIAPResult, message, LanguageHelper.GetOkText(), true);
	}
}
