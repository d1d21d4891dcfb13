/*
 * Static report calls that each write one log line for an event. Callers pass the event's own
 * numbers, while SendPlayerConsumeInfo and SendPlayerCarInfo read shared static values from
 * PlayerStats and GameStateManager at the moment of the call.
 */
using UnityEngine;

/// <summary>
/// Stands in for the analytics service: each report is logged through Debug.Log.
/// </summary>
public class StatisticsInfos
{
	public static void SendFPSTooLow(int page)
	{
		Debug.Log("Statistics: FPS too low on page " + page);
	}

	public static void SendPlayerConsumeInfo(int consumeType)
	{
		Debug.Log("Statistics: player consume " + consumeType + ", cash " + PlayerStats.totalCash + ", gold " + PlayerStats.totalGold);
	}

	public static void SendPlayerCarInfo()
	{
		Debug.Log("Statistics: selected bike " + GameStateManager.selectedMotorIndex);
	}

	public static void SendEndRewardLevel(int motorIndex, int cash)
	{
		Debug.Log("Statistics: reward level ended with bike " + motorIndex + ", cash " + cash);
	}

	public static void SendPageStay(string pageId, float seconds)
	{
		Debug.Log("Statistics: page " + pageId + " stayed " + seconds + " s");
	}
}
