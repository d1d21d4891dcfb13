/// <summary>
/// Units for speed values; Kmh is the only member defined.
/// </summary>
public enum SpeedUnit
{
	Kmh
}
