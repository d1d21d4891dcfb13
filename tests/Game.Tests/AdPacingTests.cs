/*
 * Checks ad pacing, interstitial rules, page-stay timing and the Java bridge by running game
 * components in a simulated scene. Each test starts with TestScene.New, adds components, calls
 * TestScene.Play and advances time with TestScene.Run before asserting. Results are read from
 * component fields, PlayerPrefs, static values in PlayerStats and Globals, captured console
 * output, or the call list kept on AndroidJavaClass. Order matters in places: AdandPayInit must
 * run before a result message is sent to the callback object it creates.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class AdPacingTests
{
	/// <summary>
	/// The tests read this manager's phase, cooldown, totals and show checks directly.
	/// </summary>
	static FakeAdsManager Ads()
	{
		FakeAdsManager ads = TestScene.Add<FakeAdsManager>();
		ads.gameTimeData = new GameTimeData();
		return ads;
	}

	/// <summary>
	/// Restores the old writer in finally, so a failing assertion inside act still leaves the
	/// console working. Returns everything act wrote.
	/// </summary>
	static string Logs(Action act)
	{
		TextWriter old = Console.Out;
		var log = new StringWriter();
		Console.SetOut(log);
		try { act(); } finally { Console.SetOut(old); }
		return log.ToString();
	}

	static void FullScreenClosed()
	{
		// Sends handleResult with this fixed argument to the object that AdandPayInit creates, so
		// that call must come first. The tests then expect full-screen ads to stay blocked until a
		// cooldown passes.
		AdVedioCallBack.Instance.gameObject.SendMessage("handleResult", "2_11");
	}

	[Fact]
	public void TotalTimeMovesPhasesAndFullScreenWaitsForCooldown()
	{
		TestScene.New();
		FakeAdsManager ads = Ads();
		TestScene.Play();
		Adunion4Unity.Instance.AdandPayInit();
		TestScene.Run(170, 1);
		Assert.Equal(170f, PlayerPrefs.GetFloat("playerTotalTime", -1));
		// A second manager is added here, yet after one more second the saved total is 171, not
		// 172.
		Ads();
		TestScene.Run(1, 1);
		Assert.Equal(171f, PlayerPrefs.GetFloat("playerTotalTime", -1));
		// At 171 s the phase is Front with cdTime 60 and nothing may show. By 191 s it is Middle
		// and a full-screen ad may show.
		Assert.Equal(GameTimeState.Front, ads.gameTimeState);
		Assert.Equal(60, ads.cdTime);
		Assert.False(ads.GetCanShowFullScreen());
		Assert.False(ads.GetCanShowBanner());

		TestScene.Run(20, 1);
		Assert.Equal(GameTimeState.Middle, ads.gameTimeState);
		Assert.True(ads.GetCanShowFullScreen());
		FullScreenClosed();
		Assert.False(ads.GetCanShowFullScreen());
		// After a close in Middle, cdTime reads 0 at 120 s but showing stays blocked; one more
		// second allows it.
		TestScene.Run(120, 1);
		Assert.Equal(0, ads.cdTime);
		Assert.False(ads.GetCanShowFullScreen());
		TestScene.Run(1, 1);
		Assert.True(ads.GetCanShowFullScreen());
		Assert.True(ads.GetCanShowBanner());

		// 312 + 600 = 912 s reaches After. There, 30 s after a close cdTime reads 30, and 61 s
		// after it the ad may show again.
		TestScene.Run(600, 1);
		Assert.Equal(GameTimeState.After, ads.gameTimeState);
		FullScreenClosed();
		TestScene.Run(30, 1);
		Assert.Equal(30, ads.cdTime);
		Assert.False(ads.GetCanShowFullScreen());
		TestScene.Run(31, 1);
		Assert.True(ads.GetCanShowFullScreen());
		PlayerStats.hasPermanentRemoveAds = true;
		Assert.False(ads.GetCanShowFullScreen());
		Assert.False(ads.GetCanShowBanner());
	}

	[Fact]
	public void SwitchButtonShowsAndJumpsToTheOtherState()
	{
		TestScene.New();
		FakeAdsManager ads = Ads();
		SwitchTimeManager switcher = TestScene.Add<SwitchTimeManager>();
		switcher.startLabel = new GameObject("start");
		switcher.afterLabel = new GameObject("after");
		UIButton button = TestScene.Add<UIButton>();
		EventDelegate.Add(button.onClick, switcher.Btn_SwitchClick);
		TestScene.Play();
		TestScene.Run(10, 1);
		Assert.True(switcher.afterLabel.activeSelf);
		Assert.False(switcher.startLabel.activeSelf);

		TestScene.Click(button);
		TestScene.Run(2, 1);
		// 902 is 900 plus the two seconds run after the click, and the jump clears lastShowTime.
		Assert.Equal(GameTimeState.After, ads.gameTimeState);
		Assert.Equal(902f, ads.totalTime);
		Assert.Equal(0, ads.lastShowTime);
		Assert.True(switcher.startLabel.activeSelf);
		Assert.False(switcher.afterLabel.activeSelf);

		// lastShowTime is set first so the check below shows that the jump back to Front clears it
		// again. The total restarts, reading 1 after one second.
		ads.SetLastShowTime();
		TestScene.Click(button);
		TestScene.Run(1, 1);
		Assert.Equal(GameTimeState.Front, ads.gameTimeState);
		Assert.Equal(1f, ads.totalTime);
		Assert.Equal(0, ads.lastShowTime);
	}

	[Fact]
	public void InterstitialIsCachedOnceAndShownOnlyUnderItsRules()
	{
		TestScene.New();
		PopupAddManager.CacheAdmobInterstitial();
		PopupAddManager.CacheAdmobInterstitial();
		Assert.True(TPAdmobManager.HasCachedInsterstitial());
		PlayerStats.gamesPlayedAfterLastAd = 5;
		// With gamesPlayed not set by this test, five games since the last ad still leave the
		// cache untouched.
		PopupAddManager.ShowPopupAd(PopupAddType.InGameAd);
		Assert.True(TPAdmobManager.HasCachedInsterstitial());

		Globals.gamesPlayed = 3;
		PlayerStats.gamesPlayedAfterLastAd = 2;
		// With gamesPlayed 3, two games since the last ad keep the cache. Three games show the ad,
		// use up the cache and reset the count to 0.
		PopupAddManager.ShowPopupAd(PopupAddType.InGameAd);
		Assert.True(TPAdmobManager.HasCachedInsterstitial());
		PlayerStats.gamesPlayedAfterLastAd = 3;
		PopupAddManager.ShowPopupAd(PopupAddType.InGameAd);
		Assert.False(TPAdmobManager.HasCachedInsterstitial());
		Assert.Equal(0, PlayerStats.gamesPlayedAfterLastAd);

		PlayerStats.gamesPlayedAfterLastAd = 1;
		Globals.timeElapsedSinceLastMenuAd = 240f;
		// Endless ads depend on menu-ad time: 240 s shows nothing, while 241 s shows and resets
		// the timer. The games count (1) is left alone.
		PopupAddManager.ShowPopupAd(PopupAddType.EndlessAd);
		Assert.Equal(240f, Globals.timeElapsedSinceLastMenuAd);
		Globals.timeElapsedSinceLastMenuAd = 241f;
		PopupAddManager.ShowPopupAd(PopupAddType.EndlessAd);
		Assert.Equal(0f, Globals.timeElapsedSinceLastMenuAd);
		Assert.Equal(1, PlayerStats.gamesPlayedAfterLastAd);

		PlayerStats.hasPermanentRemoveAds = true;
		PopupAddManager.CacheAdmobInterstitial();
		Assert.False(TPAdmobManager.HasCachedInsterstitial());
	}

	[Fact]
	public void TimersReportPageStaysLessNestedTimeAndLowFps()
	{
		TestScene.New();
		Ads();
		// over starts active and reports its first stay. nested is its child, names over as
		// subTimer and starts hidden. shop keeps ignoreFirstTimer at its default.
		Timer over = TestScene.Add<Timer>("over");
		over.pageID = PageIdEnum.fail;
		over.ignoreFirstTimer = false;
		Timer nested = TestScene.Add<Timer>("nested", over);
		nested.subTimer = over;
		nested.pageID = PageIdEnum.win;
		nested.ignoreFirstTimer = false;
		nested.gameObject.SetActive(false);
		Timer shop = TestScene.Add<Timer>("shop");
		shop.pageID = PageIdEnum.win;
		string log = Logs(() =>
		{
			TestScene.Play();
			Assert.Equal(GamePageID.fail, FakeAdsManager.gamePage);
			TestScene.Run(1, 0.25f);
			nested.gameObject.SetActive(true);
			Assert.Equal(GamePageID.win, FakeAdsManager.gamePage);
			TestScene.Run(0.5f, 0.25f);
			nested.gameObject.SetActive(false);
			Assert.Equal(GamePageID.fail, FakeAdsManager.gamePage);
			nested.gameObject.SetActive(true);
			// This 0.0625 s showing is expected to stay out of the log, but it still counts
			// against over. over is active 1 + 0.5 + 0.0625 + 1 = 2.5625 s, minus 0.5625 s of
			// nested, which gives the logged 2 s.
			TestScene.Run(0.0625f, 0.0625f);
			nested.gameObject.SetActive(false);
			TestScene.Run(1, 0.25f);
			over.SetResult(1);
			over.gameObject.SetActive(false);
			shop.gameObject.SetActive(false);
			// shop has been active since the start (also 2.5625 s). Toggling it begins a new stay,
			// and only that 0.75 s stay may appear.
			shop.gameObject.SetActive(true);
			TestScene.Run(0.75f, 0.25f);
			shop.gameObject.SetActive(false);
		});
		Assert.Contains("page 1 stayed 0.5 s", log);
		Assert.DoesNotContain("0.0625", log);
		Assert.Contains("page 1 stayed 2 s", log);
		Assert.DoesNotContain("2.5625", log);
		Assert.Contains("page 1 stayed 0.75 s", log);
		Assert.Contains("FPS too low on page 2", log);
	}

	[Fact]
	public void BridgeMakesCallbackObjectsAndPassesCallsToJava()
	{
		TestScene.New();
		Adunion4Unity.Instance.AdandPayInit();
		Assert.Equal("AdVedioCallBack", AdVedioCallBack.Instance.gameObject.name);
		Assert.Equal("PayCallback", AdPayCallback.Instance.gameObject.name);
		Adunion4Unity.Instance.ShowFullScreenAd("over");
		Adunion4Unity.Instance.Pay(7, "store");
		Adunion4Unity.Instance.Toast("hi");
		Adunion4Unity.Instance.EndGameLevelLog(3);
		Assert.Equal(7, AdPayCallback._id);
		// Each recorded call is {class, method, args}. This renders it as class.method(args joined
		// by commas), so an empty or null argument shows as nothing between commas.
		string Call(object[] c) => c[0] + "." + c[1] + "(" + string.Join(",", (object[])c[2]) + ")";
		// The two init calls and both handle-name registrations, naming the callback objects, come
		// before any ad, pay or log call is passed on.
		Assert.Equal(new[]
		{
			"shiet.forse.SwiLab.init(UnityEngine.AndroidJavaObject)",
			"shiet.forse.LioLab.onCreate(UnityEngine.AndroidJavaObject)",
			"shiet.forse.SwiLab.setHandleName(UnityEngine.AndroidJavaObject,AdVedioCallBack)",
			"shiet.forse.LioLab.setHandleName(PayCallback)",
			"shiet.forse.SwiLab.showFullAd(UnityEngine.AndroidJavaObject,over)",
			"shiet.forse.LioLab.doCharge(7,,store)",
			"shiet.forse.SwiLab.toast(hi)",
			"shiet.forse.SwiLab.endGameLevels(3)",
		}, AndroidJavaClass.calls.ConvertAll(Call));
	}
}
