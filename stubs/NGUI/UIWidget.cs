// Stand-in for NGUI's UIWidget (no drawing): keeps its size and colour.
using UnityEngine;

public class UIWidget : UIRect
{
	public int width = 100;
	public int height = 100;
	public Color color = Color.white;
}
