/*
 * Defines reward multipliers and a rewarded-video button. Start wires the click, which plays a
 * video through FakeAdsTool.ins. On success, the button stores a next-show time in PlayerPrefs
 * keyed by showType, and pays cash, gold or both scaled by rewardType. It then saves and runs the
 * videoSuccess delegates. While cdTime is positive, Update keeps the button disabled with an mm:ss
 * countdown until that time passes.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Values x1 to x5 select a multiplier of one to five in VideoShowSuccess. trialbike skips the
/// reward and the cooldown and only runs the success delegates.
/// </summary>
public enum RewardType
{
    x1 = 0,
    x2 = 1,
    x3 = 2,
    x4 = 3,
    x5 = 4,
    trialbike = 999999
}

public class VideoButton : MonoBehaviour
{
    public bool canClick = true;
    private bool needSubStart = false;
    public float cdTime = 0;
    public UILabel cdTimeLabel;
    private string cdMinute;
    private string cdSecond;
    public AdTool.AdShowType showType;
    public RewardType rewardType;
    public CashOrGold money;
    public UIButton button;
    public bool isCashfollowLevel = false;
    public UILabel lblCashCount;
    public int rewardCashCount;
    public int rewardGoldCount;
    /// <summary>
    /// Stored as DateTime.ToString text and read back with DateTime.Parse in GetCanClick. Buttons
    /// with the same showType share one key and therefore one cooldown.
    /// </summary>
    public string NextShowTime
    {
        get { return PlayerPrefs.GetString(showType.ToString(), string.Empty); }
        set { PlayerPrefs.SetString(showType.ToString(), value); }
    }
    /// <summary>
    /// Runs after a paid reward and after a trial bike video. It does not run on failure.
    /// </summary>
    public List<EventDelegate> videoSuccess = new List<EventDelegate>();

    private void Start()
    {
        if (button == null)
        {
            Debug.Log("No button, gameobject set false");
            // Without a button the object is deactivated, so Update never reaches its button
            // calls.
            this.gameObject.SetActive(false);
        }
        else
        {
            EventDelegate.Add(button.onClick, ButtonOnClick);

            if (isCashfollowLevel)
            {
                if (lblCashCount != null)
                {
                    // The cash reward follows the level. For example, a level ID of 3 gives 3000.
                    rewardCashCount = SingleMonoBehaviour<MissionManager>.Instance.GetLevelID() * 1000;
                    lblCashCount.text = rewardCashCount.ToString();
                }
            }
        }
    }

    private void Update()
    {


        // With cdTime at zero or below, the button state is never touched here and stays as set
        // elsewhere.
        if (cdTime > 0)
        {
            canClick = GetCanClick();
            if (canClick)
            {
                cdTimeLabel.gameObject.SetActive(false);
                button.SetState(UIButtonColor.State.Normal, true);
                button.enabled = true;
            }
            else
            {
                cdTimeLabel.gameObject.SetActive(true);
                button.SetState(UIButtonColor.State.Disabled, true);
                button.enabled = false;
            }
        }
    }

    System.TimeSpan span;
    /// <summary>
    /// Returns true when there is no cooldown, no stored time, or the stored time has passed.
    /// Otherwise it writes the time left to cdTimeLabel. Only the Minutes and Seconds parts are
    /// shown, so hours are dropped: 1 h 2 min 5 s left shows 02:05.
    /// </summary>
    public bool GetCanClick()
    {
        if (cdTime <= 0)
        {
            return true;
        }
        else if (NextShowTime == string.Empty)
        {
            return true;
        }
        else if (System.DateTime.Compare(System.DateTime.Now, System.DateTime.Parse(NextShowTime)) > 0)
        {
            return true;
        }
        else
        {
            span = System.DateTime.Parse(NextShowTime) - System.DateTime.Now;

            if (span.Minutes < 10)
            {
                cdMinute = "0" + span.Minutes.ToString();
            }
            else
            {
                cdMinute = span.Minutes.ToString();
            }

            if (span.Seconds < 10)
            {
                cdSecond = "0" + span.Seconds.ToString();
            }
            else
            {
                cdSecond = span.Seconds.ToString();
            }
            cdTimeLabel.text = cdMinute + ":" + cdSecond;
            return false;
        }
    }

    public void SetCashOrGold(CashOrGold _money)
    {
        money = _money;
    }

    public void SetRewardType(CashOrGold _money, RewardType _rewardType, int _cash, int _gold, bool _needSub)
    {
        money = _money;
        rewardType = _rewardType;
        rewardCashCount = _cash;
        rewardGoldCount = _gold;
        needSubStart = _needSub;
    }

    void ButtonOnClick()
    {
        if (rewardType == RewardType.trialbike)
        {
            FakeAdsTool.ins.ShowFakeVideo(showType, 999, TrialBikeSuccess, VideoShowFail);
        }
        else
        {
            FakeAdsTool.ins.ShowFakeVideo(showType, 999, VideoShowSuccess, VideoShowFail);
        }
    }
    public void TrialBikeSuccess()
    {
        Debug.Log("+++  trial Bike");
        if (videoSuccess != null && videoSuccess.Count > 0)
        {
            EventDelegate.Execute(videoSuccess);
        }

    }

    /// <summary>
    /// The cooldown restarts before the payout. The multiplier applies to both counts, so x3 with
    /// 100 cash and 10 gold shows 300 and 30 in RewardTips.
    /// </summary>
    void VideoShowSuccess()
    {
        NextShowTime = System.DateTime.Now.AddSeconds(cdTime).ToString();
        int cashReward = 0;
        int goldReward = 0;
        switch (rewardType)
        {
            case RewardType.x1:
                 cashReward = rewardCashCount;
                 goldReward = rewardGoldCount ;
                break;
            case RewardType.x2:
                cashReward = rewardCashCount * 2;
                goldReward = rewardGoldCount * 2;
                break;
            case RewardType.x3:
                cashReward = rewardCashCount * 3;
                goldReward = rewardGoldCount * 3;
                break;
            case RewardType.x4:
                cashReward = rewardCashCount * 4;
                goldReward = rewardGoldCount * 4;
                break;
            case RewardType.x5:
                cashReward = rewardCashCount * 5;
                goldReward = rewardGoldCount * 5;
                break;

        }

        SingleMonoBehaviour<RewardTips>.Instance.Show(money, cashReward, goldReward);

        // With needSubStart, the tip shows the full amount but only the extra part is paid. For
        // example, x3 with 100 cash pays 200, while x1 pays in full.
        if (needSubStart && rewardType != RewardType.x1)
        {
            cashReward -=rewardCashCount ;
            goldReward -= rewardGoldCount;
        }

        // Cash pays only cash and Gold pays only gold. Any other CashOrGold value pays both.
        if (money == CashOrGold.Cash)
        {
            PlayerStats.totalCash += cashReward;
            PlayerStats.lifetimeCash += cashReward;
        }
        else if (money == CashOrGold.Gold)
        {
            PlayerStats.totalGold += goldReward;
            PlayerStats.lifetimeGold += goldReward;
        }
        else
        {
            PlayerStats.totalCash += cashReward;
            PlayerStats.lifetimeCash += cashReward;
            PlayerStats.totalGold += goldReward;
            PlayerStats.lifetimeGold += goldReward;
        }

        SaveManager.SavePlayerStats();
        SaveManager.SaveAllGameData();

        if (videoSuccess != null && videoSuccess.Count > 0)
        {
            EventDelegate.Execute(videoSuccess);
        }
    }

    public void VideoShowFail()
    {

    }
}
