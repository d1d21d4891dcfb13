/// <summary>
/// An empty enum; any value it holds comes from a cast.
/// </summary>
public enum AdShowTime
{
}
