/*
 * Scene-wide singleton holding a level-fail counter persisted in PlayerPrefs, plus inspector-tuned
 * flags and the time bonuses for normal and standing overtakes.
 */
using UnityEngine;

public class GameDataAPI : MonoBehaviour
{
	public static GameDataAPI ins;


	void Awake()
    {
		if (ins == null)
		{
			ins = this;
		}
    }

	public int LevelFailCounts
	{
		get
		{
			// Reads default to 0 when the key has never been written.
			return PlayerPrefs.GetInt("LevelFailCounts", 0);
		}
		set
		{
			PlayerPrefs.SetInt("LevelFailCounts", value);
		}
	}


	[Header("是不是试用赛车时间")]
	public bool trialMotorTime;
	[Header("是不是奖励关")]
	public bool rewardLevelTime;

	[Header("正常超车加的时间")]
	public float normalOverTakeTime = 0.1f;
	[Header("站立超车加的时间")]
	public float standOverTakeTime = 0.3f;
}
