// Does Unity's part for the start scene: creates its objects, runs about two seconds of frames and
// prints what the game did.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

// Builds the start scene's managers by hand, steps EngineLoop at a fixed 1/60 s, then prints the
// static state the game left behind.
MissionManager missionManager = new GameObject("MissionManager").AddComponent<MissionManager>();
missionManager.missions.Add(new Mission { location = Location.Highway, difficultyMode = DifficultyMode.OneWay, timeOfDay = TimeOfDay.Noon });

MotorManager motorManager = new GameObject("MotorManager").AddComponent<MotorManager>();
// List positions are the bike indexes: Scooter is 0 and Streetfighter 1, which selectedMotorIndex
// and the per-bike save keys refer to.
motorManager.motorProperties.Add(Bike("Scooter", 0, true));
motorManager.motorProperties.Add(Bike("Streetfighter", 15000, false));

new GameObject("LogoManager").AddComponent<LogoManager>();

for (int i = 0; i < 120; i++)
{
	EngineLoop.Frame(1f / 60f);
}

// Throws if the game leaves selectedMotorIndex outside 0 to 1, the range of the two bikes added
// above.
MotorProperties selected = motorManager.motorProperties[GameStateManager.selectedMotorIndex];
Console.WriteLine("Cash: " + (int)PlayerStats.totalCash + ", gold: " + (int)PlayerStats.totalGold);
Console.WriteLine("Selected bike: " + selected.nickName + " (owned: " + selected.isOwned + ")");
Console.WriteLine("Game mode: " + GameStateManager.gameMode);
Console.WriteLine("Scene asked for: " + SceneManager.GetActiveScene().name);

static MotorProperties Bike(string nickName, int price, bool owned)
{
	// MotorProperties is a component, so each bike needs its own GameObject.
	MotorProperties bike = new GameObject(nickName).AddComponent<MotorProperties>();
	bike.nickName = nickName;
	bike.price = price;
	bike.isOwned = owned;
	return bike;
}
