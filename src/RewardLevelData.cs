/*
 * Holds the reward level's tuning values set in the inspector and turns them into per-pickup cash
 * and gold values for the current level. The first instance to wake stores itself in a static
 * field so other scripts can reach the values. GetCashValue and GetGoldValue add a start value to
 * a per-level increment multiplied by MissionManager's level ID, with an optional random offset. A
 * tutorial progress flag is kept in PlayerPrefs.
 */
using UnityEngine;

public class RewardLevelData : MonoBehaviour
{
    /// <summary>
    /// Set in Awake only while empty, so the first instance stays even when later ones wake.
    /// </summary>
    public static RewardLevelData ins;

    [Header("奖励关钞票金币初始单价")]
    public int cashStartValue = 1;
    public int goldStartValue = 1;

    [Header("奖励关钞票金币每一关加成")]
    public int cashLevelAddValue = 1;
    public int goldLevelAddValue = 1;

    [Header("奖励关钞票出现的概率(0-100)")]
    public float cashChance = 95f;

    [Header("奖励关一串钞票最大最小数量")]
    public int cashMinCount = 5;
    public int cashMaxCount = 10;

    [Header("奖励关Ai车最大最小数量")]
    public int AiMotorMinCount = 1;
    public int AiMotorMaxCount = 3;

    [Header("奖励关每隔多少秒改变Ai车数量")]
    public float changeAiTime = 20;
    [Header("每次改变加几辆车，最大不会超过ai车最大数量")]
    public int AiAddCount = 2;

    [Header("奖励关一串钞票金币中单个间隙")]
    public float singleCashDistance = 4f;

    [Header("奖励关每串钞票最小最大间隔")]
    public float createMinDistance = 30f;
    public float createMaxDistance = 60f;

    [Header("同时生成最大串数量")]
    public int createMaxNum = 1;

    [Header("钞票刷新距离（与玩家的距离）")]
    public float cashRefreshDistance = 150f;
    /// <summary>
    /// Reads 0 when never saved; the menu manager opens the tutorial when this is 1 and moves it to
    /// 2.
    /// </summary>
    public int RewardlevelTutorial
    {
        get { return PlayerPrefs.GetInt("_RewardlevelTutorial", 0); }
        set { PlayerPrefs.SetInt("_RewardlevelTutorial", value); }
    }

    void Awake()
    {
        if (ins == null)
            ins = this;
    }

    public int GetCashValue(bool random)
    {
        if (random)
        {
            // Integer Random.Range excludes its upper bound, so the offset is -1, 0 or 1. With
            // start 1, increment 1 and level 3 the base is 4 and the result 3, 4 or 5.
            return cashStartValue + cashLevelAddValue * MissionManager.Instance.GetLevelID() + Random.Range(-1, 2);
        }
        else
        {
            return cashStartValue + cashLevelAddValue * MissionManager.Instance.GetLevelID();
        }
    }

    public int GetGoldValue(bool random)
    {
        if (random)
        {
            return goldStartValue + goldLevelAddValue * MissionManager.Instance.GetLevelID() + Random.Range(-1, 2);
        }
        else
        {
            return goldStartValue + goldLevelAddValue * MissionManager.Instance.GetLevelID();
        }

    }
}
