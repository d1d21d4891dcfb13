/// <summary>
/// Steering input modes; Analog is the only member defined.
/// </summary>
public enum SteeringType
{
	Analog
}
