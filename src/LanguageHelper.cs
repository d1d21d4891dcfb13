/// <summary>
/// The game's texts, in English.
/// </summary>
public class LanguageHelper
{
	/// <summary>
	/// Each getter returns fixed English text. The getters that take amounts format the numbers
	/// with Utility.IntToStr and join them into the sentence, while a store price arrives as a
	/// ready string and is inserted unchanged. Every member is static, so callers use the class
	/// without an instance.
	/// </summary>
	public static string GetOkText()
	{
		return "OK";
	}

	public static string GetBuyText()
	{
		return "BUY";
	}

	public static string GetUnlockText()
	{
		return "UNLOCK";
	}

	public static string GetGuestText()
	{
		return "Guest";
	}

	public static string GetBikelevelmaxText()
	{
		return "This bike is fully upgraded. Try the next bike!";
	}

	public static string GetMessagePleaseWaitText()
	{
		return "Please wait...";
	}

	public static string GetMessagePurchaseSuccessText()
	{
		return "Purchase successful!";
	}

	public static string GetMessageSpendCashFailText()
	{
		return "Not enough cash.";
	}

	public static string GetMessageSpendGoldFailText()
	{
		return "Not enough gold.";
	}

	public static string GetMessageSpendKeyFailText()
	{
		return "Not enough keys.";
	}

	public static string GetMessageStoreSellCashText(int neededCash, int packCash, string price)
	{
		// neededCash is the shortfall and packCash the amount offered; price goes in verbatim, so
		// any currency sign must already be part of it.
		return "You need " + Utility.IntToStr(neededCash) + " more cash. Buy " + Utility.IntToStr(packCash) + " cash for " + price + "?";
	}

	public static string GetMessageStoreSellGoldText(int neededGold, int packGold, string price)
	{
		// Builds the same sentence as the cash offer with gold amounts; both numbers pass through
		// IntToStr, but the price does not.
		return "You need " + Utility.IntToStr(neededGold) + " more gold. Buy " + Utility.IntToStr(packGold) + " gold for " + price + "?";
	}

	public static string GetMessageUnlockNeedKeyText()
	{
		return "You need a key to unlock this. Get a key?";
	}

	public static string GetMessageUnlockNeedCashText(int neededCash)
	{
		return "You need " + Utility.IntToStr(neededCash) + " more cash to unlock this.";
	}

	public static string GetMessageUnlockNeedGoldText(int neededGold)
	{
		return "You need " + Utility.IntToStr(neededGold) + " more gold to unlock this.";
	}

	public static string GetMessageUnlockNeedKeyAndCashText(int neededCash)
	{
		// Only the cash amount is a parameter; the key is always a single one, with no count.
		return "You need a key and " + Utility.IntToStr(neededCash) + " more cash to unlock this.";
	}

	public static string GetMessageUnlockNeedKeyAndGoldText(int neededGold)
	{
		return "You need a key and " + Utility.IntToStr(neededGold) + " more gold to unlock this.";
	}

	public static string GetMessageUnlockKeyFreeText()
	{
		return "A key comes free with this purchase!";
	}
}
