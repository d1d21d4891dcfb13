using UnityEngine;

/// <summary>
/// The AdMob interstitial service is not rebuilt: a request caches one interstitial, and showing it
/// logs and uses it up.
/// </summary>
public class TPAdmobManager
{
	private static bool hasCachedInterstitial = false;

	public static void RequestInterstitial()
	{
		hasCachedInterstitial = true;
		Debug.Log("TPAdmobManager: interstitial requested and cached");
	}

	public static bool HasCachedInsterstitial()
	{
		return hasCachedInterstitial;
	}

	public static void ShowInterstitial()
	{
		if (hasCachedInterstitial)
		{
			hasCachedInterstitial = false;
			Debug.Log("TPAdmobManager: interstitial shown");
		}
	}
}
