// Stand-in for NGUI's UIButtonColor (no tinting): keeps the button state.
public class UIButtonColor : UIWidgetContainer
{
	public enum State
	{
		Normal,
		Hover,
		Pressed,
		Disabled,
	}

	protected State mState = State.Normal;

	public void SetState(State state, bool instant)
	{
		mState = state;
	}
}
