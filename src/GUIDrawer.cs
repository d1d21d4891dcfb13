/*
 * Covers the whole screen with texture drawn in front of other GUI, fading its tint from
 * startColor to endColor over duration seconds, and destroys its GameObject one second after the
 * fade ends.
 */
using UnityEngine;

public class GUIDrawer : MonoBehaviour
{
    public Texture	texture;
	
	public Color 	startColor = new Color(1,1,1,1);
	public Color 	endColor = new Color(1,1,1,0);
	public float 	duration = 3.0f;

	float 			t;
	Color 			currentColor;

	void 		 	Start() 
	{
		currentColor = startColor;
		Destroy(gameObject, duration + 1);
	}

	void OnGUI() 
	{
		GUI.depth 		= -1;
		GUI.color 		= currentColor;
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), texture);
	}
	
	void Update() 
	{
		t+= Time.deltaTime;
		currentColor = Color.Lerp(startColor, endColor, t/duration);
	}
}
