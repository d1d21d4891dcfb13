/*
 * Serializable record pairing a prefab GameObject with an integer count.
 */
using System;
using UnityEngine;

[Serializable]
public class ObjectCountPair
{
    public GameObject ObjectPrefab;

    public int ObjectCount;
}
