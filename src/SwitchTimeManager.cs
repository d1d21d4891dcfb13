using UnityEngine;

/// <summary>
/// Switch for the fake-ads game-time state. Each frame it shows one of two labels to match
/// FakeAdsManager's current state. The button resets FakeAdsManager's total time to 0 or 900 and
/// clears its last show time.
/// </summary>
public class SwitchTimeManager : MonoBehaviour
{
	public GameObject startLabel;
	public GameObject afterLabel;
    void Update()
    {
		if (FakeAdsManager.ins.gameTimeState == GameTimeState.After)
		{
			startLabel.SetActive(true);
			afterLabel.SetActive(false);
		}
		else
		{
			startLabel.SetActive(false);
			afterLabel.SetActive(true);
		}
    }


	public void Btn_SwitchClick()
	{
		Debug.Log("+++");
		// While in the After state the timers go back to zero; in any other state total time jumps
		// to 900.
		if (FakeAdsManager.ins.gameTimeState == GameTimeState.After)
		{
			FakeAdsManager.ins.totalTime = 0;
			FakeAdsManager.ins.lastShowTime = 0;
		}
		else
		{
			FakeAdsManager.ins.totalTime = 900;
			FakeAdsManager.ins.lastShowTime = 0;
		}
	}
}
