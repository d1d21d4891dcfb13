/// <summary>
/// Serializable plain data that describes one mission by location, difficulty and time.
/// </summary>
[System.Serializable]
public class Mission
{
	public Location location;
	public DifficultyMode difficultyMode;
	public TimeOfDay timeOfDay;
}
