/*
 * Before its camera renders, copies the assigned glow effect's post-effects texture straight to
 * the screen.
 */
using UnityEngine;

public class DemoFinalBlit : MonoBehaviour
{
    public DemoGlowEffect glowEffect;
    // Start is called before the first frame update
    public void Start()
    {
        
    }
    public void OnPreRender()
    {
        
        Graphics.Blit(glowEffect.postEffectsRenderTexture, null);
     
    }
}
