/*
 * Single entry point for showing ads. It either forwards to AdTool's real ad calls or, when
 * FakeAdsManager enables fake ads, plays in-game substitutes built from FakeAdsData. Video and
 * full-screen requests store the caller's success, fail and close callbacks in fields. The layouts
 * later call HideFakeVideo or HideFakeFullScreen, which run and clear the matching callback.
 * Playing a fake ad mutes game music through SetMusicMute, and the hide calls restore it. Only one
 * set of callbacks is held, so a new request replaces any still pending.
 */
using UnityEngine;
using UnityEngine.Video;
using Swift.ProGUI;
public class FakeAdsTool : MonoBehaviour
{
	public static FakeAdsTool ins;

	System.Action successCallBack;
	System.Action failCallBack;
	System.Action closeCallBack;

	//视频插件
	public VideoPlayer player;
	//视频资源列表
	public VideoClip[] videos;

	//banner的panel
	public GameObject bannerPanel;
	//全屏广告panel
	public GameObject fullScreenPanel;
	//视频广告panel
	public GameObject videoPanel;

	//当前视频的layoutManager
	[HideInInspector]
	public VideoLayoutManager curVideoLayout;
	//视频广告layout类型
	public VideoLayoutManager[] videoLayouts;
	//banner广告view
	public BannerLayoutManager bannerLayout;
	//全屏广告view
	public FullScreenLayoutManager[] fullScreenLayouts;
	//store
	public StoreShowManager store;

	bool musicMute;
	public bool canRecoverMute;

	void Awake()
	{
		// The first instance to wake becomes ins; later ones leave it unchanged.
		if (ins == null)
		{
			ins = this;
		}
	}

	/// <summary>
	/// Shows the fake video.
	/// </summary>
	/// <param name="position">Position.</param>
	/// <param name="level">Level.</param>
	/// <param name="_sucessCallback">成功回调.</param>
	/// <param name="_failCallback">失败回调.</param>
	/// <param name="_closeCallback">关闭回调.</param>
	public void ShowFakeVideo(AdTool.AdShowType position, int level, System.Action _sucessCallback = null, System.Action _failCallback = null, System.Action _closeCallback = null)
	{
		if (!FakeAdsManager.ins.useFakeAds)
		{
			// Real video ads are shown here regardless of the remove-ads purchase, unlike the
			// full-screen and banner paths.
			AdTool.ShowAdAndVideo(position, level, _sucessCallback, _failCallback, _closeCallback);
		}
		else
		{
			successCallBack = _sucessCallback;
			failCallBack = _failCallback;
			closeCallBack = _closeCallback;
			FakeVideoData data = FakeAdsData.ins.GetVideoData(position);
			// A video is shown only when its clip name matches an entry in videos. Otherwise only
			// an error is logged and the stored callbacks stay pending.
			if (data != null && SetVideoClip(data))
			{
				//静音
				SetMusicMute(true);
				player.Play();
				// The layout is chosen by using videoLayoutType's enum value as an index. It gets
				// the second full-screen layout as its end card, and the true flag makes closing
				// count as a rewarded-video result.
				videoLayouts[(int)data.videoLayoutType].Show(store, fullScreenLayouts[1], null, data, player, true);
				curVideoLayout = videoLayouts[(int)data.videoLayoutType];
			}
			else
			{
				Debug.LogError("没有视频文件");
			}
		}
	}

	/// <summary>
	/// Sets the video clip, 为了播放和截图方便, VideoClip 对象有所区分
	/// </summary>
	/// <returns><c>true</c>, if video clip was set, <c>false</c> otherwise.</returns>
	/// <param name="_data">Data.</param>
	public bool SetVideoClip(FakeVideoData _data)
	{
		// Matches the clip asset name against the name in the FakeVideoData; null slots are
		// skipped and the first match wins.
		for (int i = 0; i < videos.Length; i++)
		{
			if (videos[i] != null)
			{
				if (_data.videoName == videos[i].name)
				{
					player.clip = videos[i];
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Shows the fake full screen.
	/// </summary>
	/// <param name="position">Position.</param>
	/// <param name="_sucessCallback">_sucesscallback.</param>
	/// <param name="_failCallback">_failcallback.</param>
	/// <param name="_closeCallback">关闭回调.</param>
	public void ShowFakeFullScreen(AdTool.AdShowType position,float delayTime, System.Action _sucessCallback = null, System.Action _failCallback = null, System.Action _closeCallback = null)
	{
		if (!PlayerStats.hasPermanentRemoveAds)
		{
			if (!FakeAdsManager.ins.useFakeAds)
			{
				// Level ids 0 and 1 get no real interstitial. The close callback is preferred, and
				// the fail callback runs only when no close callback was given.
				if (SingleMonoBehaviour<MissionManager>.Instance.GetLevelID() < 2)
				{
					if (_closeCallback != null)
						_closeCallback();
					else if (_failCallback != null)
					{
						_failCallback();
					}
				}
				else
				{
					// The real ad is shown after delayTime seconds by a coroutine on this
					// component, so disabling this object stops it.
					StartCoroutine(AdTool.ShowAdAndVideoDelay(position, delayTime, _sucessCallback, _failCallback, _closeCallback));
				}
			}
			else
			{
				successCallBack = _sucessCallback;
				failCallBack = _failCallback;
				closeCallBack = _closeCallback;
				FakeFullScreenData data = FakeAdsData.ins.GetFullScreenData(position);
				//静音
				SetMusicMute(true);
				// A full-screen entry may be a video, which plays in its layout with false so its
				// end leads to HideFakeFullScreen instead of the reward path. Image entries go to
				// the first full-screen layout.
				if (data.isVideo)
				{
					FakeVideoData videoData = data.videoData;
					if (videoData != null && SetVideoClip(videoData))
					{
						player.Play();
						videoLayouts[(int)videoData.videoLayoutType].Show(store, fullScreenLayouts[1], data, videoData, player, false);
						curVideoLayout = videoLayouts[(int)videoData.videoLayoutType];
					}
					else
					{
						Debug.LogError("没有视频文件");
					}
				}
				else
				{
					fullScreenLayouts[0].Show(store, data, null, false);
				}
			}
		}
		else
		{
			if (_closeCallback != null)
				_closeCallback();
			else if (_failCallback != null)
			{
				_failCallback();
			}
		}
	}

	/// <summary>
	/// Shows the fake banner.
	/// </summary>
	/// <param name="position">Position.</param>
	public void ShowFakeBanner(AdTool.AdShowType position)
	{
		if (!PlayerStats.hasPermanentRemoveAds)
		{
			if (!FakeAdsManager.ins.useFakeAds)
			{
				AdTool.HideBanner();
				// Any banner already up is hidden first, so only one real banner shows.
				AdTool.ShowBanner(position, 999, null, null, null);
			}
			else
			{
				FakeBannerData data = FakeAdsData.ins.GetBannerData(position);
				if (data != null)
				{
					bannerLayout.Show(data);
				}
			}
		}
	}

	public void HideFakeVideo(bool _isover)
	{
		if (FakeAdsManager.ins.useFakeAds)
		{
			SetMusicMute(false);
			// _isover true runs the success callback and false runs the fail callback; each is
			// cleared after use so a repeated hide does not fire it twice.
			if (_isover)
			{
				if (successCallBack != null)
				{
					successCallBack();
					successCallBack = null;
				}
			}
			else
			{
				if (failCallBack != null)
				{
					failCallBack();
					failCallBack = null;
				}
			}
		}
	}

	public void HideFakeFullScreen()
	{
		if (FakeAdsManager.ins.useFakeAds)
		{
			SetMusicMute(false);
			// Records the show time in FakeAdsManager before the close callback runs.
			FakeAdsManager.ins.SetLastShowTime();
			if (closeCallBack != null)
			{
				closeCallBack();
				closeCallBack = null;
			}
		}
	}

	public void HideFakeBanner()
	{
		if (FakeAdsManager.ins.useFakeAds)
		{
			bannerLayout.HideAllLayout();
		}
		else
		{
			AdTool.HideBanner();
		}
	}

	/// <summary>
	/// Saves the music mute state once on the first mute and restores it on the next unmute.
	/// canRecoverMute stops a second mute from overwriting the saved state with true.
	/// </summary>
	public void SetMusicMute(bool _istrue)
	{
		if (_istrue && !canRecoverMute)
		{
			musicMute = SingleMonoBehaviour<AudioManager>.Instance.MusicMute;
			canRecoverMute = true;
			SingleMonoBehaviour<AudioManager>.Instance.MusicMute = true;
		}
		else if (!_istrue && canRecoverMute)
		{
			SingleMonoBehaviour<AudioManager>.Instance.MusicMute = musicMute;
			canRecoverMute = false;
		}
	}
}
