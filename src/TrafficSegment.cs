/*
 * Serializable lane layout whose x-position lists TrafficMover indexes by lane id when changing
 * lanes.
 */
using System.Collections.Generic;

[System.Serializable]
public class TrafficSegment
{
  public string segmentName;

  public bool hasOppositeLanes;

  public List<float> lanes = new List<float>();
  public float laneWidth = 1;

  public List<float> oppositeLanes = new List<float>();
}
