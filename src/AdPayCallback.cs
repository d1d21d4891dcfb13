/*
 * Routes result strings to registered actions: handleResult splits on underscores and passes the
 * second part to the success action when the first part is "1", otherwise to the failure action.
 * Awake publishes the instance and keeps it across scene loads.
 */
using UnityEngine;
using System;

public class AdPayCallback : MonoBehaviour
{
	private Action<string> successCallback;

	private Action<string> failCallback;
	public static string _sku = string.Empty;

	private static AdPayCallback mInstance;

	public static AdPayCallback Instance
	{
		get{
			return mInstance;
		}
	}
	public static int _id = 0;

	void Awake()
	{
		Debug.Log("+++AdPayCallback Awake: "); 
		mInstance = this;
		DontDestroyOnLoad(gameObject);
	}

	public void handleResult(string result)
	{

		Debug.Log("+++AdPayCallback handleResult: " + result);

		if (string.IsNullOrEmpty(result)) {
			return;
		}
		string[] values = result.Split ('_');
		if (values[0].Equals("1")) {
			if (successCallback != null) {
				successCallback (values [1]);
			}
		} else {
			if (failCallback != null) {
				failCallback (values [1]);
				// The failure action fires at most once per SetCallback; the success action stays
				// set.
				failCallback = null;
			}
		}
	}

	public void SetCallback(Action<string> sucessAction,Action<string> failAction)
	{
		successCallback = sucessAction;
		failCallback = failAction;
	}

}
