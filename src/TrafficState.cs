/// <summary>
/// Traffic states: GoingForward (0) or ChangingLane (1), the only two.
/// </summary>
public enum TrafficState
{
	GoingForward,
	ChangingLane
}
