/*
 * Plain holder bundling one traffic car's object, transform, collider and mover.
 */
using UnityEngine;

public class TrafficVehicle
{
  public GameObject obj;
  public Transform trans;
  public Collider collider;
  public TrafficMover trafficMover;
}
