using System.Collections.Generic;

/// <summary>
/// Career missions, world after world, each world holding missionsPerWorld of them.
/// </summary>
public class MissionManager : SingleMonoBehaviour<MissionManager>
{
	public int selectedWorldIndex;
	public int selectedMissionIndex;
	public int missionsPerWorld = 10;
	public List<Mission> missions = new List<Mission>();

	/// <summary>
	/// Counts from 1: the first mission of the first world is level 1.
	/// </summary>
	public int GetLevelID()
	{
		return selectedWorldIndex * missionsPerWorld + selectedMissionIndex + 1;
	}

	public Mission GetSelectedMission()
	{
		return missions[GetLevelID() - 1];
	}
}
