/// <summary>
/// Numbered explicitly from 1, so a default PageIdEnum has no named member.
/// </summary>
public enum PageIdEnum
{
	win = 1,
	fail = 2
}
