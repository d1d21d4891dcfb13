/*
 * Hides the target object whenever any of five watched objects, or any object in objList, is
 * active in the hierarchy, and shows it again once none are.
 */
using UnityEngine;

public class CheckAnimation : MonoBehaviour
{
	public GameObject obj_1;
	public GameObject obj_2;
	public GameObject obj_3;
	public GameObject obj_4;
	public GameObject obj_5;
	public GameObject[] objList;

	public GameObject target;

    void Start()
    {
		if(obj_2 == null)
		{
			// With nothing assigned to the second slot, the HUD's upgrade panel is watched
			// instead.
			obj_2 = SingleMonoBehaviour<InGameHUDManager>.Instance.panelUpgradeMgr.gameObject;
		}
    }

    void Update()
    {
		// All five single slots must be set by the time Update runs, since each is read every
		// frame with no null check.
		if (obj_1.activeInHierarchy || obj_2.activeInHierarchy || obj_3.activeInHierarchy || obj_4.activeInHierarchy || obj_5.activeInHierarchy || GetActiveInHierarchy())
		{
			target.SetActive(false);
		}
		else
		{
			// Only calls SetActive(true) while the target is hidden, avoiding a redundant call
			// each frame.
			if (!target.activeInHierarchy)
			{
				target.SetActive(true);
			}
		}
    }

	bool GetActiveInHierarchy()
	{
		for (int i = 0; i < objList.Length; i++)
		{
			if (objList[i].activeInHierarchy)
			{
				return true;
			}
		}
		return false;
	}
}
