/// <summary>
/// Video ad locations; Menu is the only member defined.
/// </summary>
public enum VideoAdLocation
{
	Menu
}
