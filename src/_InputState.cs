/// <summary>
/// Input phases valued 0 to 2, in order Down, On, Up.
/// </summary>
public enum _InputState
{
	Down,
	On,
	Up
}
