/*
 * CubemapGenerator destroys its own game object on Start; CubemapNodeContainer is empty.
 */
using UnityEngine;

namespace Cubemapper
{
	public class CubemapGenerator : MonoBehaviour
	{
		void Start()
		{
			Destroy(gameObject);
		}
	}

	public class CubemapNodeContainer : MonoBehaviour
	{

	}
}
