/*
 * Saves player stats and game data, relaunches the scene, and runs the logo for 120 frames at 60
 * fps, which is 2 s. The test expects the saved cash and bike ownership to be restored, the game
 * mode to come back as Career even though Relax was saved, and the menu scene to be loaded.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StartTests
{
	static MotorManager StartScene()
	{
		new GameObject("MissionManager").AddComponent<MissionManager>().missions.Add(new Mission());
		MotorManager motors = new GameObject("MotorManager").AddComponent<MotorManager>();
		motors.motorProperties.Add(new GameObject("bike0").AddComponent<MotorProperties>());
		motors.motorProperties.Add(new GameObject("bike1").AddComponent<MotorProperties>());
		motors.motorProperties[0].isOwned = true;
		return motors;
	}

	[Fact]
	public void LogoLoadsSavedGameAndAsksForMenu()
	{
		TestScene.New();
		MotorManager motors = StartScene();
		PlayerStats.totalCash = 1234;
		motors.motorProperties[1].isOwned = true;
		GameStateManager.gameMode = GameMode.Relax;
		SaveManager.SavePlayerStats();
		SaveManager.SaveAllGameData();

		PlayerStats.totalCash = 0;
		// Cash is zeroed before the restart so the 1234 read later can only come from saved data.
		TestScene.Restart();
		motors = StartScene();
		new GameObject("LogoManager").AddComponent<LogoManager>();
		for (int i = 0; i < 120; i++)
		{
			EngineLoop.Frame(1f / 60f);
		}

		Assert.Equal(1234, (int)PlayerStats.totalCash);
		Assert.True(motors.motorProperties[1].isOwned);
		Assert.Equal(GameMode.Career, GameStateManager.gameMode);
		Assert.Equal("menuScene_1", SceneManager.GetActiveScene().name);
	}
}
