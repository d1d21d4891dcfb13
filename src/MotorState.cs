/// <summary>
/// Going is the only member, so it is also the default value.
/// </summary>
public enum MotorState
{
	Going
}
