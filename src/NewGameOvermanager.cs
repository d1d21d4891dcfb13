/*
 * Runs the end-of-race result panel: a win or fail banner, the score, and a ranking table in which
 * the player's row lands at random among generated rivals. Show builds the table through
 * ShowRankPlayer, which first calls SetRandomScore to fill playerScore around the player's real
 * score and then fills each RankPlayerManager row. The player's row is kept in player for
 * RankTweenFinish, and the Timer receives 1 for a win and 0 for a fail.
 */
using System;
using UnityEngine;

public class NewGameOvermanager : MonoBehaviour
{
	/// <summary>
	/// Falls back to a Timer on the same GameObject when none is assigned, and keeps the panel
	/// hidden until Show is called.
	/// </summary>
	private void Start()
	{
		if (this.overTime == null)
		{
			this.overTime = base.GetComponent<Timer>();
		}
		this.ShowOrHidePanel(false);
	}
	public void SetTotalMoney(int money)
	{
		this.totalMoney = money;
	}
	public void SetMoney(int money)
	{
		for (int i = 0; i < this.rankPlayer.Length; i++)
		{
			this.rankPlayer[i].moneyText.text = Utility.IntToStr(money);
		}
	}
	public void Show()
	{
		// Every row is deactivated before the table is rebuilt, so rows from an earlier result do
		// not linger.
		for (int i = 0; i < this.rankPlayer.Length; i++)
		{
			this.rankPlayer[i].gameObject.SetActive(false);
		}
		this.ShowRankPlayer(SingleMonoBehaviour<GameManager>.Instance.isMissionCompleted);
		this.ShowOrHidePanel(true);
		int score = SingleMonoBehaviour<GameManager>.Instance.GetScore();
		this.score.text = Utility.IntToStr(score);
		this.winObj.SetActive(SingleMonoBehaviour<GameManager>.Instance.isMissionCompleted);
		this.failObj.SetActive(!SingleMonoBehaviour<GameManager>.Instance.isMissionCompleted);
		if (SingleMonoBehaviour<GameManager>.Instance.isMissionCompleted)
		{
			this.overTime.SetResult(1);
			return;
		}
		this.overTime.SetResult(0);
	}
	public int GetTotalMoney()
	{
		return this.totalMoney;
	}
	/// <summary>
	/// Returns the stored total unchanged; nothing is doubled here.
	/// </summary>
	public int DoubleVideoSuccess()
	{
		return this.totalMoney;
	}
	private void Update()
	{
	}
	public void ShowOrHidePanel(bool isshow)
	{
		base.gameObject.SetActive(isshow);
	}
	public void ShowRankPlayer(bool _iswin)
	{
		// Random.Range with ints excludes the upper bound, so winnerCount is 3 or 4.
		int winnerCount = UnityEngine.Random.Range(3, 5);
		// At least winnerCount+1 rows are needed, so a loss can still land below the winning places.
		if (this.rankPlayer.Length <= winnerCount)
		{
			Debug.LogError("排名不够");
			return;
		}
		int playerIndex = 0;
		if (_iswin)
		{
			// A win puts the player somewhere in the top winnerCount places. A loss puts them
			// anywhere from winnerCount to the last row.
			playerIndex = UnityEngine.Random.Range(0, winnerCount);
		}
		else
		{
			playerIndex = UnityEngine.Random.Range(winnerCount, this.rankPlayer.Length);
		}
		this.SetRandomScore(playerIndex);
		for (int i = 0; i < this.rankPlayer.Length; i++)
		{
			if (i == playerIndex)
			{
				// Only the player's row gets the real score and the true flag. The other rows take
				// generated scores and are marked won or lost by whether they sit above
				// winnerCount.
				this.rankPlayer[i].Show(i + 1, _iswin, true, SingleMonoBehaviour<GameManager>.Instance.GetScore());
				this.player = this.rankPlayer[i];
				this.playerName.text = this.rankPlayer[i].GetRandomName(true);
			}
			else if (i < winnerCount)
			{
				this.rankPlayer[i].Show(i + 1, true, false, this.playerScore[i]);
			}
			else
			{
				this.rankPlayer[i].Show(i + 1, false, false, this.playerScore[i]);
			}
		}
	}
	/// <summary>
	/// Uses the row stored by ShowRankPlayer, so ShowRankPlayer must run first.
	/// </summary>
	public void RankTweenFinish()
	{
		this.player.tweenpos.enabled = true;
		this.player.tweenpos.PlayForward();
	}
	/// <summary>
	/// rank is zero-based. Values 0 to 2 return the three top icon names and hide the number label.
	/// Any other value, negatives included, returns "no4" and writes rank + 1, so rank 5 shows "6".
	/// </summary>
	public string GetPlayerNoIconName(int rank)
	{
		switch (rank)
		{
		case 0:
			this.playerRank.gameObject.SetActive(false);
			return "no1";
		case 1:
			this.playerRank.gameObject.SetActive(false);
			return "no2";
		case 2:
			this.playerRank.gameObject.SetActive(false);
			return "no3";
		default:
			this.playerRank.gameObject.SetActive(true);
			this.playerRank.text = (rank + 1).ToString();
			return "no4";
		}
	}
	/// <summary>
	/// Builds a descending score list that passes through the player's score at playerid. Each row
	/// above adds 100 to 299 to the row below it; each row below subtracts the same range from the
	/// row above and is clamped at 0. Example: a player at index 2 with 1000 might give 1450, 1200,
	/// 1000, 820, 600. If the array is shorter than rankPlayer, it is replaced, which drops the
	/// earlier values.
	/// </summary>
	public void SetRandomScore(int playerid)
	{
		if (this.playerScore.Length < this.rankPlayer.Length)
		{
			this.playerScore = new int[this.rankPlayer.Length];
		}
		this.playerScore[playerid] = SingleMonoBehaviour<GameManager>.Instance.GetScore();
		for (int i = playerid - 1; i >= 0; i--)
		{
			this.playerScore[i] = this.playerScore[i + 1] + UnityEngine.Random.Range(100, 300);
		}
		for (int i = playerid + 1; i < this.playerScore.Length; i++)
		{
			this.playerScore[i] = this.playerScore[i - 1] - UnityEngine.Random.Range(100, 300);
			if (this.playerScore[i] < 0)
			{
				this.playerScore[i] = 0;
			}
		}
	}
	[SerializeField]
	public GameObject winObj;
	[SerializeField]
	public GameObject failObj;
	[SerializeField]
	public UILabel score;
	public UILabel rewardMoney;
	[SerializeField]
	public RankPlayerManager[] rankPlayer;
	private RankPlayerManager player;
	public int[] playerScore;
	private int totalMoney;
	public UILabel playerRank;
	public UILabel playerName;
	public UISprite playerNoIcon;
	public Timer overTime;
}
