/*
 * Loading-screen step that shows the loading banner, waits 0.8 seconds, hides it, then loads the
 * scene named in the static SceneName asynchronously. SceneName must be set before this object
 * starts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class InGameLoadScene : MonoBehaviour
{
	public static string SceneName;


	void Start()
	{
		FakeAdsTool.ins.ShowFakeBanner(AdTool.AdShowType.Ban_GameLoading);
		StartCoroutine(LoadScene(0.8f));
	}

	IEnumerator LoadScene(float time)
	{
		yield return new WaitForSeconds(time);
		FakeAdsTool.ins.HideFakeBanner();
		SceneManager.LoadSceneAsync(SceneName);
	}
}
