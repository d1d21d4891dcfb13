/*
 * Deactivates its game object once it has been enabled for showTime seconds; without showStart it
 * hides itself at Awake.
 */
using UnityEngine;

public class DelaySetFalse : MonoBehaviour
{
    public float showTime = 2f;
    public bool showStart;


    private float time;

    void Awake()
    {
        if (!showStart)
        {
            Close();
        }
    }
    void OnEnable()
    {
        // Reset on each enable, so every showing lasts the full showTime.
        time = 0;
    }

    // Update is called once per frame
    void Update()
    {
        time += Time.deltaTime;
        if (time > showTime)
        {
            Close();
        }
    }

    void Close()
    {
        gameObject.SetActive(false);
    }
}
