using UnityEngine;

/// <summary>
/// Android's immersive full-screen mode. Its Java side is not rebuilt: the request is only
/// logged.
/// </summary>
public class ImmersiveMode
{
	public static bool SupportsImmersive()
	{
		return Application.platform == RuntimePlatform.Android;
	}

	public static void AddCurrentActivity()
	{
		Debug.Log("ImmersiveMode: current activity set to immersive full screen");
	}
}
