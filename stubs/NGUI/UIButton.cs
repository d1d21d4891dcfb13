// Stand-in for NGUI's UIButton: runs onClick when it receives the OnClick message.
using System.Collections.Generic;

public class UIButton : UIButtonColor
{
	public List<EventDelegate> onClick = new List<EventDelegate>();

	public bool isEnabled = true;

	void OnClick()
	{
		if (isEnabled && enabled)
		{
			EventDelegate.Execute(onClick);
		}
	}
}
