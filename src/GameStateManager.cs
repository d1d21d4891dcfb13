public class GameStateManager
{
	public static GameState gameState = GameState.Menu;
	public static GameMode gameMode = GameMode.Career;
	public static Location location = Location.Highway;
	public static DifficultyMode difficultyMode = DifficultyMode.OneWay;
	public static TimeOfDay timeOfDay = TimeOfDay.Noon;
	public static MotorState motorState = MotorState.Going;

	public static bool isInCrossroad = false;
	public static bool isRaining = false;
	public static bool isSnowing = false;

	/// <summary>
	/// Brake input, 0 to 1.
	/// </summary>
	public static float braking = 0f;

	public static float msToKmhFactor = 3.6f;
	public static float oneOverMsToKmhFactor = 1f / 3.6f;

	/// <summary>
	/// In km/h: passing a car counts as an overtake only above this speed.
	/// </summary>
	public static float minOvertakeSpeed = 100f;

	public static int selectedMotorIndex = 0;
}
