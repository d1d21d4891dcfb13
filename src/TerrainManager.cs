/*
 * Each frame, finds the bike if none is set and flags whether its z lies in any tunnel range.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The road's tunnels, each a z range (x = start, y = end).
/// </summary>
public class TerrainManager : SingleMonoBehaviour<TerrainManager>
{
	public MotorMover motorMover;
	public List<Vector2> tunnels = new List<Vector2>();

	[HideInInspector] public bool isMotorInTunnel = false;

	void Update()
	{
		if (motorMover == null)
		{
			motorMover = FindObjectOfType<MotorMover>();
		}
		if (motorMover != null)
		{
			isMotorInTunnel = IsInTunnel(motorMover.GetPosZ());
		}
	}

	public bool IsInTunnel(float posZ)
	{
		foreach (Vector2 tunnel in tunnels)
		{
			// Both ends count as inside. For example, with tunnel (100, 250), z = 250 is inside,
			// and a range whose x is above its y never matches.
			if (posZ >= tunnel.x && posZ <= tunnel.y)
			{
				return true;
			}
		}
		return false;
	}
}
