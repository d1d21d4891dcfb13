/// <summary>
/// OneWay is 0 and TwoWay is 1; Mission stores one per mission.
/// </summary>
public enum DifficultyMode
{
	OneWay,
	TwoWay
}
