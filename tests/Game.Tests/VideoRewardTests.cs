/*
 * Tests reward videos, full-screen ads and banners shown through FakeAdsTool, the path taken when
 * fake ads are off, and the handling of native ad results. Scene wires one video entry for the
 * Free point, a picture and a video-backed full-screen entry, one bottom banner, and the layout,
 * store and banner objects under the ads tool. It then adds the reward button and reward tips.
 * param holds the overlay timings: countdown after 1 s, mute and download after 2 s, skip after 3
 * s. Muted reads the music mute that is on while an ad shows.
 */
using UnityEngine;
using UnityEngine.Video;
using Xunit;
using static TestScene;
using Ad = AdTool.AdShowType;

public class VideoRewardTests
{
	const Ad Free = Ad.VideoAd_MenuFree1000;
	FakeAdsTool ads;
	VideoLayoutManager layout;
	FullScreenLayoutManager picture, closing;
	VideoButton video;
	RewardTips tips;
	static bool Muted => AudioManager.Instance.MusicMute;
	/// <summary>
	/// xUnit builds a new instance per test, so changes to param such as hasSkipPanel stay within
	/// one test.
	/// </summary>
	VideoParam param = new VideoParam { hasTimeCount = true, TimeCountShowTime = 1, hasTimeSlider = true, hasMuteBtn = true, muteBtnShowTime = 2, hasDownLoad = true, downloadShowTime = 2, hasSkipBtn = true, skipBtnShowTime = 3 };

	void Scene(bool fake = true)
	{
		New();
		Add<MissionManager>();
		Add<AudioManager>();
		FakeAdsManager manager = Add<FakeAdsManager>();
		manager.useFakeAds = fake;
		manager.gameTimeData = new GameTimeData();
		FakeAdsData data = Add<FakeAdsData>();
		// videoName matches the clip name below; renaming it in a test leaves the point with no
		// clip.
		data.videoList = new[] { new FakeVideoData { adsPoint = Free, videoName = "ad", videoParam = param } };
		data.fullScreenList = new[] {
			new FakeFullScreenData { adsPoint = Ad.FullScreenAd_OverWin },
			new FakeFullScreenData { adsPoint = Ad.FullScreenAd_OverFail, isVideo = true, videoData = data.videoList[0] } };
		data.bannerList = new[] { new FakeBannerData { adsPoint = Ad.Ban_Menu, bannerName = "b", pos = BannerPos.Bottom } };
		ads = Add<FakeAdsTool>("Ads");
		ads.player = ads.gameObject.AddComponent<VideoPlayer>();
		ads.videos = new[] { new VideoClip("ad", 5, 30) };
		layout = Fill(Add<VideoLayoutManager>("Video", ads));
		picture = Fill(Add<FullScreenLayoutManager>("Picture", ads));
		closing = Fill(Add<FullScreenLayoutManager>("Closing", ads));
		ads.videoLayouts = new[] { layout };
		ads.fullScreenLayouts = new[] { picture, closing };
		ads.store = Fill(Add<StoreShowManager>("Store", ads));
		ads.bannerLayout = Add<BannerLayoutManager>("Banner", ads);
		ads.bannerLayout.layouts = new UISprite[9];
		for (int i = 0; i < 9; i++)
		{
			ads.bannerLayout.layouts[i] = Add<UISprite>("pos" + i, ads.bannerLayout);
			Add<UIButton>("btnClose", ads.bannerLayout.layouts[i]);
			ads.bannerLayout.layouts[i].gameObject.SetActive(false);
		}
		// Layouts and the store start hidden so tests can see them appear.
		foreach (Component c in new Component[] { layout, picture, closing, ads.store.storeObj.transform })
			c.gameObject.SetActive(false);
		video = Fill(Add<VideoButton>("VideoButton"));
		video.showType = Free;
		// The 300 s cooldown later shows as a minutes:seconds label starting 04 or 05.
		video.cdTime = 300;
		tips = Fill(Add<RewardTips>("RewardTips"));
		Play();
		Run(0.02f);
	}

	[Fact]
	public void WatchedVideoGrantsRewardShowsTipAndStartsCooldown()
	{
		Scene();
		video.SetRewardType(CashOrGold.Cash, RewardType.x3, 1000, 0, true);
		Click(video.button);
		Assert.True(Muted);
		Assert.True(layout.gameObject.activeSelf && ads.player.isPlaying);
		// The countdown is hidden before 1 s; at 1.5 s into the 5 s clip it reads 3.
		Assert.False(layout.countDown.gameObject.activeSelf);
		Run(1.5f);
		Assert.Equal("3", layout.countDown.text);
		Assert.False(layout.skipBtn.gameObject.activeSelf);
		Run(2f);
		// By 3.5 s the skip button shows; by 4.98 s the clip has ended and the closing screen
		// replaces the video layout.
		Assert.True(layout.skipBtn.gameObject.activeSelf && layout.videoShowObj.activeSelf);
		Run(1.48f);
		Assert.False(layout.gameObject.activeSelf);
		Assert.True(closing.gameObject.activeSelf && closing.videoShowObj.activeSelf);

		// The reward comes only after the closing screen is closed: the tip shows 1000 x3 as 3000,
		// music unmutes and the button stays disabled through the cooldown, so another click plays
		// nothing.
		Click(closing.closeBtn);
		Run(0.02f);
		Assert.Equal(2000, (int)PlayerStats.totalCash);
		Assert.True(tips.panelObj.activeSelf && tips.cashObj.activeSelf);
		Assert.Equal("3000", tips.lblCash.text);
		Assert.False(Muted);
		Assert.Matches("^0[45]:[0-5][0-9]$", video.cdTimeLabel.text);
		Assert.False(video.button.enabled);
		Click(video.button);
		Assert.False(ads.player.isPlaying);
	}

	[Fact]
	public void ControlsPauseMuteAndSkipWithoutReward()
	{
		Scene();
		video.SetRewardType(CashOrGold.Gold, RewardType.x1, 0, 10, false);
		Click(video.button);
		Run(3.5f);
		Click(layout.muteBtn);
		Assert.True(ads.player.GetTargetAudioSource(0).mute && layout.muteSprite.activeSelf);
		// Download pauses playback, so the time stays put while the store is open; closing the
		// store resumes it.
		Click(layout.downloadBtn);
		double at = ads.player.time;
		Run(1f);
		Assert.True(ads.store.storeObj.activeSelf);
		Assert.Equal(at, ads.player.time);
		Click(ads.store.closeBtn);
		Assert.True(ads.player.isPlaying && !ads.store.storeObj.activeSelf);

		// Skip pauses and asks to confirm; No resumes, Yes closes the video and unmutes.
		Click(layout.skipBtn);
		Assert.True(layout.skipPanel.activeSelf && !ads.player.isPlaying);
		Click(layout.skipNoBtn);
		Assert.True(ads.player.isPlaying);
		Click(layout.skipBtn);
		Click(layout.skipYesBtn);
		Assert.False(layout.gameObject.activeSelf || Muted);

		// Without the skip panel, skip closes at once; a skipped video grants no gold and starts
		// no cooldown.
		param.hasSkipPanel = false;
		Run(0.02f);
		Click(video.button);
		Run(3.5f);
		Click(layout.skipBtn);
		Assert.False(layout.gameObject.activeSelf || Muted);
		Assert.Equal(0, (int)PlayerStats.totalGold);
		Assert.Equal("", video.NextShowTime);
	}

	[Fact]
	public void NoClipForTheShowTypeRunsNothing()
	{
		Scene();
		bool called = false;
		// Revive has no video entry, so no callback runs; the renamed entry then leaves the Free
		// button with no clip either.
		ads.ShowFakeVideo(Ad.VideoAd_Revive, 999, () => called = true, () => called = true, () => called = true);
		FakeAdsData.ins.videoList[0].videoName = "gone";
		Click(video.button);
		Run(6f);
		Assert.False(called || ads.player.isPlaying || layout.gameObject.activeSelf || Muted);
	}

	[Fact]
	public void FullScreenAndBannerShowAndClose()
	{
		Scene();
		Run(1f);
		int closed = 0;
		ads.ShowFakeFullScreen(Ad.FullScreenAd_OverWin, 0, null, null, () => closed++);
		Assert.True(picture.gameObject.activeSelf && picture.fullScreenShowObj.activeSelf && Muted);
		Run(0.02f);
		Click(picture.closeBtn);
		Assert.Equal(1, closed);
		Assert.True(FakeAdsManager.ins.lastShowTime > 0);

		ads.ShowFakeFullScreen(Ad.FullScreenAd_OverFail, 0, null, null, () => closed++);
		Run(2f);
		Assert.True(layout.fullScreenShowObj.activeSelf && !layout.videoShowObj.activeSelf);
		Run(3f);
		Click(closing.closeBtn);
		Assert.Equal(2, closed);

		// With ads removed nothing shows and the second callback runs at once, adding 10.
		PlayerStats.hasPermanentRemoveAds = true;
		ads.ShowFakeFullScreen(Ad.FullScreenAd_OverWin, 0, null, () => closed += 10, null);
		Assert.Equal(12, closed);
		PlayerStats.hasPermanentRemoveAds = false;

		// The banner uses the Bottom slot and the data's sprite name; its close button shows only
		// when canClose is set.
		ads.ShowFakeBanner(Ad.Ban_Menu);
		UISprite banner = ads.bannerLayout.layouts[(int)BannerPos.Bottom];
		Assert.True(banner.gameObject.activeSelf);
		Assert.Equal("b", banner.spriteName);
		UIButton close = ads.bannerLayout.btnCloses[(int)BannerPos.Bottom];
		Assert.False(close.gameObject.activeSelf);
		ads.HideFakeBanner();
		Assert.False(banner.gameObject.activeSelf);
		FakeAdsData.ins.bannerList[0].canClose = true;
		ads.ShowFakeBanner(Ad.Ban_Menu);
		Assert.True(banner.gameObject.activeSelf && close.gameObject.activeSelf);
		Click(close);
		Assert.False(banner.gameObject.activeSelf);
	}

	[Fact]
	public void RealAdsOnAndroidAndNativeResults()
	{
		Scene(false);
		video.SetRewardType(CashOrGold.Cash, RewardType.x2, 500, 0, false);
		Click(video.button);
		Assert.Equal(1000, (int)PlayerStats.totalCash);

		int closed = 0;
		// This call closes at once; after selectedMissionIndex becomes 1, the same call closes
		// only between 0.9 and 1.1 s later.
		ads.ShowFakeFullScreen(Ad.FullScreenAd_OverWin, 1, null, null, () => closed++);
		Assert.Equal(1, closed);
		MissionManager.Instance.selectedMissionIndex = 1;
		ads.ShowFakeFullScreen(Ad.FullScreenAd_OverWin, 1, null, null, () => closed++);
		Run(0.9f);
		Assert.Equal(1, closed);
		Run(0.2f);
		Assert.Equal(2, closed);

		_ = Adunion4Unity.Instance;
		AdVedioCallBack back = AdVedioCallBack.Instance;
		string log = "";
		back.SetCallback(() => log += "s", () => log += "f", () => log += "c");
		// Of these seven results only two reach a callback, success then close, and lastShowTime
		// is set to totalTime.
		foreach (string result in new[] { "2_5", "0_31", "1_20", "1_20", "2_11", "0_12", "" })
			back.handleResult(result);
		Assert.Equal("sc", log);
		Assert.Equal(FakeAdsManager.ins.totalTime, FakeAdsManager.ins.lastShowTime);
		back.SetCallback(null, () => log += "f", () => log += "c");
		back.newHandleResult("0");
		back.newHandleResult("2_13");
		Assert.Equal("scf", log);

		// On iPhone the call mutes music, then reports failure on the next frame and unmutes.
		Application.platform = RuntimePlatform.IPhonePlayer;
		AdTool.ShowAdAndVideo(Free, 0, null, () => log += "f");
		Assert.True(Muted);
		Run(0.02f);
		Assert.Equal("scff", log);
		Assert.False(Muted);
	}
}
