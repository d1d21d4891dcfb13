/// <summary>
/// Three phases, Front, Middle and After, valued 0, 1 and 2.
/// </summary>
public enum GameTimeState
{
	Front,
	Middle,
	After
}
