// Stand-in for NGUI's UITexture (no drawing): keeps its texture.
using UnityEngine;

public class UITexture : UIBasicSprite
{
	public Texture mainTexture { get; set; }
}
