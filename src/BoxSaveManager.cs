/*
 * Keeps a static in-memory list of treasure boxes and mirrors it to a JSON file in the persistent
 * data folder. Every add, replace or remove call rewrites the whole file at once, so the file
 * reflects the list after the last change. Loading goes the other way. The file is parsed with
 * LitJson into a SaveBox, and each stored entry is rebuilt as a TreasureBox, with its type and
 * state integers cast back to their enums.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;

public class BoxSaveManager
{
	public static List<TreasureBox> treasureBoxList = new List<TreasureBox>();

	public static void AddBox(TreasureBox box)
	{
		treasureBoxList.Add(box);
		SaveTreasureBoxInfo();
	}

	public static void UpdateBox(List<TreasureBox> list)
	{
		// The passed list becomes the shared list itself, so later changes the caller makes to it
		// also change what gets saved next.
		treasureBoxList = list;
		SaveTreasureBoxInfo();
	}

	public static void RemoveBox(int id)
	{
		// id is a list index, not a stored field: removing shifts every later box down by one, so
		// indexes held elsewhere go stale after this call.
		treasureBoxList.RemoveAt(id);
		SaveTreasureBoxInfo();
	}

	public static void LoadTreasureBoxInfo()
	{
		string filePath = Application.persistentDataPath + "/boxSave.json";
		if (File.Exists(filePath))
		{
			SaveBox boxSave = new SaveBox();

			StreamReader sr = new StreamReader(filePath);
			string jsonStr = sr.ReadToEnd();
			Debug.LogError("+++444:"+jsonStr);

			sr.Close();

			boxSave = LitJson.JsonMapper.ToObject<SaveBox>(jsonStr);

			SetSaveInfo(boxSave);
		}
		else
		{
			Debug.LogError("wenjianbucunzai");
		}
	}

	/// <summary>
	/// 设置存储类
	/// </summary>
	/// <param name="save"></param>
	private static void SetSaveInfo(SaveBox save)
	{
		// Clears before refilling so a load replaces the current boxes instead of appending
		// duplicates.
		treasureBoxList.Clear();
		for (int i = 0; i < save.boxList.Count; i ++)
		{
			// Enums are stored as ints, e.g. a state saved as 2 is cast back to TreasureBoxState
			// value 2, so reordering the enum members would change the meaning of existing saves.
			treasureBoxList.Add(new TreasureBox((TreasureBoxType)save.boxList[i].type, (TreasureBoxState)save.boxList[i].state, save.boxList[i].time));
		}
	}

	/// <summary>
	/// 设置需要存储的数据
	/// </summary>
	private static SaveBox GetSaveInfo()
	{
		SaveBox save = new SaveBox();
		for (int i = 0; i < treasureBoxList.Count; i++)
		{
			Box box = new Box();
			box.type = (int)treasureBoxList[i].boxType;
			box.state = (int)treasureBoxList[i].boxState;
			box.time = treasureBoxList[i].openTime;
			save.boxList.Add(box);
		}
		return save;
	}


	//测试数据保存
	public static void SaveTreasureBoxInfo()
	{
		SaveBox save = GetSaveInfo();

		string jsonStr = LitJson.JsonMapper.ToJson(save);
		Debug.LogError("+++333:"+jsonStr);
		string filePath = Application.persistentDataPath + "/boxSave.json";
		StreamWriter sw = new StreamWriter(filePath);

		sw.Write(jsonStr);

		sw.Close();
	}
}
