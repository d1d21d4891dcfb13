/*
 * Measures how long its GameObject stays enabled in real time and reports it as page-stay
 * statistics while switching the ad page. OnEnable starts timing and sets the ad page; OnDisable
 * stops timing, passes the raw duration to an optional subTimer so it is subtracted there,
 * restores the page and sends the stay time. With ignoreFirstTimer set, the first enable and
 * disable cycle is not reported because timerCount is still 1.
 */
using UnityEngine;

public class Timer : MonoBehaviour
{
    public Timer subTimer;
    public bool ignoreFirstTimer = true;
    public PageIdEnum pageID;
    public float time;

    public bool timing;
    public float startTime;
    public float needSubTime;
    /// <summary>
    /// Counts StartTimer calls, so it reads 1 during the first enabled period.
    /// </summary>
    int timerCount = 0;

    int result = -1;

    void OnEnable()
    {
        StartTimer();
        if (ignoreFirstTimer)
        {
            if (timerCount > 1)
            {
                FakeAdsManager.SetGamePage((GamePageID)pageID);
            }

        }
        else
        {
            FakeAdsManager.SetGamePage((GamePageID)pageID);
        }

    }

    void OnDisable()
    {
        EndTimer();
        if (subTimer != null)
        {
            // GetTime plus needSubTime is the full enabled span; a child shown for 5s with 2s
            // taken out reports 3 + 2 = 5s to subTimer.
            subTimer.SetSubTime(GetTime() + needSubTime);
            if (ignoreFirstTimer)
            {
                if (timerCount > 1)
                {
                    FakeAdsManager.RecoverPage();
                }

            }
            else
            {
                FakeAdsManager.RecoverPage();
            }
        }
        if (pageID == PageIdEnum.win || pageID == PageIdEnum.fail)
        {
            // A result set through SetResult before disabling picks win for 1 and fail otherwise,
            // then resets to -1 so it applies once.
            if (result != -1)
            {
                if (result == 1)
                {
                    pageID = PageIdEnum.win;
                }
                else
                {
                    pageID = PageIdEnum.fail;
                }
                result = -1;
            }
        }

        if (ignoreFirstTimer)
        {
            if (timerCount > 1)
            {
                // Stays of 0.1s or less are not sent.
                if (GetTime() > 0.1f)
                    StatisticsInfos.SendPageStay("" + (int)pageID, GetTime());
            }
        }
        else
        {
            if (GetTime() > 0.1f)
                StatisticsInfos.SendPageStay("" + (int)pageID, GetTime());
        }
    }

    public void SetResult(int _result)
    {
        result = _result;
    }

    public void StartTimer()
    {
        startTime =Time.realtimeSinceStartup;
        // Clearing needSubTime here keeps subtractions from an earlier period out of the new
        // measurement.
        needSubTime = 0;
        ++timerCount;
        timing = true;
    }

    public void EndTimer()
    {
        time = Time.realtimeSinceStartup;
        timing = false;
    }

    public void SetSubTime(float _time)
    {
        needSubTime += _time;
    }

    public float GetTime()
    {
        // Meaningful only after EndTimer has set time for the current period.
        return this.time - startTime - needSubTime;
    }

}
