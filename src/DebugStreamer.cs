/*
 * Draws motor readouts with immediate-mode GUI, starting half a screen down: max speed converted
 * to km/h, max RPM, RPM and gear.
 */
using UnityEngine;

public class DebugStreamer : MonoBehaviour
{
    private MotorMover motorMover;

    private void OnGUI()
    {
        // The motor is found by its tag on the first call, then cached.
        if (motorMover == null)
        {
            motorMover = GameObject.FindGameObjectWithTag("Motor").GetComponent<MotorMover>();
        }
        GUILayout.Space(Screen.height/2);
        GUILayout.TextField("Max Speed: " + (motorMover.GetMaxSpeed()* GameStateManager.msToKmhFactor).ToString(), 30);
        GUILayout.TextField("Max Rpm: " + motorMover.MaxEngineRPM.ToString(), 30);
        GUILayout.TextField("Rpm: " + motorMover.GetRpm().ToString(), 30);
        GUILayout.TextField("Gear: " + motorMover.GetGear().ToString(), 30);
    }
}
