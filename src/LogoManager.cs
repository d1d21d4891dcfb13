using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The start scene's script: loads the saved game, starts the ad and pay service, then opens the
/// menu.
/// </summary>
public class LogoManager : MonoBehaviour
{
	/// <summary>
	/// Stays false: true would grant every purchase without payment and skip the ad service.
	/// </summary>
	public static bool isDebug = false;

	void Start()
	{
		Globals.InitializeSettings();
		Adunion4Unity.Instance.AdandPayInit();
		SceneManager.LoadSceneAsync("menuScene_1");
	}
}
