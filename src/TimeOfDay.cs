/// <summary>
/// Three times of day, valued 0 to 2: Noon, Evening, Night.
/// </summary>
public enum TimeOfDay
{
	Noon,
	Evening,
	Night
}
