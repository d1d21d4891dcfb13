/*
 * Track pickup that spins its coin model each frame and destroys itself once the bike is more than
 * 20 units past it along z. Eat plays the pickup particles, placed further ahead the faster the
 * bike goes. It destroys only the coin model, so the particles keep playing until the root is
 * removed.
 */
using UnityEngine;

public class CashGoldMover : MonoBehaviour
{
	public GameObject root;
	public ParticleSystem[] particle;
	public GameObject cashObj;
	public GameObject particleObj;
	public bool isCash;

	public MotorMover motorMover;

	// Use this for initialization
	void Start()
	{
		if (motorMover == null)
		{
			motorMover = SingleMonoBehaviour<GameManager>.Instance.motorMover;
		}
		if (root == null)
		{
			root = gameObject;
		}
	}

	public float rotateSpeed = 50;
	void Update()
	{
		if (cashObj != null)
		{
			cashObj.transform.Rotate(Vector3.forward * Time.deltaTime * rotateSpeed);
		}

		if (motorMover.GetPosZ() - gameObject.transform.localPosition.z > 20)
		{
			Destroy(root);
		}
	}

	public void Eat()
	{
		// E.g. at curSpeed 40 the effect sits at z = 2 + 6 = 8 ahead.
		particleObj.transform.localPosition = new Vector3(0, 0, 2 + motorMover.curSpeed * 0.15f);
		for (int i = 0; i < particle.Length; i++)
		{
			particle[i].Play();
		}
		Destroy(cashObj);
	}
}
