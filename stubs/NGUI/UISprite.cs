// Stand-in for NGUI's UISprite (no atlas): keeps its sprite name.
public class UISprite : UIBasicSprite
{
	public string spriteName;
}
