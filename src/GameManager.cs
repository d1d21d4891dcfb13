using UnityEngine;

/// <summary>
/// The race's scores and result. The high-speed score grows while the bike races above
/// highSpeedKmh; each close call adds closeCallScore to the overtake score. The score is their sum.
/// </summary>
public class GameManager : SingleMonoBehaviour<GameManager>
{
	public MotorMover motorMover;

	[Header("Scoring")]
	public float highSpeedKmh = 100;
	public float highSpeedScorePerSecond = 10;
	public int closeCallScore = 100;

	[HideInInspector] public bool isMissionCompleted = false;

	private float highSpeedScore = 0;
	private int overTakeScore = 0;

	void Update()
	{
		if (GameStateManager.gameState == GameState.Started && motorMover != null && motorMover.GetSpeedKmh() > highSpeedKmh)
		{
			highSpeedScore += highSpeedScorePerSecond * Time.deltaTime;
		}
	}

	/// <summary>
	/// isLeft tells on which side of the bike the car was passed; both sides score the same.
	/// </summary>
	public void CloseCall(bool isLeft)
	{
		overTakeScore += closeCallScore;
	}

	public int GetHighSpeedScore()
	{
		return (int)highSpeedScore;
	}

	public int GetOverTakeScore()
	{
		return overTakeScore;
	}

	public int GetScore()
	{
		return GetHighSpeedScore() + GetOverTakeScore();
	}
}
