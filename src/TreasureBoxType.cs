/// <summary>
/// Treasure box kinds; copperBox is the only member defined.
/// </summary>
public enum TreasureBoxType
{
	copperBox
}
