/// <summary>
/// Tutorial kinds; over is the only member defined.
/// </summary>
public enum tutorialType
{
	over
}
