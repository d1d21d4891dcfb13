/*
 * Sets a shared crossroad flag while colliders pass through this trigger.
 */
using UnityEngine;

public class CrossroadDetector : MonoBehaviour
{
	void OnTriggerEnter(Collider other)
    {
		GameStateManager.isInCrossroad = true;
    }

	void OnTriggerExit(Collider other)
	{
		GameStateManager.isInCrossroad = false;
	}
}
