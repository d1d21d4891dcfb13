/*
 * Jitters world position around the Start position by a random point within radius intensity;
 * Shake sets 0.08, which drains at 0.18 per second. After it goes negative, the last offset
 * remains.
 */
using UnityEngine;

public class PanelShaker : MonoBehaviour
{
	private float shakeIntensity;

	private float shakeDecay = 0.18f;

	private Transform trans;

	private Vector3 originPosition;

	private void Start()
	{
		trans = base.transform;
		originPosition = trans.position;
	}

	private void Update()
	{
		if (shakeIntensity >= 0f)
		{
			shakeIntensity -= shakeDecay * Time.deltaTime;
			trans.position = originPosition + Random.insideUnitSphere * shakeIntensity;
		}
	}

	public void Shake()
	{
		shakeIntensity = 0.08f;
	}
}
