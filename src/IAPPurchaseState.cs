/// <summary>
/// Holds a single state, PurchaseAvailable, so every default value is it.
/// </summary>
public enum IAPPurchaseState
{
	PurchaseAvailable
}
