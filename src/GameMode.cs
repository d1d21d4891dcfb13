/// <summary>
/// Career is 0 and Relax is 1; SaveManager stores it as an int.
/// </summary>
public enum GameMode
{
	Career,
	Relax
}
