using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The pool of traffic vehicles. Vehicles are spawned ahead of the bike, every minSpawnGap to
/// maxSpawnGap of road, in a free lane of the current segment; each TrafficMover recycles itself
/// once it is far behind or far ahead and keeps activeTrafficVehicleCount.
/// </summary>
public class TrafficManager : SingleMonoBehaviour<TrafficManager>
{
	public static tutorialType tutorialOver = tutorialType.over;

	public MotorMover motorMover;
	/// <summary>
	/// The pooled vehicles: active scene objects, each with a TrafficMover and its light children.
	/// </summary>
	public List<GameObject> vehicleObjs = new List<GameObject>();
	public List<TrafficSegment> trafficSegments = new List<TrafficSegment>();
	public int curSegmentIndex = 0;

	[Header("Spawning")]
	public int maxActiveVehicles = 12;
	public float firstSpawnDistance = 60;
	public float spawnDistance = 300;
	public float minSpawnGap = 15;
	public float maxSpawnGap = 40;
	/// <summary>
	/// A lane is free at a point when no vehicle in it is nearer than this.
	/// </summary>
	public float laneFreeDistance = 25;
	public float oppositeLaneChance = 0.4f;
	public float laneChangeChance = 0.3f;

	[HideInInspector] public int activeTrafficVehicleCount = 0;

	private List<TrafficVehicle> trafficVehicles = new List<TrafficVehicle>();
	private float nextSpawnZ = float.MinValue;

	void Start()
	{
		if (motorMover == null)
		{
			motorMover = FindObjectOfType<MotorMover>();
		}
		for (int i = 0; i < vehicleObjs.Count; i++)
		{
			TrafficVehicle vehicle = new TrafficVehicle();
			vehicle.obj = vehicleObjs[i];
			vehicle.trans = vehicle.obj.transform;
			vehicle.collider = vehicle.obj.GetComponent<Collider>();
			vehicle.trafficMover = vehicle.obj.GetComponent<TrafficMover>();
			// Set after the mover's Awake, which resets it to 0.
			vehicle.trafficMover.trafficIndex = i;
			vehicle.trafficMover.SetMotor(motorMover);
			vehicle.trafficMover.Deactivate(false);
			trafficVehicles.Add(vehicle);
		}
	}

	void FixedUpdate()
	{
		if (GameStateManager.gameState != GameState.Started)
		{
			return;
		}
		float motorZ = motorMover.GetPosZ();
		// At the start of a race (or once the bike has got past the next spawn point) spawning restarts just ahead.
		if (nextSpawnZ < motorZ)
		{
			nextSpawnZ = motorZ + firstSpawnDistance;
		}
		while (nextSpawnZ < motorZ + spawnDistance)
		{
			Spawn(nextSpawnZ);
			nextSpawnZ += Random.Range(minSpawnGap, maxSpawnGap);
		}
	}

	void Spawn(float posZ)
	{
		if (activeTrafficVehicleCount >= maxActiveVehicles)
		{
			return;
		}
		List<TrafficVehicle> freeVehicles = new List<TrafficVehicle>();
		for (int i = 0; i < trafficVehicles.Count; i++)
		{
			if (!trafficVehicles[i].trafficMover.isActive)
			{
				freeVehicles.Add(trafficVehicles[i]);
			}
		}
		if (freeVehicles.Count == 0)
		{
			return;
		}
		TrafficSegment segment = GetTrafficSegment();
		bool isOpposite = GameStateManager.difficultyMode == DifficultyMode.TwoWay && segment.hasOppositeLanes && Random.Range(0f, 1f) < oppositeLaneChance;
		List<float> laneXs = GetLaneXs(segment, isOpposite);
		int firstLane = Random.Range(0, laneXs.Count);
		for (int i = 0; i < laneXs.Count; i++)
		{
			int laneId = (firstLane + i) % laneXs.Count;
			if (IsLaneAvailableOnPoint(laneId, isOpposite, posZ))
			{
				TrafficMover mover = freeVehicles[Random.Range(0, freeVehicles.Count)].trafficMover;
				bool canChangeLane = !isOpposite && Random.Range(0f, 1f) < laneChangeChance;
				mover.Activate(laneId, isOpposite, new Vector3(laneXs[laneId], 0, posZ), canChangeLane);
				return;
			}
		}
	}

	/// <summary>
	/// Same-direction traffic drives on lanes and oncoming traffic on oppositeLanes, except in
	/// left-hand two-way traffic, where the two swap (as TrafficMover's lane changes expect).
	/// </summary>
	List<float> GetLaneXs(TrafficSegment segment, bool isOpposite)
	{
		bool swapped = Globals.driveOnLeft && GameStateManager.difficultyMode == DifficultyMode.TwoWay;
		return isOpposite != swapped ? segment.oppositeLanes : segment.lanes;
	}

	public TrafficSegment GetTrafficSegment()
	{
		return trafficSegments[curSegmentIndex];
	}

	public bool IsLaneAvailableOnPoint(int laneId, bool isOpposite, float posZ)
	{
		foreach (TrafficVehicle vehicle in trafficVehicles)
		{
			TrafficMover mover = vehicle.trafficMover;
			if (mover.isActive && mover.isOnOppositeLane == isOpposite && IsInLane(mover, laneId) && Mathf.Abs(mover.GetPosZ() - posZ) < laneFreeDistance)
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// The nearest same-direction vehicle ahead of trafficIndex in laneId or in the lane it is
	/// moving into. distance runs from posZ (the asking car's front) to that vehicle; with none,
	/// distance is float.MaxValue and speed 0.
	/// </summary>
	public void GetFrontVehicleDistanceAndSpeed(int trafficIndex, int laneId, int occupyingLaneId, float posZ, out float distance, out float speed, out bool hitBarrier)
	{
		distance = float.MaxValue;
		speed = 0;
		hitBarrier = false;
		float ownZ = trafficVehicles[trafficIndex].trafficMover.GetPosZ();
		TrafficMover frontMover = null;
		for (int i = 0; i < trafficVehicles.Count; i++)
		{
			TrafficMover mover = trafficVehicles[i].trafficMover;
			if (i == trafficIndex || !mover.isActive || mover.isOnOppositeLane || mover.GetPosZ() <= ownZ)
			{
				continue;
			}
			if (IsInLane(mover, laneId) || (occupyingLaneId != -1 && IsInLane(mover, occupyingLaneId)))
			{
				float d = Mathf.Max(0, mover.GetPosZ() - posZ);
				if (d < distance)
				{
					distance = d;
					frontMover = mover;
				}
			}
		}
		if (frontMover != null)
		{
			speed = frontMover.curSpeed;
			// Only a hit car close enough to brake for (TrafficMover brakes from 40) stops the one behind.
			hitBarrier = frontMover.hasBeenHit && distance < 40;
		}
	}

	bool IsInLane(TrafficMover mover, int laneId)
	{
		return mover.laneId == laneId || mover.occupyingLaneId == laneId;
	}
}
