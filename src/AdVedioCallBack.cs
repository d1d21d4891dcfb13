/*
 * Receives ad results as strings of the form "status" or "status_id" and runs the callbacks that
 * AdTool registered through SetCallback; status 0 is fail, 1 is success and 2 is close. Results
 * for ids below 10 (banners) and 30–39 (native) are dropped. When a full-screen ad (id 10–19)
 * closes, the FakeAdsManager cooldown restarts. Adunion4Unity adds this component to an object
 * whose name it passes to the Java side as the handle name.
 */
using System;
using UnityEngine;

public class AdVedioCallBack : MonoBehaviour
{
    private Action successCallback;
    private Action failCallBack;
    private Action closeCallBack;
    /// <summary>
    /// Set in Awake, so Instance is null until the component exists, and a later copy replaces it.
    /// </summary>
    private static AdVedioCallBack mInstance;
    /// <summary>
    /// AdTool writes this before each SDK request: 0 for video, 1 for full screen, 2 for banner.
    /// </summary>
    public int videoType;
    public static AdVedioCallBack Instance
    {
        get { return mInstance; }
    }

    void Awake()
    {
        Debug.Log("+++AdVedioCallBack Awake: ");
        mInstance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void handleResult(string result)
    {
        Debug.Log("+++AdCallBack handleResult: " + result);
        if (!string.IsNullOrEmpty(result))
        {
            string[] parts = result.Split('_');
            // int.Parse throws on a non-numeric part, such as "ok_5". With no id part, Id stays
            // -1, the band filter is skipped and the result is still handled.
            int status = int.Parse(parts[0]);
            int Id = -1;
            if (parts.Length > 1)
            {
                Id = int.Parse(parts[1]);
                // "2_31" (native win) returns here, while "2_12" passes.
                if (Id < 10 || (Id < 40 && Id >= 30))
                {
                    return;
                }
            }

            //广告失败
            if (status == 0)
            {
                Debug.Log("+++AdCallBack Fail：");
                if (failCallBack != null)
                {
                    // When a fail callback runs, the close callback is dropped too, so that
                    // request gets no close afterwards. Both slots are nulled after the call
                    // returns, so anything the callback itself puts into them through SetCallback
                    // is wiped.
                    failCallBack();
                    failCallBack = null;
                    closeCallBack = null;
                }
            }
            //广告成功
            else if (status == 1)
            {
                Debug.Log("+++AdCallBack Success:");
                if (successCallback != null)
                {
                    successCallback();
                    successCallback = null;
                }
            }
            //广告关闭
            else if (status == 2)
            {
                Debug.Log("+++AdCallBack Close:");
                if (closeCallBack != null)
                {
                    closeCallBack();
                    closeCallBack = null;
                    failCallBack = null;
                }
                // For "2_10", close runs and then lastShowTime is set to the current totalTime,
                // which restarts the full-screen cooldown.
                if(Id>=10 && Id < 20)
                {
                    FakeAdsManager.ins.SetLastShowTime();
                }
            }
        }
    }
    /// <summary>
    /// Uses the same parsing and callback rules as handleResult, and also restores music on iPhone
    /// after AdTool.ShowAdAndVideo muted it.
    /// </summary>
    public void newHandleResult(string result)
    {
        Debug.Log("+++AdCallBack newHandleResult: " + result);
        if (!string.IsNullOrEmpty(result))
        {
            string[] parts = result.Split('_');
            int status = int.Parse(parts[0]);
            int Id = -1;
            if (parts.Length > 1)
            {
                Id = int.Parse(parts[1]);
                if (Id < 10 || (Id < 40 && Id >= 30))
                {
                    return;
                }
            }

            //广告失败
            if (status == 0)
            {
                Debug.Log("+++AdCallBack Fail：");
                if (failCallBack != null)
                {
                    failCallBack();
                    failCallBack = null;
                    closeCallBack = null;
                }
                if (Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    // Music is restored on fail for every video id (20–29 and 40).
                    if (Id >= 20)
                    {
                        FakeAdsTool.ins.SetMusicMute(false);
                    }
                }
            }
            //广告成功
            else if (status == 1)
            {
                Debug.Log("+++AdCallBack Success:");
                if (successCallback != null)
                {
                    successCallback();
                    successCallback = null;
                }
                // Success unmutes for any id, including -1; the close branch does not unmute.
                if (Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    FakeAdsTool.ins.SetMusicMute(false);
                }
            }
            //广告关闭
            else if (status == 2)
            {
                Debug.Log("+++AdCallBack Close:");
                if (closeCallBack != null)
                {
                    closeCallBack();
                    closeCallBack = null;
                    failCallBack = null;
                }
                if (Id >= 10 && Id < 20)
                {
                    FakeAdsManager.ins.SetLastShowTime();
                }
            }
        }
    }

    /// <summary>
    /// Passing null clears a slot.
    /// </summary>
    public void SetCallback(Action successAction, Action failAction, Action closeAction)
    {
        successCallback = successAction;
        failCallBack = failAction;
        closeCallBack = closeAction;
    }
}
