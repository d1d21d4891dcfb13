/*
 * Each T gets a static Instance, found by a scene search and cached until destroyed.
 */
using UnityEngine;

public class SingleMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T instance;

	public static T Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType<T>();
			}
			return instance;
		}
	}
}
