/*
 * Holds control settings as static fields shared by the whole program; IsDefaultState is true only
 * with brakes detached, controls not inverted, Analog steering and Manual throttle.
 */
using UnityEngine;

public class ControllerStates
{
    public static bool detachBrakes = true;
    public static ThrottleType throttleType = ThrottleType.Manual;
    public static SteeringType steeringType;
    public static GearType gearType;
    public static float sensitivity= 0.5f;
    public static bool invertControls = false;
    public static float calibrationOffset = 0f;
    public static bool IsDefaultState()
    {
        return detachBrakes && !invertControls && steeringType == SteeringType.Analog && throttleType == ThrottleType.Manual;
    }

}
