using UnityEngine;

/// <summary>
/// One frame's pointer input: where, from which touch or mouse button, and its phase.
/// </summary>
public struct InputEvent
{
	public Vector2 pos;
	public _InputType inputType;
	public _InputState inputState;

	public InputEvent(Vector2 p, _InputType type, _InputState state)
	{
		pos = p;
		inputType = type;
		inputState = state;
	}
}
