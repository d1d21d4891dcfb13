/*
 * Computes a periodic shake offset and rotation each LateUpdate and keeps skyCamera's rotation and
 * field of view matched to the main camera. Amounts and speed ease toward targets set by
 * ShakeWithSpeed, while CrashWithSpeed and FallShake set the current values directly for a jolt
 * that then decays. A phase timer advances with the current speed and, after each 2π cycle, picks
 * new random axis signs. The finished state zeroes the targets, and the menu state freezes the
 * shake.
 */
using UnityEngine;

public class CameraShaker : MonoBehaviour
{
    public Camera skyCamera;
    private Transform skyCamTrans;

    private float targetShakeAmount = 0.1f;
    private float targetRotationAmount = 0.1f;
    private float targetSpeed = 10f;

    private float curShakeAmount = 0;
    private float curRotationAmount = 0;
    private float curSpeed = 0;

    private float damping = 8f;

    private Vector3 shakePosition = Vector3.zero;
    private Quaternion shakeRotation = Quaternion.identity;

    private Camera cam;
    private Transform camTrans;

    /// <summary>
    /// Axis signs of plus or minus one; they start at zero, so the offsets stay zero until the
    /// timer first wraps.
    /// </summary>
    private float mod1, mod2, mod3;
    private float timer = 0;
    private Vector3 seed;

    private void Start()
    {
        cam = Camera.main;
        camTrans = cam.transform;
        skyCamTrans = skyCamera.transform;
    }

    private void LateUpdate()
    {
        skyCamTrans.rotation = camTrans.rotation;
        skyCamera.fieldOfView = cam.fieldOfView;

        if (GameStateManager.gameState == GameState.Finished)
        {
            targetShakeAmount = 0f;
            targetRotationAmount = 0f;
        }

        if (GameStateManager.gameState == GameState.Menu)
            return;

        // The factor is deltaTime times 8, about 0.13 at 60 fps.
        curShakeAmount = Mathf.Lerp(curShakeAmount, targetShakeAmount, Time.deltaTime * damping);
        curRotationAmount = Mathf.Lerp(curRotationAmount, targetRotationAmount, Time.deltaTime * damping);
        curSpeed = Mathf.Lerp(curSpeed, targetSpeed, Time.deltaTime * damping);

        // timer is a phase in radians: at curSpeed 120 it completes a cycle about every 0.05 s.
        timer += Time.deltaTime * curSpeed;

        shakePosition = new Vector3(
            mod1 * Mathf.Sin(timer) * curShakeAmount,
            mod2 * Mathf.Cos(timer) * curShakeAmount,
            mod3 * Mathf.Sin(timer) * curShakeAmount);
        shakeRotation = Quaternion.Euler(
            mod1 * Mathf.Cos(timer) * curRotationAmount,
            mod2 * Mathf.Sin(timer) * curRotationAmount,
            mod3 * Mathf.Cos(timer) * curRotationAmount);

        NormalizeQuaternion(ref shakeRotation);

        // A component above 0.5 gives +1 and anything else gives -1, so each axis is more often
        // negative.
        if (timer > 2 * Mathf.PI)
        {
            timer = 0;
            seed = Random.insideUnitSphere;
            mod1 = (seed.x > 0.5f) ? 1 : -1;
            mod2 = (seed.y > 0.5f) ? 1 : -1;
            mod3 = (seed.z > 0.5f) ? 1 : -1;
        }
    }

    public void ShakeWithSpeed(float speed)
    {
        // Sets targets only, which are reached gradually: speed 100 gives a shake of 0.0005 and a
        // phase speed of 120.
        targetShakeAmount = speed * 0.000005f;
        targetRotationAmount = 0.02f;
        targetSpeed = speed + 20;
    }

    public void CrashWithSpeed(float speed)
    {
        // Sets the current values so the jolt is immediate before it eases back: speed 100 gives
        // 0.05 and 120.
        curShakeAmount = speed * 0.0005f;
        curRotationAmount = 0.2f;
        curSpeed = speed + 20;
    }

    public void FallShake(float fallStrength)
    {
        // fallStrength 1000 gives a shake of 0.5 but a phase speed of only 1, a slow sway until
        // curSpeed eases back.
        curShakeAmount = fallStrength * 0.0005f;
        curRotationAmount = 0.1f;
        curSpeed = fallStrength * 0.001f;
    }

    private static float GetPixelWidth(Transform cachedTransform, Camera cachedCamera)
    {
        Vector3 position = cachedTransform.position;
        Vector3 screenPoint = cachedCamera.WorldToScreenPoint(position - cachedTransform.forward * 0.01f);
        screenPoint = ((screenPoint.x > 0f) ? (screenPoint - Vector3.right) : (screenPoint + Vector3.right));
        screenPoint = ((screenPoint.y > 0f) ? (screenPoint - Vector3.up) : (screenPoint + Vector3.up));
        screenPoint = cachedCamera.ScreenToWorldPoint(screenPoint);
        return 1f / Vector3.Distance(cachedTransform.InverseTransformPoint(position), cachedTransform.InverseTransformPoint(screenPoint));
    }

    private static Quaternion QuaternionFromMatrix(Matrix4x4 m)
    {
        return Quaternion.LookRotation(m.GetColumn(2), m.GetColumn(1));
    }

    private static void NormalizeQuaternion(ref Quaternion q)
    {
        float sum = 0f;
        for (int i = 0; i < 4; i++)
        {
            sum += (q[i] * q[i]);
        }
        float magnitudeInv = 1 / Mathf.Sqrt(sum);
        for (int i = 0; i < 4; i++)
        {
            q[i] *= magnitudeInv;
        }
    }
}
