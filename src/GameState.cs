/// <summary>
/// Four states valued 0 to 3 in their declared order.
/// </summary>
public enum GameState
{
	Menu,
	Game,
	Started,
	Finished
}
