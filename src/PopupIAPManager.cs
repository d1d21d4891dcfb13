/*
 * Builds purchase offers for when a cost exceeds the player's cash, gold or keys, and afterwards
 * calls back the component that asked. The Handle methods store the caller's object, class name
 * and method name, pick a product tier from the shortfall, and open a request box.
 * OnPopupSellRequestClicked then buys the stored product, and OnPopupSellResultClicked re-checks
 * balances and invokes the stored method by reflection. All steps share the last-* fields, so they
 * rely on a prior Handle call.
 */
using System.Reflection;
using UnityEngine;

public class PopupIAPManager : SingleMonoBehaviour<PopupIAPManager>
{
	/// <summary>
	/// Product bought by OnPopupSellRequestClicked. Compared with keyStr to tell key offers from
	/// currency offers.
	/// </summary>
	private string lastProductId = string.Empty;

	/// <summary>
	/// value minus the balance at offer time. It can be zero or negative, and
	/// GetVideoBackMessageLabel lowers it further.
	/// </summary>
	private int lastNeededCash;

	private int lastNeededGold;

	/// <summary>
	/// Tells OnPopupSellResultClicked which balance to check for non-key products.
	/// </summary>
	private bool lastIsCash = true;

	/// <summary>
	/// Together with targetClass and targetMethod, names the public parameterless method run after
	/// a successful purchase.
	/// </summary>
	private GameObject targetObj;

	private string targetClass = string.Empty;

	private string targetMethod = string.Empty;

	private MenuMessageManager GetMenuMessageManager()
	{
		return SingleMonoBehaviour<MenuMessageManager>.Instance;
	}

	private void ShowKeyFailMessage()
	{
		GetMenuMessageManager().Show(MessageBoxType.Info, LanguageHelper.GetMessageSpendKeyFailText(), LanguageHelper.GetOkText());
	}

	private void ShowCashFailMessage()
	{
		GetMenuMessageManager().Show(MessageBoxType.Info, LanguageHelper.GetMessageSpendCashFailText(), LanguageHelper.GetOkText());
	}

	private void ShowGoldFailMessage()
	{
		GetMenuMessageManager().Show(MessageBoxType.Info, LanguageHelper.GetMessageSpendGoldFailText(), LanguageHelper.GetOkText());
	}

	/// <summary>
	/// Offers a cash pack that covers the shortfall. Example: value 50000 with 12000 cash leaves
	/// 38000, which is above 10000 and at most 70000, so the 70000 pack (cash2xStr) is offered.
	/// </summary>
	public void HandleCashPopup(int value, GameObject tObj, string tClass, string tMethod)
	{
		// The target is stored before the state check, so even a refused request replaces the
		// previous one.
		targetObj = tObj;
		targetClass = tClass;
		targetMethod = tMethod;
		// Any requestState other than 0 shows the failure box and leaves the product and shortfall
		// untouched.
		if (TPIAPManager.requestState != 0)
		{
			ShowCashFailMessage();
			return;
		}
		lastIsCash = true;
		lastNeededCash = value - PlayerStats.totalCash;
		int packCash = 0;
		string cashPrice = string.Empty;
		MessageBoxImage messageImage = MessageBoxImage.None;
		// Upper bounds are inclusive: 10000 still gets the 10000 pack, while 10001 moves up.
		// Anything above 500000 gets 1950000. A non-positive shortfall lands in the first tier.
		if (lastNeededCash <= 10000)
		{
			lastProductId = TPIAPManager.cash1xStr;
			packCash = 10000;
			cashPrice = TPIAPManager.cash1xPrice;
			messageImage = MessageBoxImage.Cash1x;
		}
		else if (lastNeededCash <= 70000)
		{
			lastProductId = TPIAPManager.cash2xStr;
			packCash = 70000;
			cashPrice = TPIAPManager.cash2xPrice;
			messageImage = MessageBoxImage.Cash2x;
		}
		else if (lastNeededCash <= 350000)
		{
			lastProductId = TPIAPManager.cash3xStr;
			packCash = 350000;
			cashPrice = TPIAPManager.cash3xPrice;
			messageImage = MessageBoxImage.Cash3x;
		}
		else if (lastNeededCash <= 500000)
		{
			lastProductId = TPIAPManager.cash4xStr;
			packCash = 500000;
			cashPrice = TPIAPManager.cash4xPrice;
			messageImage = MessageBoxImage.Cash4x;
		}
		else
		{
			lastProductId = TPIAPManager.cash5xStr;
			packCash = 1950000;
			cashPrice = TPIAPManager.cash5xPrice;
			messageImage = MessageBoxImage.Cash5x;
		}
		GetMenuMessageManager().Show(MessageBoxType.PopupIAPRequest, LanguageHelper.GetMessageStoreSellCashText(lastNeededCash, packCash, cashPrice), LanguageHelper.GetBuyText(), true, true, messageImage);
	}

	/// <summary>
	/// Same flow as HandleCashPopup, with gold bounds of 10, 70, 350 and 500, and 1950 above that.
	/// Example: value 120 with 40 gold leaves 80, so the 350 pack is offered.
	/// </summary>
	public void HandleGoldPopup(int value, GameObject tObj, string tClass, string tMethod)
	{
		targetObj = tObj;
		targetClass = tClass;
		targetMethod = tMethod;
		if (TPIAPManager.requestState != 0)
		{
			ShowGoldFailMessage();
			return;
		}
		lastIsCash = false;
		lastNeededGold = value - PlayerStats.totalGold;
		int packGold = 0;
		string goldPrice = string.Empty;
		MessageBoxImage messageImage = MessageBoxImage.None;
		if (lastNeededGold <= 10)
		{
			lastProductId = TPIAPManager.gold1xStr;
			packGold = 10;
			goldPrice = TPIAPManager.gold1xPrice;
			messageImage = MessageBoxImage.Gold1x;
		}
		else if (lastNeededGold <= 70)
		{
			lastProductId = TPIAPManager.gold2xStr;
			packGold = 70;
			goldPrice = TPIAPManager.gold2xPrice;
			messageImage = MessageBoxImage.Gold2x;
		}
		else if (lastNeededGold <= 350)
		{
			lastProductId = TPIAPManager.gold3xStr;
			packGold = 350;
			goldPrice = TPIAPManager.gold3xPrice;
			messageImage = MessageBoxImage.Gold3x;
		}
		else if (lastNeededGold <= 500)
		{
			lastProductId = TPIAPManager.gold4xStr;
			packGold = 500;
			goldPrice = TPIAPManager.gold4xPrice;
			messageImage = MessageBoxImage.Gold4x;
		}
		else
		{
			lastProductId = TPIAPManager.gold5xStr;
			packGold = 1950;
			goldPrice = TPIAPManager.gold5xPrice;
			messageImage = MessageBoxImage.Gold5x;
		}
		GetMenuMessageManager().Show(MessageBoxType.PopupIAPRequest, LanguageHelper.GetMessageStoreSellGoldText(lastNeededGold, packGold, goldPrice), LanguageHelper.GetBuyText(), true, true, messageImage);
	}

	/// <summary>
	/// Chooses among three offers. If a key is owned, a cash pack is offered. If there is no key
	/// but cash covers value, a key alone is offered. If both are lacking, a cash pack with a free
	/// bonus key is offered.
	/// </summary>
	public void HandleUnlockCashPopup(int value, GameObject tObj, string tClass, string tMethod)
	{
		targetObj = tObj;
		targetClass = tClass;
		targetMethod = tMethod;
		bool offerCash = false;
		if (PlayerStats.totalKeys > 0)
		{
			// This branch alone shows the cash failure box; the other two show the key failure
			// box.
			if (TPIAPManager.requestState != 0)
			{
				ShowCashFailMessage();
			}
			else
			{
				offerCash = true;
			}
		}
		else if (PlayerStats.totalCash >= value)
		{
			if (TPIAPManager.requestState != 0)
			{
				ShowKeyFailMessage();
			}
			else
			{
				// Only the product id changes here, and because it equals keyStr the result step
				// checks keys instead of the stale lastIsCash.
				lastProductId = TPIAPManager.keyStr;
				GetMenuMessageManager().Show(MessageBoxType.PopupIAPRequest, LanguageHelper.GetMessageUnlockNeedKeyText(), LanguageHelper.GetUnlockText(), true, true, MessageBoxImage.Key);
			}
		}
		else if (TPIAPManager.requestState != 0)
		{
			ShowKeyFailMessage();
		}
		else
		{
			offerCash = true;
		}
		if (offerCash)
		{
			lastIsCash = true;
			lastNeededCash = value - PlayerStats.totalCash;
			MessageBoxImage messageImage = MessageBoxImage.None;
			// Unlock tiers differ from the store ones. Example: value 100000 with 30000 cash and
			// no key leaves 70000, which is above 60000 and at most 250000, so cash3xStr is chosen
			// and the bonus-key flag is set.
			if (lastNeededCash <= 20000)
			{
				lastProductId = TPIAPManager.cash1xStr;
				messageImage = MessageBoxImage.Cash1x;
			}
			else if (lastNeededCash <= 60000)
			{
				lastProductId = TPIAPManager.cash2xStr;
				messageImage = MessageBoxImage.Cash2x;
			}
			else if (lastNeededCash <= 250000)
			{
				lastProductId = TPIAPManager.cash3xStr;
				messageImage = MessageBoxImage.Cash3x;
			}
			else if (lastNeededCash <= 700000)
			{
				lastProductId = TPIAPManager.cash4xStr;
				messageImage = MessageBoxImage.Cash4x;
			}
			else
			{
				lastProductId = TPIAPManager.cash5xStr;
				messageImage = MessageBoxImage.Cash5x;
			}
			if (PlayerStats.totalKeys > 0)
			{
				GetMenuMessageManager().Show(MessageBoxType.PopupIAPRequest, LanguageHelper.GetMessageUnlockNeedCashText(lastNeededCash), LanguageHelper.GetUnlockText(), true, true, messageImage);
			}
			else
			{
				GetMenuMessageManager().Show(MessageBoxType.PopupIAPRequest, LanguageHelper.GetMessageUnlockNeedKeyAndCashText(lastNeededCash), LanguageHelper.GetUnlockText(), true, true, messageImage, LanguageHelper.GetMessageUnlockKeyFreeText());
				TPIAPManager.giveBonusKeyAfterCashPurchase = true;
			}
		}
	}

	/// <summary>
	/// Mirrors HandleUnlockCashPopup for gold, with tiers 20, 60, 250 and 700 and the gold
	/// bonus-key flag.
	/// </summary>
	public void HandleUnlockGoldPopup(int value, GameObject tObj, string tClass, string tMethod)
	{
		targetObj = tObj;
		targetClass = tClass;
		targetMethod = tMethod;
		bool offerGold = false;
		if (PlayerStats.totalKeys > 0)
		{
			if (TPIAPManager.requestState != 0)
			{
				ShowGoldFailMessage();
			}
			else
			{
				offerGold = true;
			}
		}
		else if (PlayerStats.totalGold >= value)
		{
			if (TPIAPManager.requestState != 0)
			{
				ShowKeyFailMessage();
			}
			else
			{
				lastProductId = TPIAPManager.keyStr;
				GetMenuMessageManager().Show(MessageBoxType.PopupIAPRequest, LanguageHelper.GetMessageUnlockNeedKeyText(), LanguageHelper.GetUnlockText(), true, true, MessageBoxImage.Key);
			}
		}
		else if (TPIAPManager.requestState != 0)
		{
			ShowKeyFailMessage();
		}
		else
		{
			offerGold = true;
		}
		if (offerGold)
		{
			lastIsCash = false;
			lastNeededGold = value - PlayerStats.totalGold;
			MessageBoxImage messageImage = MessageBoxImage.None;
			if (lastNeededGold <= 20)
			{
				lastProductId = TPIAPManager.gold1xStr;
				messageImage = MessageBoxImage.Gold1x;
			}
			else if (lastNeededGold <= 60)
			{
				lastProductId = TPIAPManager.gold2xStr;
				messageImage = MessageBoxImage.Gold2x;
			}
			else if (lastNeededGold <= 250)
			{
				lastProductId = TPIAPManager.gold3xStr;
				messageImage = MessageBoxImage.Gold3x;
			}
			else if (lastNeededGold <= 700)
			{
				lastProductId = TPIAPManager.gold4xStr;
				messageImage = MessageBoxImage.Gold4x;
			}
			else
			{
				lastProductId = TPIAPManager.gold5xStr;
				messageImage = MessageBoxImage.Gold5x;
			}
			if (PlayerStats.totalKeys > 0)
			{
				GetMenuMessageManager().Show(MessageBoxType.PopupIAPRequest, LanguageHelper.GetMessageUnlockNeedGoldText(lastNeededGold), LanguageHelper.GetUnlockText(), true, true, messageImage);
			}
			else
			{
				GetMenuMessageManager().Show(MessageBoxType.PopupIAPRequest, LanguageHelper.GetMessageUnlockNeedKeyAndGoldText(lastNeededGold), LanguageHelper.GetUnlockText(), true, true, messageImage, LanguageHelper.GetMessageUnlockKeyFreeText());
				TPIAPManager.giveBonusKeyAfterGoldPurchase = true;
			}
		}
	}

	/// <summary>
	/// Subtracts subCount from the stored shortfall and returns a refreshed store message, or an
	/// empty string once it is covered. The subtraction persists, so repeated calls keep lowering
	/// it. Any CashOrGold other than Cash takes the gold path.
	/// </summary>
	public string GetVideoBackMessageLabel(CashOrGold isCash, int subCount)
	{
		if (isCash == CashOrGold.Cash)
		{
			lastNeededCash -= subCount;
			if (lastNeededCash <= 0)
			{
				return string.Empty;
			}
			int packCash = 0;
			string cashPrice;
			// Uses the store bounds even after an unlock offer. Example: 15000 minus 6000 leaves
			// 9000, which gets the 10000 pack and makes lastProductId cash1xStr.
			if (lastNeededCash <= 10000)
			{
				lastProductId = TPIAPManager.cash1xStr;
				packCash = 10000;
				cashPrice = TPIAPManager.cash1xPrice;
			}
			else if (lastNeededCash <= 70000)
			{
				lastProductId = TPIAPManager.cash2xStr;
				packCash = 70000;
				cashPrice = TPIAPManager.cash2xPrice;
			}
			else if (lastNeededCash <= 350000)
			{
				lastProductId = TPIAPManager.cash3xStr;
				packCash = 350000;
				cashPrice = TPIAPManager.cash3xPrice;
			}
			else if (lastNeededCash <= 500000)
			{
				lastProductId = TPIAPManager.cash4xStr;
				packCash = 500000;
				cashPrice = TPIAPManager.cash4xPrice;
			}
			else
			{
				lastProductId = TPIAPManager.cash5xStr;
				packCash = 1950000;
				cashPrice = TPIAPManager.cash5xPrice;
			}
			return LanguageHelper.GetMessageStoreSellCashText(lastNeededCash, packCash, cashPrice);
		}
		lastNeededGold -= subCount;
		if (lastNeededGold <= 0)
		{
			return string.Empty;
		}
		int packGold = 0;
		string goldPrice;
		if (lastNeededGold <= 10)
		{
			lastProductId = TPIAPManager.gold1xStr;
			packGold = 10;
			goldPrice = TPIAPManager.gold1xPrice;
		}
		else if (lastNeededGold <= 70)
		{
			lastProductId = TPIAPManager.gold2xStr;
			packGold = 70;
			goldPrice = TPIAPManager.gold2xPrice;
		}
		else if (lastNeededGold <= 350)
		{
			lastProductId = TPIAPManager.gold3xStr;
			packGold = 350;
			goldPrice = TPIAPManager.gold3xPrice;
		}
		else if (lastNeededGold <= 500)
		{
			lastProductId = TPIAPManager.gold4xStr;
			packGold = 500;
			goldPrice = TPIAPManager.gold4xPrice;
		}
		else
		{
			lastProductId = TPIAPManager.gold5xStr;
			packGold = 1950;
			goldPrice = TPIAPManager.gold5xPrice;
		}
		return LanguageHelper.GetMessageStoreSellGoldText(lastNeededGold, packGold, goldPrice);
	}

	/// <summary>
	/// Turns the request box into a waiting box that cannot be closed and has no OK or close
	/// button, then starts buying lastProductId.
	/// </summary>
	public void OnPopupSellRequestClicked()
	{
		GetMenuMessageManager().SetMessageBoxType(MessageBoxType.PopupIAPResult);
		GetMenuMessageManager().SetCanBeClosed(canBeClosed: false);
		GetMenuMessageManager().SetMessage(LanguageHelper.GetMessagePleaseWaitText());
		GetMenuMessageManager().SetOKButtonActive(active: false);
		GetMenuMessageManager().SetCloseButtonActive(active: false);
		GetMenuMessageManager().SetOKButtonText(LanguageHelper.GetOkText());
		// 2 in the menu, 3 in any other game state, passed straight to TPIAPManager.
		int consumeType = 2;
		if (GameStateManager.gameState != GameState.Menu)
		{
			consumeType = 3;
		}
		TPIAPManager.PurchaseConsumableProduct(lastProductId, consumeType);
	}

	public void HideMessage()
	{
		GetMenuMessageManager().HideMessageBox();
	}

	/// <summary>
	/// Invokes the stored callback only if the balance now covers the last offer; otherwise nothing
	/// happens here.
	/// </summary>
	public void OnPopupSellResultClicked()
	{
		bool hasEnough = false;
		if (lastProductId == TPIAPManager.keyStr)
		{
			if (PlayerStats.totalKeys >= 1)
			{
				hasEnough = true;
			}
		}
		else if (lastIsCash)
		{
			// Compares the balance with lastNeededCash, the stored shortfall, not with the full
			// value.
			if (PlayerStats.totalCash >= lastNeededCash)
			{
				hasEnough = true;
			}
		}
		else if (PlayerStats.totalGold >= lastNeededGold)
		{
			hasEnough = true;
		}
		if (hasEnough && targetObj != null && !string.IsNullOrEmpty(targetClass) && !string.IsNullOrEmpty(targetMethod))
		{
			MenuGlobals.UnblockButtons();
			// Finds the component by type name on targetObj; the as cast yields null if it is
			// missing or not a MonoBehaviour.
			MonoBehaviour target = targetObj.GetComponent(targetClass) as MonoBehaviour;
			// Type.GetType with a bare name searches only the calling assembly and the core
			// library. GetMethod by name finds only public methods, and Invoke passes no
			// arguments.
			MethodInfo method = System.Type.GetType(targetClass).GetMethod(targetMethod);
			method.Invoke(target, null);
		}
	}
}
