/*
 * Runs each time the object is enabled, and shows the tip label only while world 0 with mission
 * index 0 or 1 is selected. Otherwise the label is hidden.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class WordTipShow : MonoBehaviour
{
    public UILabel tip;

      private void OnEnable()
    {
        UpdateShow();
    }

    public void UpdateShow()
    {
        tip.gameObject.SetActive(false);

        if (SingleMonoBehaviour<MissionManager>.Instance.selectedWorldIndex == 0
            && SingleMonoBehaviour<MissionManager>.Instance.selectedMissionIndex < 2)
        {
            tip.gameObject.SetActive(true);
        }
    }

}
