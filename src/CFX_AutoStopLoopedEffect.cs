/*
 * Stops a looping particle effect, children included, a set time after each enable, and disables a
 * CFX_Demo_Translate on the same object if there is one.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoStopLoopedEffect : MonoBehaviour
{
    public float effectDuration = 2.5f;

    private float d;

    void OnEnable()
    {
        d = effectDuration;
    }

    void Update()
    {
        // The d > 0 guard makes the stop fire once per enable; an effectDuration of zero or less
        // never stops it.
        if (d > 0)
        {
            d -= Time.deltaTime;
            if (d <= 0)
            {
                GetComponent<ParticleSystem>().Stop(true);
                CFX_Demo_Translate demo_script = gameObject.GetComponent<CFX_Demo_Translate>();
                if (demo_script != null)
                    demo_script.enabled = false;
            }
        }
    }
}
