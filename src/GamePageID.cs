/// <summary>
/// Numbered from 0, so win is 1 and fail is 2, matching PageIdEnum.
/// </summary>
public enum GamePageID
{
	enterGameLoading,
	win,
	fail
}
