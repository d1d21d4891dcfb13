/// <summary>
/// Four locations valued 0 to 3; Mission stores one per mission.
/// </summary>
public enum Location
{
	Highway,
	Desert,
	City,
	Winter
}
