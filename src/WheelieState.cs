/// <summary>
/// Wheelie states: None (0) or Wheeling (1), the only two.
/// </summary>
public enum WheelieState
{
	None,
	Wheeling
}
