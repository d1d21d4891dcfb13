/// <summary>
/// Input sources; None is zero, then Touch, Mouse1 and Mouse2.
/// </summary>
public enum _InputType
{
	None,
	Touch,
	Mouse1,
	Mouse2
}
