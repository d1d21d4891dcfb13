/*
 * Rolls the object around z after Shake sets intensity to 25.08; each FixedUpdate drains it by
 * 40.18 per second and eases toward a random angle within ±intensity. Once intensity falls below
 * zero, the last rotation stays.
 */
using UnityEngine;

public class PanelRotator : MonoBehaviour
{
	private float shakeSmoothTimeCoeff = 20f;

	private float shakeIntensity;

	private float shakeDecay = 40.18f;

	private float oldShakeZ;

	private Transform trans;

	private void Start()
	{
		trans = base.transform;
	}

	private void FixedUpdate()
	{
		if (shakeIntensity >= 0f)
		{
			shakeIntensity -= shakeDecay * Time.deltaTime;
			// Lerp factor grows with frame time: at 0.02 s it is 0.4, so each step covers 40% of
			// the gap to the new random angle.
			float t = Time.deltaTime * shakeSmoothTimeCoeff;
			float z = Random.Range(-shakeIntensity, shakeIntensity);
			oldShakeZ = Mathf.Lerp(oldShakeZ, z, t);
			trans.localRotation = Quaternion.Euler(0f, 0f, oldShakeZ);
		}
	}

	public void Shake()
	{
		shakeIntensity = 25.08f;
	}
}
