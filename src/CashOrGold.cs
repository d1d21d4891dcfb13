/// <summary>
/// Names the two currencies: Cash is 0 and Gold is 1.
/// </summary>
public enum CashOrGold
{
	Cash,
	Gold
}
