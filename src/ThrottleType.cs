/// <summary>
/// Throttle input modes; Manual is the only member defined.
/// </summary>
public enum ThrottleType
{
	Manual
}
