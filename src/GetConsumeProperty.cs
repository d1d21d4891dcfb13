/// <summary>
/// Two upgrade kinds: UPGRADE_MOTOR is 0 and UPGRADE_MOTORING is 1.
/// </summary>
public enum GetConsumeProperty
{
	UPGRADE_MOTOR,
	UPGRADE_MOTORING
}
