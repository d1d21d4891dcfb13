/// <summary>
/// Two-valued orientation for the sun: Left (0) or Right (1).
/// </summary>
public enum SunOrientation
{
	Left,
	Right
}
