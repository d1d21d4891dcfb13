using UnityEngine;

/// <summary>
/// The demo scene's glow post effect; DemoFinalBlit draws the texture it renders into.
/// </summary>
public class DemoGlowEffect : MonoBehaviour
{
	public RenderTexture postEffectsRenderTexture;
}
