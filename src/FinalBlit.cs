/*
 * Before its camera renders, blits the GlowEffect's post-effects render texture to the screen.
 */
using UnityEngine;

public class FinalBlit : MonoBehaviour
{
    public GlowEffect glowEffect;
    // Start is called before the first frame update
    public void Start()
    {
        
    }
    public void OnPreRender()
    {
        
        Graphics.Blit(glowEffect.postEffectsRenderTexture, null);
     
    }
}
