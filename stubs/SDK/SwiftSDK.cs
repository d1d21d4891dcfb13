// Stand-in for SwiftSDK, the native iOS ad/pay bridge: no ad or billing service; it answers as the native side does when nothing is shown or paid.
using System.Collections;
using UnityEngine;

public static class SwiftSDK
{
	// Set only by a test: the next charges answer paid.
	public static bool answerPaid;

	public static void newShowAd(int position, int level)
	{
		Debug.Log("SwiftSDK.newShowAd " + position + " level " + level + ": no ad shown");
		Answer("AdVedioCallBack", "newHandleResult", "0_" + position);
	}

	public static void closeBannerAd()
	{
		Debug.Log("SwiftSDK.closeBannerAd");
	}

	public static void showNativeAd(string position, int x, int y, int width, int height)
	{
		Debug.Log("SwiftSDK.showNativeAd " + position + ": no ad shown");
	}

	public static void closeNativeAd()
	{
		Debug.Log("SwiftSDK.closeNativeAd");
	}

	public static bool isNativeAdReady()
	{
		return false;
	}

	public static void newDoCharge(string payname, int position, int level)
	{
		Debug.Log("SwiftSDK.newDoCharge " + payname + " position " + position + " level " + level + (answerPaid ? ": paid" : ": not paid"));
		Answer("PayCallback", "handleResult", (answerPaid ? "1_" : "0_") + payname);
	}

	static void Answer(string objectName, string methodName, string result)
	{
		GameObject go = EngineLoop.Find(objectName);
		MonoBehaviour receiver = go == null ? null : go.GetComponent<MonoBehaviour>();
		if (receiver == null)
		{
			Debug.Log("SwiftSDK: no object " + objectName + " for " + result);
			return;
		}
		receiver.StartCoroutine(Deliver(go, methodName, result));
	}

	// A native message (UnitySendMessage) arrives on a later frame, never during the call that caused it.
	static IEnumerator Deliver(GameObject go, string methodName, string result)
	{
		yield return null;
		go.SendMessage(methodName, result);
	}
}
