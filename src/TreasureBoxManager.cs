/*
 * Keeps a list of TreasureBox entries; its Awake, Start and Update are empty, so this class
 * neither fills nor reads it.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 宝箱管理类，设置宝箱，获取宝箱数量，开启宝箱
/// </summary>
public class TreasureBoxManager : MonoBehaviour
{
    public List<TreasureBox> treasureBoxList = new List<TreasureBox>();

    void Awake()
    {

    }
    void Start()
    {

    }

    void Update()
    {

    }
}
