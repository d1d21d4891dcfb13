using UnityEngine;

public class MainManager : MonoBehaviour
{
	/// <summary>
	/// Real seconds the last frame took, whatever Time.timeScale is.
	/// </summary>
	public static float SmartRealTime = 0f;

	private float lastRealTime;

	void Awake()
	{
		DontDestroyOnLoad(gameObject);
		lastRealTime = Time.realtimeSinceStartup;
	}

	void Update()
	{
		SmartRealTime = Time.realtimeSinceStartup - lastRealTime;
		lastRealTime = Time.realtimeSinceStartup;
	}
}
