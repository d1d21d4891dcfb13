/*
 * Runs the menu side of the reward level: its panel, the tutorial pages, a per-day challenge
 * counter and a countdown to midnight. Start hides the panels and, when the tutorial flag is 1,
 * advances it and opens the panel at the first tutorial page, then turns on the per-frame
 * countdown. Each Update takes a string from GetNextDayTime and writes it to the label, or resets
 * the button when the string is empty. StartRewardLevel spends one challenge and loads the game
 * scene asynchronously.
 */
using UnityEngine;
using System;
using UnityEngine.SceneManagement;

public class RewardLevelMenuManager : MonoBehaviour
{
    public GameObject btnRewardLevel;
    public GameObject btnVideoRewardLevel;
    public GameObject lockObj;
    public GameObject redDot;
    public UILabel lblRewardBonus;
    public UILabel lblNextDayCdTime;
    public UILabel lblChallengeCount;
    public GameObject panelRewardlevel;
    public GameObject panelCding;
    public GameObject[] panelRewardlevelTutorial;

    private string hours;        //小时
    private string minutes;      //分钟
    private string seconds;     //秒

    private string cdTime;
    private bool cding;
    private TimeSpan span;      //时间对象
    /// <summary>
    /// The key includes today's date, so each calendar day has its own counter, reading 2 on a day
    /// with no saved value.
    /// </summary>
    private int challengeCount
    {
        set { PlayerPrefs.SetInt("challenge" + System.DateTime.Now.Date, value); }
        get { return PlayerPrefs.GetInt("challenge" + System.DateTime.Now.Date, 2); }
    }



    void Start()
    {
        if (panelRewardlevel != null)
        {
            panelRewardlevel.SetActive(false);
            // panelCding is hidden only when panelRewardlevel is assigned and is expected to be
            // assigned alongside it.
            panelCding.SetActive(false);
        }

        if (panelRewardlevelTutorial != null && panelRewardlevelTutorial.Length > 0)
        {
            foreach (var item in panelRewardlevelTutorial)
            {
                item.SetActive(false);
            }
        }

        // Moving the flag to 2 before opening keeps the tutorial from opening again on the next
        // Start; the array must hold at least one page.
        if (RewardLevelData.ins.RewardlevelTutorial == 1)
        {
            RewardLevelData.ins.RewardlevelTutorial = 2;
            Btn_ShowRewardLevelPanel();
            panelRewardlevelTutorial[0].SetActive(true);
        }
        cding = true;

    }

    /// <summary>
    /// 更新带车奖励按钮
    /// </summary>
    public void UpdateRewardLevelBtn()
    {
        lockObj.SetActive(true);
        redDot.SetActive(false);
        lblNextDayCdTime.gameObject.SetActive(false);
    }
    void Update()
    {
        if (cding)
        {
            cdTime = GetNextDayTime();
            // Empty means today's counter is still 2, so the button is reset and the label keeps
            // its previous text.
            if (cdTime == string.Empty)
            {
                UpdateRewardLevelBtn();
                return;
            }
            lblNextDayCdTime.text = cdTime;
        }
    }
    public string GetNextDayTime()
    {
        if (challengeCount == 2)
        {
            return String.Empty;
        }
        // Time left until the next midnight; at 21:05:07 the span is 2:54:53.
        span = System.DateTime.Now.AddDays(1).Date - System.DateTime.Now;
        hours = span.Hours.ToString();
        minutes = span.Minutes.ToString();
        seconds = span.Seconds.ToString();
        // Each part is padded to two digits, so that span prints as "02:54:53".
        if (int.Parse(hours) < 10)
        {
            hours = "0" + hours;
        }
        if (int.Parse(minutes) < 10)
        {
            minutes = "0" + minutes;
        }
        if (int.Parse(seconds) < 10)
        {
            seconds = "0" + seconds;
        }
        return hours + ":" + minutes + ":" + seconds;
    }

    public void Btn_ShowRewardLevelPanel()
    {
        UpdateRewardLevelBtn();
        AudioManager.Instance.PlayButtonClick();
        panelRewardlevel.SetActive(true);
    }

    public void Btn_CloseRewardLevelPanel()
    {
        panelRewardlevel.SetActive(false);
    }

    public void Btn_PlayAudio()
    {
        AudioManager.Instance.PlayButtonClick();
    }

    public void Btn_RewardLevel()
    {
    }
    public void StartRewardLevel()
    {
        GameDataAPI.ins.rewardLevelTime = true;
        // Lowering today's counter below 2 makes GetNextDayTime return a countdown instead of an
        // empty string.
        challengeCount--;
        MenuThumbnailManager.Instance.GetSelectThumbnail().loadingMotor.gameObject.SetActive(false);
        FakeAdsTool.ins.HideFakeBanner();
        if (MenuManager.Instance.ingameLoadingBg != null)
        {
            MenuManager.Instance.ingameLoadingBg.SetActive(true);
        }
        // The chosen scene name is stored in Globals before loading so the result screen can
        // unload it later.
        Globals.LoadGameSceneName = Globals.GetLoadScene();
        SceneManager.LoadSceneAsync(Globals.LoadGameSceneName);
        FakeAdsTool.ins.HideFakeBanner();

    }
}
