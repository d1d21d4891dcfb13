/// <summary>
/// Nine banner positions, listed row by row from top-left to bottom-right.
/// </summary>
public enum BannerPos
{
	TopLeft,
	Top,
	TopRight,
	Left,
	Center,
	Right,
	BottomLeft,
	Bottom,
	BottomRight
}
