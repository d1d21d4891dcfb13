/*
 * Gates interstitials from TPAdmobManager. Nothing is requested or shown on critically low devices
 * or after permanent ad removal. ShowPopupAd picks a rule by ad type and resets the game counter
 * only when an ad is actually shown.
 */
using UnityEngine;

public class PopupAddManager
{
	/// <summary>
	/// In-game ads need strictly more games than this, so at least 3.
	/// </summary>
	private static int numGamesToBePlayedToShowAd = 2;

	public static void Init()
	{
		if (!Globals.isCriticallyLowDevice && !PlayerStats.hasPermanentRemoveAds)
		{
		}
	}

	public static void CacheAdmobInterstitial()
	{
		if (!Globals.isCriticallyLowDevice && !PlayerStats.hasPermanentRemoveAds && !TPAdmobManager.HasCachedInsterstitial())
		{
			TPAdmobManager.RequestInterstitial();
		}
	}

	public static void ShowPopupAd(PopupAddType adType)
	{
		if (!Globals.isCriticallyLowDevice && !PlayerStats.hasPermanentRemoveAds && Globals.gamesPlayed != 0)
		{
			bool canShowAd = false;
			// A menu ad needs at least one game and a timer above 240. The timer resets once
			// either rule passes, even when no interstitial is cached.
			if ((adType == PopupAddType.EndlessAd && PlayerStats.gamesPlayedAfterLastAd > 0 && Globals.timeElapsedSinceLastMenuAd > 240f) || (adType == PopupAddType.InGameAd && PlayerStats.gamesPlayedAfterLastAd > numGamesToBePlayedToShowAd))
			{
				canShowAd = true;
				Globals.timeElapsedSinceLastMenuAd = 0f;
			}
			if (canShowAd && TPAdmobManager.HasCachedInsterstitial())
			{
				TPAdmobManager.ShowInterstitial();
				PlayerStats.gamesPlayedAfterLastAd = 0;
			}
		}
	}
}
