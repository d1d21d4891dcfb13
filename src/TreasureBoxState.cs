/// <summary>
/// Treasure box states; didNotOpen is the only member defined.
/// </summary>
public enum TreasureBoxState
{
	didNotOpen
}
