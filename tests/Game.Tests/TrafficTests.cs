/*
 * Checks traffic behaviour in a freshly built scene: spawn spacing, braking, overtake scoring,
 * horn-driven lane changes, recycling, lights and shadows, and the crossroad trigger. Race
 * rebuilds the scene and stores the bike, the traffic manager and the car pool in static fields,
 * so each test must call it first, and a second call replaces them. Time only moves through
 * TestScene.Run, and light state is read from each car's named child objects.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class TrafficTests
{
	static MotorMover bike;
	static TrafficManager traffic;
	static List<TrafficMover> cars;

	/// <summary>
	/// Pools count cars and lets at most max be active; lanes and oppositeLanes give the x of each
	/// lane index. Both random lane chances are zeroed, so a car only changes lane when a test
	/// provokes it.
	/// </summary>
	static void Race(int count, int max, float[] lanes, float[] oppositeLanes)
	{
		TestScene.New();
		GameStateManager.gameState = GameState.Started;
		bike = TestScene.Add<MotorMover>("bike");
		traffic = TestScene.Add<TrafficManager>("traffic");
		traffic.trafficSegments.Add(new TrafficSegment { lanes = lanes.ToList(), oppositeLanes = oppositeLanes.ToList(), hasOppositeLanes = true });
		traffic.laneChangeChance = 0;
		traffic.oppositeLaneChance = 0;
		traffic.maxActiveVehicles = max;
		// Equal minimum and maximum gaps fix the spacing at 30, so the first test finds its two
		// cars exactly at 60 and 90.
		traffic.minSpawnGap = traffic.maxSpawnGap = 30;
		cars = new List<TrafficMover>();
		for (int i = 0; i < count; i++)
		{
			TrafficMover car = TestScene.Add<TrafficMover>("car" + i);
			// Lights and shadow are found with transform.Find, so every car needs these children
			// under these exact names.
			foreach (string child in new[] { "shadow", "shadowHigh", "stop_left", "stop_right", "shortlight_left", "shortlight_right", "backlight_left", "backlight_right", "signal_left", "signal_right" })
			{
				new GameObject(child).transform.parent = car.transform;
			}
			car.transform.Find("shadow").localPosition = new Vector3(0.5f, 0, -1);
			TestScene.Add<Renderer>("tr_light_ground", car);
			traffic.vehicleObjs.Add(car.gameObject);
			cars.Add(car);
		}
		TestScene.Add<TerrainManager>();
		TestScene.Add<WeatherManager>();
		TestScene.Add<GameManager>();
		TestScene.Add<AudioManager>();
		TestScene.Play();
	}

	static bool On(TrafficMover car, string light) => car.transform.Find(light).gameObject.activeSelf;

	[Fact]
	public void TrafficDrivesBrakesAndScoresCloseCalls()
	{
		Race(3, 2, new[] { 0f }, new float[0]);
		TestScene.Run(0.02f);
		bike.curSpeed = 40;
		List<TrafficMover> placed = cars.Where(c => c.isActive).OrderBy(c => c.GetPosZ()).ToList();
		Assert.Equal(2, traffic.activeTrafficVehicleCount);
		Assert.Equal(new[] { 60f, 90f }, placed.Select(c => c.GetPosZ()));
		TrafficMover rear = placed[0], front = placed[1];
		rear.curSpeed = 20;
		rear.SetTargetSpeed(20);
		front.curSpeed = 10;
		front.SetTargetSpeed(10);

		TestScene.Run(0.5f);
		Assert.True(On(rear, "stop_left") && On(rear, "stop_right"));
		Assert.False(On(front, "stop_left"));
		for (int i = 0; i < 50; i++)
		{
			TestScene.Run(0.02f);
			// While following, the rear car may undershoot the front car's 10 by at most 3/3.6,
			// about 0.83, plus a float margin.
			Assert.True(rear.curSpeed >= 10 - 3 / 3.6f - 0.001f);
		}
		Assert.True(front.GetPosZ() > 100 && rear.curSpeed < 10);

		TestScene.Run(1.1f);
		// At 40 the bike has passed the rear car by more than 8.5 but not the front one; each car
		// passed adds 100, so the score reaches 200 a second later.
		Assert.True(rear.GetPosZ() < bike.GetPosZ() - 8.5f && front.GetPosZ() > bike.GetPosZ());
		Assert.Equal(100, SingleMonoBehaviour<GameManager>.Instance.GetOverTakeScore());
		TestScene.Run(1f);
		Assert.Equal(200, SingleMonoBehaviour<GameManager>.Instance.GetOverTakeScore());

		bike.curSpeed = 0;
		// A hit car stays active and brakes below 2 with stop lights on, even with the bike
		// stopped.
		front.hasBeenHit = true;
		TestScene.Run(1f);
		Assert.True(front.isActive && front.curSpeed < 2 && On(front, "stop_left"));
	}

	[Fact]
	public void HornedCarsChangeLaneWithSignalWhenLaneIsFree()
	{
		Race(3, 0, new[] { 0f, 1f }, new[] { 1f, 0f });
		TestScene.Run(0.02f);
		bike.curSpeed = 10;
		bike.isHorning = true;
		TrafficMover truck = cars[0], car = cars[1], blocker = cars[2];
		truck.hornType = HornType.Truck;
		truck.Activate(0, false, new Vector3(0, 0, 5), false);
		car.Activate(0, false, new Vector3(0, 0, 30), false);
		// The blocker at z 35 occupies lane 1 beside the car, so despite the horn the car stays at
		// x 0.
		blocker.Activate(1, false, new Vector3(1, 0, 35), false);
		cars.ForEach(c => { c.SetTargetSpeed(10); c.curSpeed = 10; });
		TestScene.Run(0.5f);
		Assert.Equal(0, car.GetPosX());
		blocker.Deactivate();
		Assert.Equal(2, traffic.activeTrafficVehicleCount);

		bool right = false, left = false;
		for (int i = 0; i < 200; i++)
		{
			TestScene.Run(0.02f);
			right |= On(car, "signal_right");
			// None of these may light: the car only moves right, and the truck-horn car never
			// changes lane.
			left |= On(car, "signal_left") || On(truck, "signal_left") || On(truck, "signal_right");
		}
		Assert.True(right);
		Assert.False(left);
		Assert.Equal((1, 1f), (car.laneId, car.GetPosX()));
		Assert.False(On(car, "signal_right"));
		Assert.Equal((0, 0f), (truck.laneId, truck.GetPosX()));

		// Left-hand two-way traffic drives on the opposite lanes, whose index runs against x.
		Race(1, 1, new[] { 0f, 1f }, new[] { 5f, 4f });
		Globals.driveOnLeft = true;
		GameStateManager.difficultyMode = DifficultyMode.TwoWay;
		traffic.firstSpawnDistance = 30;
		TestScene.Run(0.02f);
		car = cars[0];
		int lane = car.laneId;
		// Opposite lane 0 sits at x 5 and lane 1 at x 4, so x = 5 - lane.
		Assert.Equal(5f - lane, car.GetPosX());
		bike.laneId = lane;
		bike.curSpeed = car.curSpeed;
		bike.isHorning = true;
		TestScene.Run(0.1f);
		bool signal = false;
		for (int i = 0; i < 200; i++)
		{
			TestScene.Run(0.02f);
			signal |= On(car, lane == 0 ? "signal_left" : "signal_right");
		}
		Assert.True(signal);
		// The car ends in the other lane: from lane 0 at x 5 to lane 1 at x 4, or from lane 1 back
		// to x 5, both equal to 4 + lane.
		Assert.Equal((1 - lane, 4f + lane), (car.laneId, car.GetPosX()));
	}

	[Fact]
	public void VehiclesFarBehindOrAheadAreRecycled()
	{
		Race(3, 2, new[] { 0f, 1f }, new float[0]);
		bike.maxSpeed = 40;
		bike.curSpeed = 40;
		bool recycled = false;
		for (int i = 0; i < 500; i++)
		{
			bool[] was = cars.Select(c => c.isActive).ToArray();
			TestScene.Run(0.02f);
			recycled |= cars.Where((c, n) => was[n] && !c.isActive).Any();
			Assert.Equal(cars.Count(c => c.isActive), traffic.activeTrafficVehicleCount);
			// Active cars must stay between 51 behind and 450 ahead of the bike, and the manager's
			// count must match the pool.
			Assert.All(cars.Where(c => c.isActive), c => Assert.InRange(c.GetPosZ() - bike.GetPosZ(), -51, 450));
		}
		Assert.True(recycled);
		Assert.Equal(2, traffic.activeTrafficVehicleCount);

		bike.curSpeed = 0;
		// Seventy seconds in 0.1 steps with the bike stopped; the asserts show every car leaves
		// and none respawns.
		TestScene.Run(70, 0.1f);
		Assert.Equal(0, traffic.activeTrafficVehicleCount);
		Assert.All(cars, c => Assert.False(c.gameObject.activeSelf));
	}

	[Fact]
	public void LightsFollowTunnelsAndTimeOfDayAndShadowsTheSun()
	{
		Race(3, 0, new[] { 0f }, new[] { 2f });
		TestScene.Run(0.02f);
		// The car at 195 and the oncoming car at 105 both start inside this span, and the asserts
		// show their lights off within a second.
		SingleMonoBehaviour<TerrainManager>.Instance.tunnels.Add(new Vector2(100, 200));
		SingleMonoBehaviour<WeatherManager>.Instance.activeWeather.sunOrientation = SunOrientation.Right;
		TrafficMover car = cars[0], oncoming = cars[1];
		car.Activate(0, false, new Vector3(0, 0, 195), false);
		oncoming.Activate(0, true, new Vector3(2, 0, 105), false);
		TestScene.Run(0.06f);
		Assert.True(On(car, "backlight_left") && On(car, "backlight_right") && !On(car, "shortlight_left"));
		Assert.True(On(oncoming, "shortlight_left") && !On(oncoming, "backlight_left"));
		// With the sun on the right, the same-direction car's shadow flips to -0.5 while the
		// oncoming car keeps 0.5.
		Assert.Equal(-0.5f, car.transform.Find("shadow").localPosition.x);
		Assert.Equal(0.5f, oncoming.transform.Find("shadow").localPosition.x);

		TestScene.Run(1f);
		Assert.False(On(car, "backlight_left") || On(oncoming, "shortlight_left"));

		GameStateManager.timeOfDay = TimeOfDay.Night;
		cars[2].Activate(0, false, new Vector3(0, 0, 20), false);
		TestScene.Run(0.06f);
		Assert.True(On(cars[2], "backlight_left") && On(cars[2], "backlight_right"));
	}

	[Fact]
	public void CrossroadTriggerSetsAndClearsTheFlag()
	{
		TestScene.New();
		CrossroadDetector detector = TestScene.Add<CrossroadDetector>();
		TestScene.Play();
		Collider bikeCollider = TestScene.Add<Collider>("bike");
		detector.gameObject.SendMessage("OnTriggerEnter", bikeCollider);
		Assert.True(GameStateManager.isInCrossroad);
		detector.gameObject.SendMessage("OnTriggerExit", bikeCollider);
		Assert.False(GameStateManager.isInCrossroad);
	}
}
