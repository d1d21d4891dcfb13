using UnityEngine;

/// <summary>
/// The glow post effect; FinalBlit draws the texture it renders into.
/// </summary>
public class GlowEffect : MonoBehaviour
{
	public RenderTexture postEffectsRenderTexture;
}
