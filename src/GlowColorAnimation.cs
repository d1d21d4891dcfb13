/*
 * Every frame writes a color oscillating between colorA and colorB into the glow material's
 * multiplier.
 */
using UnityEngine;

public class GlowColorAnimation : MonoBehaviour 
{
	public Color colorA;
	public Color colorB;
	public float speed;
	public Material glowMaterial;
	
	void Update () 
	{
		Color col = Color.Lerp (colorA, colorB, Mathf.PingPong (Time.time * speed, 1f));
		glowMaterial.SetColor ("_GlowColorMult", col);
	}	
}
