using UnityEngine;

/// <summary>
/// The player's bike. curSpeed and maxSpeed are in m/s; GetSpeedKmh converts for the callers that
/// compare in km/h.
/// </summary>
public class MotorMover : MonoBehaviour
{
	/// <summary>
	/// Cash and gold picked up in the current run.
	/// </summary>
	public static int eatAllCash;
	public static int eatAllGold;

	public float maxSpeed = 80;
	public float MaxEngineRPM = 10000;
	public float halfWidth = 0.5f;
	public float wheelieCamHeightCoeff = 1;
	public float wheelieCamStrafeCoeff = 1;

	public bool canMove = true;
	[HideInInspector] public bool isCrashed;
	[HideInInspector] public float curSpeed;
	[HideInInspector] public float curStrafe;
	[HideInInspector] public float horizontal;
	[HideInInspector] public float rpm;
	[HideInInspector] public int gear;
	[HideInInspector] public float handleRotateAmount;
	[HideInInspector] public bool isScrapingLeft;
	[HideInInspector] public bool isScrapingRight;
	[HideInInspector] public bool isHorning;
	[HideInInspector] public bool isOnOppositeLane;
	[HideInInspector] public int laneId;
	[HideInInspector] public WheelieState wheelieState = WheelieState.None;
	[HideInInspector] public float curWheelieValue;
	[HideInInspector] public bool isWheelingRight;

	void Update()
	{
		if (GameStateManager.gameState == GameState.Started && canMove)
		{
			transform.position += new Vector3(0, 0, curSpeed * Time.deltaTime);
		}
	}

	public float GetSpeedKmh()
	{
		return curSpeed * GameStateManager.msToKmhFactor;
	}

	public float GetMaxSpeed()
	{
		return maxSpeed;
	}

	/// <summary>
	/// Steering input, -1 (left) to 1 (right).
	/// </summary>
	public float GetHorizontal()
	{
		return horizontal;
	}

	public float GetRpm()
	{
		return rpm;
	}

	public int GetGear()
	{
		return gear;
	}

	public float GetHalfWidth()
	{
		return halfWidth;
	}

	public float GetPosX()
	{
		return transform.position.x;
	}

	public float GetPosZ()
	{
		return transform.position.z;
	}
}
