// Stand-in for NGUI's UIProgressBar (no drawing): keeps its value.
public class UIProgressBar : UIWidgetContainer
{
	public float value;
}
