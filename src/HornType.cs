public enum HornType
{
	Truck
}
