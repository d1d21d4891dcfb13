/// <summary>
/// Two horn kinds: Car is 0 and Truck is 1.
/// </summary>
public enum HornType
{
	Car,
	Truck
}
