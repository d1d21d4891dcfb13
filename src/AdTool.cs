/*
 * Routes ad requests for each placement to the platform's native bridge, keyed by AdShowType
 * values. iPhone and macOS editor builds register callbacks on AdVedioCallBack.Instance, set its
 * videoType, then pass the placement number and current level id to SwiftSDK. Android builds log
 * and, for full-screen and video requests, call a callback at once; other platforms skip the show
 * step. Debug mode (LogoManager.isDebug) keeps every call away from the SDK.
 * AdVedioCallBack.Instance must already exist, since the iPhone and editor paths dereference it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public sealed class AdTool
{
    /// <summary>
    /// Placement ids fall into numeric bands that AdVedioCallBack relies on: banners 0–8, full
    /// screen 10–17, video 20–29 plus 40, native 30–32. An explicit value restarts the count, so
    /// FullScreenAd_PauseToMenu, which follows OverFail=11, is 12.
    /// </summary>
    public enum AdShowType
    {
        Ban_EnterLoading,
        Ban_Pause,
        Ban_Setting,
        Ban_GameLoading,
        Ban_TimeOut,
        Ban_Gift,
        Ban_Store,
        Ban_Menu,
        Ban_Gaming,
        VideoAd_RewardCoin = 20,
        VideoAd_Revive,
        VideoAd_RewardLevel,
        VideoAd_SkipLevel,
        VideoAd_OverRewardTimes,
        VideoAd_MenuFree1000,
        VideoAd_LevelRewardDouble,
        VideoAd_PopupMessageFreeCash,
        VideoAd_TrialMotor,
        VideoAd_OverGetGold,

        VideoAd_PopupMessageFreeGold = 40,
        FullScreenAd_OverWin = 10,
        FullScreenAd_OverFail = 11,
        FullScreenAd_PauseToMenu,
        FullScreenAd_EnterPause,
        FullScreenAd_PauseRestart,
        FullScreenAd_MenuPlay,
        FullScreenAd_ClickIcon,
        FullScreenAd_MotorCrash,

        NativeAd_Leave = 30,
        NativeAd_Win = 31,
        NativeAd_Fail = 32,
    }
    /// <summary>
    /// This is a coroutine and must be started with StartCoroutine. The wait uses unscaled real
    /// time, so a paused game (timeScale 0) still reaches the ad after delayTime seconds.
    /// </summary>
    public static System.Collections.IEnumerator ShowAdAndVideoDelay(AdShowType position, float delayTime,Action sucessCallback = null,Action failCallback = null, Action closeCallback = null)
    {
        yield return new WaitForSecondsRealtime(delayTime);

        // With permanent ad removal bought, nothing is shown. The same close-then-fail precedence
        // used in debug mode decides which single callback runs.
        if (!PlayerStats.hasPermanentRemoveAds)
        {
            Debug.Log("+++ ShowAdAndVideoDelay : " + position + " " + delayTime);
            if (LogoManager.isDebug)
            {
                if (closeCallback != null)
                    closeCallback();
                else if (failCallback != null)
                    failCallback();
            }
            else if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                // videoType 1 marks a full-screen request. Only fail and close are stored, and
                // SetCallback also clears any success callback still pending from an earlier
                // video.
                AdVedioCallBack.Instance.videoType = 1;
                AdVedioCallBack.Instance.SetCallback(null, failCallback, closeCallback);
                SwiftSDK.newShowAd((int)position, MissionManager.Instance.GetLevelID());
            }
            else if (Application.platform == RuntimePlatform.Android)
            {
                // On Android nothing is shown and only closeCallback runs, so a caller that passes
                // just failCallback gets no answer.
                Debug.LogError("全屏");
                if (closeCallback != null)
                    closeCallback();
            }
            else if (Application.platform == RuntimePlatform.OSXEditor)
            {
                AdVedioCallBack.Instance.videoType = 1;
                AdVedioCallBack.Instance.SetCallback(null, failCallback, closeCallback);
                SwiftSDK.newShowAd((int)position, MissionManager.Instance.GetLevelID());
            }
        }
        else if (closeCallback != null)
        {
            closeCallback();
        }
        else if (failCallback != null)
        {
            failCallback();
        }
    }
    /// <summary>
    /// Rewarded-video entry. Unlike ShowAdAndVideoDelay, it has no delay and does not consult
    /// PlayerStats.hasPermanentRemoveAds. In debug mode it reports success, or close when no
    /// success callback was given.
    /// </summary>
    public static void ShowAdAndVideo(AdShowType position, int level, Action sucessCallback = null, Action failCallback = null, Action closeCallback = null)
    {
        Debug.Log("+++ShowAdAndVideo: " + position);
        if (LogoManager.isDebug)
        {
            if (sucessCallback != null)
                sucessCallback();
            else if (closeCallback != null)
                closeCallback();
            return;
        }

        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // videoType 0 marks a video. Music is muted before the SDK call, and newHandleResult
            // unmutes it on success. The close slot is cleared, so a close result for this video
            // runs nothing.
            AdVedioCallBack.Instance.videoType = 0;
            FakeAdsTool.ins.SetMusicMute(true);
            AdVedioCallBack.Instance.SetCallback(sucessCallback, failCallback, null);
            SwiftSDK.newShowAd((int)position,MissionManager.Instance.GetLevelID());
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            // Android grants the reward immediately through sucessCallback without showing
            // anything.
            Debug.LogError("视频");
            if (sucessCallback != null)
                sucessCallback();
        }
        else if (Application.platform == RuntimePlatform.OSXEditor)
        {
            AdVedioCallBack.Instance.videoType = 0;
            AdVedioCallBack.Instance.SetCallback(sucessCallback, failCallback, null);
            SwiftSDK.newShowAd((int)position, MissionManager.Instance.GetLevelID());
        }
    }

    public static void ShowBanner(AdShowType position,int level=999,Action sucessCallback = null, Action failCallback = null, Action closeCallback = null)
    {
        if (LogoManager.isDebug)
        {
            return;
        }
        Debug.Log("+++      ShowAd        Banner      : " + position);

        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // videoType 2 marks a banner. No callbacks are registered, so any left by an earlier
            // video or full-screen request stay in AdVedioCallBack.
            AdVedioCallBack.Instance.videoType = 2;
            SwiftSDK.newShowAd((int)position,MissionManager.Instance.GetLevelID());
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            Debug.LogError("banner");
        }
        else if (Application.platform == RuntimePlatform.OSXEditor)
        {
            AdVedioCallBack.Instance.videoType = 2;
            SwiftSDK.newShowAd((int)position, MissionManager.Instance.GetLevelID());
        }
    }

    /// <summary>
    /// Debug mode skips the hide just as it skips the show. Android has no native banner to close
    /// here.
    /// </summary>
    public static void HideBanner()
    {
        if (LogoManager.isDebug)
        {
            return;
        }
        Debug.Log("+++   HideBanner ");
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            SwiftSDK.closeBannerAd();
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
        }else if (Application.platform == RuntimePlatform.OSXEditor)
        {
            SwiftSDK.closeBannerAd();
        }
    }

    /// <summary>
    /// The placement is sent as its decimal number string, so NativeAd_Win becomes "31"; the
    /// rectangle is passed through unchanged.
    /// </summary>
    public static void ShowNativeAd(AdShowType position, int x, int y, int width, int height)
    {
        if (LogoManager.isDebug)
        {
            return;
        }
        Debug.Log("+++   ShowNativeAd: " + position + "    " + x + "    " + y + "    " + width + "    " + height);
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            SwiftSDK.showNativeAd(((int)position).ToString(), x, y, width, height);
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
        }
        else if (Application.platform == RuntimePlatform.OSXEditor)
        {
            SwiftSDK.showNativeAd(((int)position).ToString(), x, y, width, height);
        }
    }

    public static void CloseNativeAd()
    {
        if (LogoManager.isDebug)
        {
            return;
        }
        Debug.Log("+++  CloseNativeAd ");
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            SwiftSDK.closeNativeAd();
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
        }else if (Application.platform == RuntimePlatform.OSXEditor)
        {
            SwiftSDK.closeNativeAd();
        }
    }

    /// <summary>
    /// Outside debug mode this queries SwiftSDK on every platform, including Android, which the
    /// other methods skip. In debug mode it reports no native ad.
    /// </summary>
    public static bool HasNativeAd()
    {
        if (!LogoManager.isDebug)
        {
            bool nativeAdReady = SwiftSDK.isNativeAdReady();
            Debug.Log("+++ HasNativeAd :"+ nativeAdReady);
            return nativeAdReady;
        }
        return false;
    }
}
