/*
 * Checks the end-of-race screens and the reward-level menu by building a scene, calling the
 * manager entry points or clicking its buttons, and reading back labels, active objects,
 * PlayerPrefs and the active scene. Base supplies the ad fakes and a mission list that every
 * manager here expects. Results and Menu wire every label, row and panel the managers write to
 * before TestScene.Play.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ResultsTests
{
	static UILabel L(Component parent) => TestScene.Add<UILabel>(null, parent);

	static GameObject O(bool active = true)
	{
		var go = new GameObject();
		go.SetActive(active);
		return go;
	}

	static MissionManager Base()
	{
		TestScene.New();
		TestScene.Add<FakeAdsManager>().gameTimeData = new GameTimeData();
		TestScene.Add<FakeAdsTool>();
		var m = TestScene.Add<MissionManager>();
		m.missions.Add(new Mission());
		return m;
	}

	/// <summary>
	/// Timer starts on the page opposite to the one expected, so the assertion after
	/// ShowOrHidePanel(false) proves the page was actually switched.
	/// </summary>
	static NewGameOvermanager Results(bool win, out Timer timer)
	{
		Base();
		var gm = TestScene.Add<GameManager>();
		gm.CloseCall(true);
		gm.isMissionCompleted = win;
		var over = TestScene.Add<NewGameOvermanager>();
		timer = over.gameObject.AddComponent<Timer>();
		timer.pageID = win ? PageIdEnum.fail : PageIdEnum.win;
		over.winObj = O();
		over.failObj = O();
		over.score = L(over);
		over.playerRank = L(over);
		over.playerName = L(over);
		over.playerScore = new int[0];
		over.rankPlayer = new RankPlayerManager[6];
		for (int i = 0; i < 6; i++)
		{
			var r = over.rankPlayer[i] = TestScene.Add<RankPlayerManager>("row" + i, over);
			r.name = L(r);
			r.namePlayer = L(r);
			r.ranklabel = L(r);
			r.score = L(r);
			r.moneyText = L(r);
			r.bg = O();
		}
		TestScene.Play();
		TestScene.Run(0.02f);
		return over;
	}

	/// <summary>
	/// Names and opponent scores are random, so Show is run 20 times. Each time there must be
	/// exactly one highlighted row, labelled YOU with score 100, and it must fall between min and
	/// max. Every other row needs a 6 to 9 character name that does not start with a digit. Returns
	/// the player's index from the last run.
	/// </summary>
	static int ShowRanking(NewGameOvermanager over, int min, int max)
	{
		int player = -1;
		for (int k = 0; k < 20; k++)
		{
			over.Show();
			player = -1;
			for (int i = 0; i < 6; i++)
			{
				RankPlayerManager r = over.rankPlayer[i];
				Assert.True(r.gameObject.activeSelf);
				Assert.Equal((i + 1).ToString(), r.ranklabel.text);
				int s = int.Parse(r.score.text);
				if (r.bg.activeSelf)
				{
					Assert.Equal(-1, player);
					player = i;
					Assert.Equal("YOU", r.namePlayer.text);
					Assert.Equal(100, s);
				}
				else
				{
					Assert.InRange(r.name.text.Length, 6, 9);
					Assert.False(char.IsDigit(r.name.text[0]));
				}
				if (i > 0)
				{
					// Each row scores 100 to 299 below the row above it. The only exception is
					// rows scoring 0, which may tie the row above.
					Assert.InRange(int.Parse(over.rankPlayer[i - 1].score.text) - s, s == 0 ? 0 : 100, 299);
				}
			}
			Assert.InRange(player, min, max);
		}
		Assert.True(over.gameObject.activeSelf);
		Assert.Equal("YOU", over.playerName.text);
		Assert.Equal("100", over.score.text);
		return player;
	}

	[Fact]
	public void WinRanksPlayerInWinningPlaces()
	{
		NewGameOvermanager over = Results(true, out Timer timer);
		int player = ShowRanking(over, 0, 3);
		// On a win, the row right below the player always shows a score of 0.
		Assert.Equal("0", over.rankPlayer[player + 1].score.text);
		Assert.True(over.winObj.activeSelf);
		Assert.False(over.failObj.activeSelf);
		over.ShowOrHidePanel(false);
		Assert.Equal(PageIdEnum.win, timer.pageID);
	}

	[Fact]
	public void LossRanksPlayerBelowWinningPlaces()
	{
		NewGameOvermanager over = Results(false, out Timer timer);
		int player = ShowRanking(over, 3, 5);
		Assert.False(over.winObj.activeSelf);
		Assert.True(over.failObj.activeSelf);
		over.ShowOrHidePanel(false);
		Assert.Equal(PageIdEnum.fail, timer.pageID);
		// Every losing index from 3 to 5 is expected to give "no4", while index 2 gives "no3".
		Assert.Equal("no4", over.GetPlayerNoIconName(player));
		Assert.Equal((player + 1).ToString(), over.playerRank.text);
		Assert.Equal("no3", over.GetPlayerNoIconName(2));
		Assert.False(over.playerRank.gameObject.activeSelf);
	}

	/// <summary>
	/// The key uses the default string form of the date, so it matches whatever form the code under
	/// test writes in the same process.
	/// </summary>
	static string Key(DateTime day) => "challenge" + day.Date;

	/// <summary>
	/// The second mission, Desert at Night, is the selected one, so starting the level is expected
	/// to load "gameDesertNight".
	/// </summary>
	static RewardLevelMenuManager Menu(out UIButton play)
	{
		MissionManager m = Base();
		m.missions.Add(new Mission { location = Location.Desert, timeOfDay = TimeOfDay.Night });
		m.selectedMissionIndex = 1;
		TestScene.Add<GameDataAPI>();
		TestScene.Add<RewardLevelData>();
		TestScene.Add<AudioManager>();
		var thumb = TestScene.Add<MenuThumbnail>();
		thumb.loadingMotor = O().transform;
		TestScene.Add<MenuThumbnailManager>().thumbnails = new() { thumb };
		TestScene.Add<MenuManager>().ingameLoadingBg = O(false);
		var menu = TestScene.Add<RewardLevelMenuManager>();
		menu.lockObj = O();
		menu.redDot = O();
		menu.lblNextDayCdTime = L(menu);
		menu.lblNextDayCdTime.text = "x";
		menu.panelRewardlevel = O();
		menu.panelCding = O();
		menu.panelRewardlevelTutorial = new[] { O(), O() };
		play = TestScene.Add<UIButton>("play", menu);
		EventDelegate.Add(play.onClick, menu.StartRewardLevel);
		return menu;
	}

	[Fact]
	public void RewardLevelTutorialThenPlayStartsLevel()
	{
		RewardLevelMenuManager menu = Menu(out UIButton play);
		PlayerPrefs.SetInt("_RewardlevelTutorial", 1);
		TestScene.Play();
		TestScene.Run(0.02f);
		Assert.True(menu.panelRewardlevel.activeSelf);
		Assert.True(menu.panelRewardlevelTutorial[0].activeSelf);
		Assert.Equal(2, RewardLevelData.ins.RewardlevelTutorial);

		TestScene.Click(play);
		TestScene.Run(0.02f);
		Assert.True(GameDataAPI.ins.rewardLevelTime);
		// Default 2 tells a missing key apart from a stored 1. One play leaves 1 for today, and
		// the next test shows two plays leave 0.
		Assert.Equal(1, PlayerPrefs.GetInt(Key(DateTime.Now), 2));
		Assert.False(MenuThumbnailManager.Instance.thumbnails[0].loadingMotor.gameObject.activeSelf);
		Assert.True(MenuManager.Instance.ingameLoadingBg.activeSelf);
		Assert.Equal("gameDesertNight", SceneManager.GetActiveScene().name);

		RewardLevelData.ins.cashLevelAddValue = 10;
		Assert.Equal(21, RewardLevelData.ins.GetCashValue(false));
		Assert.InRange(RewardLevelData.ins.GetGoldValue(true), 2, 4);
	}

	[Fact]
	public void DailyPlaysAndCountdownToMidnight()
	{
		RewardLevelMenuManager menu = Menu(out UIButton play);
		// Only yesterday's entry exists, so the countdown label keeps its "x" until plays are
		// spent. After that it shows hh:mm:ss to the next midnight, to within a couple of seconds.
		PlayerPrefs.SetInt(Key(DateTime.Now.AddDays(-1)), 0);
		TestScene.Play();
		TestScene.Run(0.1f);
		Assert.Equal("x", menu.lblNextDayCdTime.text);

		TestScene.Click(play);
		TestScene.Click(play);
		TestScene.Run(0.02f);
		Assert.Equal(0, PlayerPrefs.GetInt(Key(DateTime.Now), 2));
		TimeSpan left = TimeSpan.ParseExact(menu.lblNextDayCdTime.text, @"hh\:mm\:ss", null);
		Assert.InRange((DateTime.Now.AddDays(1).Date - DateTime.Now - left).TotalSeconds, -1, 2);
	}

	[Fact]
	public void RewardLevelEndDoublesCashAndGoesHome()
	{
		Base();
		var gm = TestScene.Add<GameManager>();
		gm.motorMover = TestScene.Add<MotorMover>();
		gm.motorMover.canMove = false;
		gm.motorMover.curSpeed = 40;
		gm.CloseCall(false);
		TestScene.Add<InGameHUDManager>().lblPleaseWaitObj = O(false);
		TestScene.Add<RewardTips>();
		var over = TestScene.Add<RewardLevelOverManager>();
		over.lblCash = L(over);
		over.lblGold = L(over);
		over.lblScore = L(over);
		over.lblHighSpeedScore = L(over);
		over.lblOvertakeScore = L(over);
		over.btnHome = TestScene.Add<UIButton>("home", over);
		var video = over.btnVideoDouble = TestScene.Add<VideoButton>("double", over);
		video.button = video.gameObject.AddComponent<UIButton>();
		video.videoSuccess.Add(new EventDelegate(over.VideoSuccess));
		GameStateManager.gameState = GameState.Started;
		Globals.LoadGameSceneName = "gameHighwayDay";
		SceneManager.LoadSceneAsync("gameHighwayDay");
		TestScene.Play();
		TestScene.Run(1);
		MotorMover.eatAllCash = 300;
		MotorMover.eatAllGold = 4;
		PlayerStats.totalCash = 1000;

		// Show displays 300 cash and 4 gold but leaves the saved cash at 1000. The score label is
		// the high-speed score plus 100.
		over.Show();
		int high = gm.GetHighSpeedScore();
		Assert.True(high > 0);
		Assert.Equal("300", over.lblCash.text);
		Assert.Equal("4", over.lblGold.text);
		Assert.Equal((high + 100).ToString(), over.lblScore.text);
		Assert.Equal(1000, PlayerPrefs.GetInt(SaveConstants.totalCash, 0));

		// The doubling video adds 300 to the total (1000 → 1300), shows the doubled 600 and 8, and
		// hides its own button. totalGold stays 0.
		TestScene.Click(video.button);
		TestScene.Run(0.02f);
		Assert.Equal(1300, (int)PlayerStats.totalCash);
		Assert.Equal(0, (int)PlayerStats.totalGold);
		Assert.Equal("600", over.lblCash.text);
		Assert.Equal("8", over.lblGold.text);
		Assert.False(video.gameObject.activeSelf);

		// Going home switches to the loading scene at once and unloads the race. The menu scene
		// only becomes active between 0.7 and 0.9 s after InGameLoadScene is added.
		TestScene.Click(over.btnHome);
		Assert.Equal(GameState.Menu, GameStateManager.gameState);
		Assert.True(InGameHUDManager.Instance.lblPleaseWaitObj.activeSelf);
		Assert.Equal("inGameLoading", SceneManager.GetActiveScene().name);
		Assert.False(SceneManager.GetSceneByName("gameHighwayDay").isLoaded);
		TestScene.Add<InGameLoadScene>();
		TestScene.Run(0.7f);
		Assert.Equal("inGameLoading", SceneManager.GetActiveScene().name);
		TestScene.Run(0.2f);
		Assert.Equal("menuScene_1", SceneManager.GetActiveScene().name);
	}
}
