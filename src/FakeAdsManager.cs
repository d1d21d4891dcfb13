/*
 * Tracks cumulative play time in PlayerPrefs and splits it into Front, Middle and After stages by
 * minute thresholds in gameTimeData. From that it answers whether banners and full-screen ads may
 * show. The full-screen cooldown runs from lastShowTime, which AdVedioCallBack sets through
 * SetLastShowTime when a full-screen ad closes. It also keeps an averaged frame rate and reports
 * to StatisticsInfos with the current gamePage when that rate is 20 or below.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class FakeAdsManager : MonoBehaviour
{
    public static FakeAdsManager ins;
    public GameObject adsPrefab;

    public bool useFakeAds;

    public GameTimeState gameTimeState;
    public GameTimeData gameTimeData;

    /// <summary>
    /// Seconds of play, read and written through PlayerPrefs on every access. With no saved value
    /// and showTime not at its zero value, it starts at middleToAfter minutes, which is 900 s by
    /// default, so a new player begins in the After stage.
    /// </summary>
    public float totalTime
    {
        get
        {
            if (showTime == 0)
            {
                return PlayerPrefs.GetFloat("playerTotalTime", 0);
            }
            else
            {
                return PlayerPrefs.GetFloat("playerTotalTime", (float)gameTimeData.middleToAfter * 60);
            }
        }
        set
        {
            PlayerPrefs.SetFloat("playerTotalTime", value);
        }
    }
    [Header("总时长达到多少展示主界面和游戏内banner")]
    public float timeCanShowBanner = 5;
    private float lastTime;
    private float addTime;
    public AdShowTime showTime;

    public float lastShowTime;
    public float cdTime;
    public float TotalTimeShoW;
    [Header("离线奖励时原生广告位置")]
    public NativeAdPosition leavePos;//离线奖励时原生广告位置
    [Header("游戏胜利原生广告位置")]
    public NativeAdPosition winPos;//游戏胜利原生广告位置
    [Header("游戏胜利原生广告位置")]
    public NativeAdPosition failPos;

    [Header("游戏帧率")]
    public float FPS;
    public static GamePageID lastPage;

    /// <summary>
    /// Keeps one level of history: SetGamePage(A), then SetGamePage(B), then RecoverPage returns to
    /// A, and a second RecoverPage stays on A.
    /// </summary>
    public static void SetGamePage(GamePageID page)
    {
        lastPage = gamePage;
        gamePage = page;
    }
    public static void RecoverPage()
    {
        gamePage = lastPage;
    }

    public static GamePageID gamePage = GamePageID.enterGameLoading;
    /// <summary>
    /// The persistent instance spawns adsPrefab. A second copy of this object destroys itself.
    /// </summary>
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        if (ins == null)
        {
            ins = this;
        }
        else
        {
            Destroy(gameObject);
            return;
        }
        if (adsPrefab != null)
        {
            Instantiate(adsPrefab);
        }
    }
    void Start()
    {
        StartCoroutine(UpdateFPS());
    }

    System.Collections.IEnumerator UpdateFPS()
    {
        while (true)
        {
            // accum adds timeScale/deltaTime for each frame, so the average is scaled: 60 fps at
            // timeScale 0.5 reads as 30. The first pass runs at Start, before any Update, and
            // divides 0 by 0; the resulting NaN fails the <= 20 test, so nothing is reported.
            FPS = accum / frames;
            if (FPS <= 20)
            {
                StatisticsInfos.SendFPSTooLow((int)gamePage);
            }
            accum = 0;
            frames = 0;
            // WaitForSeconds uses scaled time, so sampling stops while timeScale is 0.
            yield return new WaitForSeconds(0.3f);
        }
    }

    float accum;
    int frames;
    void Update()
    {
        accum += Time.timeScale / Time.deltaTime;
        ++frames;

        // lastTime starts at 0, so the first frame adds the whole time since launch to totalTime.
        addTime = Time.realtimeSinceStartup - lastTime;
        lastTime = Time.realtimeSinceStartup;
        totalTime += addTime;
        TotalTimeShoW = totalTime;

        // With default GameTimeData, play time under 180 s is Front, under 900 s is Middle, and
        // anything longer is After.
        if (totalTime < gameTimeData.frontToMiddle * 60)
        {
            gameTimeState = GameTimeState.Front;
        }
        else if (totalTime < gameTimeData.middleToAfter * 60)
        {
            gameTimeState = GameTimeState.Middle;
        }
        else
        {
            gameTimeState = GameTimeState.After;
        }

        switch (gameTimeState)
        {
            //前期总时间不满3分钟
            case GameTimeState.Front:
                cdTime = 60;
                break;
            //中期总时间不满15分钟
            case GameTimeState.Middle:
                // The remaining cooldown uses fixed values of 120 s and 60 s, which equal middleCd
                // and afterCd only at their defaults. For example, totalTime 500 with lastShowTime
                // 450 gives 70.
                if (120 - (totalTime - lastShowTime) > 0)
                {
                    cdTime = 120 - (totalTime - lastShowTime);
                }
                else
                {
                    cdTime = 0;
                }
                break;
            //后期总时间满15分钟
            case GameTimeState.After:
                if (60 - (totalTime - lastShowTime) > 0)
                {
                    cdTime = 60 - (totalTime - lastShowTime);
                }
                else
                {
                    cdTime = 0;
                }
                break;
        }


    }

    public void SetLastShowTime()
    {
        Debug.Log("Reset Ad Cd Time");
        // lastShowTime is not saved, so after a restart the elapsed time is measured from 0 until
        // the next full-screen close.
        lastShowTime = totalTime;
    }

    public bool GetCanShowBanner()
    {
        if (PlayerStats.hasPermanentRemoveAds)
        {
            return false;
        }
        bool _canShwoBanner = false;
        // The comparison is strict: with the default 5 minutes, banners unlock once play time
        // exceeds 300 s.
        if (totalTime > timeCanShowBanner * 60)
        {
            _canShwoBanner = true;
        }

        return _canShwoBanner;
    }


    public bool GetCanShowFullScreen()
    {
        if (PlayerStats.hasPermanentRemoveAds)
        {
            return false;
        }
        bool _canShwoFullScreen = false;

        switch (gameTimeState)
        {
            //前期总时间不满3分钟
            case GameTimeState.Front:
                //不展示
                _canShwoFullScreen = false;
                break;
            //中期总时间不满15分钟
            case GameTimeState.Middle:
                float midCD = totalTime - lastShowTime;
                // Uses the stage computed in the last Update. With middleCd 2, totalTime 600 and
                // lastShowTime 500, 100 s have passed, which is under 120, so the result is false.
                if (midCD > gameTimeData.middleCd * 60)
                {
                    _canShwoFullScreen = true;
                }
                else
                {
                    _canShwoFullScreen = false;
                }
                break;
            //后期总时间满15分钟
            case GameTimeState.After:
                float afterCD = totalTime - lastShowTime;
                if (afterCD > gameTimeData.afterCd * 60)
                {
                    _canShwoFullScreen = true;
                }
                else
                {
                    _canShwoFullScreen = false;
                }
                break;
        }
        return _canShwoFullScreen;
    }
}

[Serializable]
public class GameTimeData
{
    [Header("前中后期时间段以及展示时间cd")]
    public float frontToMiddle = 3;
    public float middleToAfter = 15;
    public float middleCd = 2;
    public float afterCd = 1;
}

[Serializable]
public class NativeAdPosition
{
    public int x = 50;
    public int y = 50;
    public int width = 50;
    public int height = 50;
}
