/*
 * Holds inspector-filled tables of placeholder ad content for each placement, along with data
 * classes for video, full-screen and banner entries. A lookup scans a table for the first entry
 * whose adsPoint matches and returns null when none does.
 */
using UnityEngine;
using System;

public class FakeAdsData : MonoBehaviour
{
    public static FakeAdsData ins;
    public FakeVideoData[] videoList;
    public FakeFullScreenData[] fullScreenList;
    public FakeBannerData[] bannerList;

    void Awake()
    {
        // Every copy survives scene loads, but only the first becomes ins; later copies are kept,
        // not destroyed.
        DontDestroyOnLoad(gameObject);
        if (ins == null)
        {
            ins = this;
        }
    }

    public FakeVideoData GetVideoData(AdTool.AdShowType ID)
    {
        FakeVideoData data = null;
        // Reads the lists on ins rather than this instance, so any copy answers from the first
        // instance's tables. Duplicate adsPoint entries resolve to the earliest one.
        for (int i = 0; i < ins.videoList.Length; i++)
        {
            if(ID== ins.videoList[i].adsPoint)
            {
                data = ins.videoList[i];
                break;
            }
        }
        return data;
    }
    public FakeBannerData GetBannerData(AdTool.AdShowType ID)
    {
        FakeBannerData data = null;
        for (int i = 0; i < ins.bannerList.Length; i++)
        {
            if (ID == ins.bannerList[i].adsPoint)
            {
                data = ins.bannerList[i];
                break;
            }
        }
        return data;
    }
    public FakeFullScreenData GetFullScreenData(AdTool.AdShowType ID)
    {
        FakeFullScreenData data = null;
        for (int i = 0; i < ins.fullScreenList.Length; i++)
        {
            if (ID == ins.fullScreenList[i].adsPoint)
            {
                data = ins.fullScreenList[i];
                break;
            }
        }
        return data;
    }
}

[Serializable]
public class FakeVideoData
{
    public AdTool.AdShowType adsPoint;
    public FakeAdsPlatform adsPlatform;
    public string pictureName;
    public string videoName;
    public float videoTime;
    public VideoParam videoParam;
    public LayoutType videoLayoutType;
}


[Serializable]
public class FakeFullScreenData
{
    public AdTool.AdShowType adsPoint;
    public FakeAdsPlatform adsPlatform;
    public string pictureName;
    public bool isVideo;
    public FakeVideoData videoData;
}

[Serializable]
public class FakeBannerData
{
    public AdTool.AdShowType adsPoint;
    public FakeAdsPlatform adsPlatform;
    public string bannerName;
    public bool canClose;
    /// <summary>
    /// Used as an index into BannerLayoutManager.layouts, which casts it to int.
    /// </summary>
    public BannerPos pos;
}
[Serializable]
public class VideoParam
{
    /// <summary>
    /// The skip panel defaults to on; every other element defaults to off with a show time of 0.
    /// </summary>
    public bool hasSkipPanel = true;
    public bool hasTimeSlider;
    public float timeSliderShowTime;
    public bool hasTimeCount;
    public float TimeCountShowTime;
    public bool hasSkipBtn;
    public float skipBtnShowTime;
    public bool hasMuteBtn;
    public float muteBtnShowTime;
    public bool hasDownLoad;
    public float downloadShowTime;
}
