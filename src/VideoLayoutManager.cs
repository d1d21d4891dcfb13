/*
 * Plays a fake video ad and reveals its controls over time, as configured in the video data. Show
 * resets everything to hidden. Each frame while playing, Update reveals each enabled control once
 * its show time passes and updates the progress bar and countdown. Near the last frames it stops
 * and hands over to the full-screen end card. Skip closes at once or pauses on a confirmation
 * panel, and closing reports to FakeAdsTool as a failed rewarded video or a closed full-screen ad,
 * depending on isVideo. Download pauses the video and opens the store, which resumes it on close.
 */
using UnityEngine;
using UnityEngine.Video;

public class VideoLayoutManager : MonoBehaviour
{
	//视屏播放工具
	VideoPlayer player;
	FakeVideoData videoData;
	FakeFullScreenData fullScreenData;

	FullScreenLayoutManager fullscreenLayout;

	//store
	StoreShowManager store;

	//下载按钮
	public UIButton downloadBtn;
	bool hasShowDownloadBtn;
	//进度条
	public UISlider videoSlider;
	bool hasShowSlider;
	//倒计时
	public UILabel countDown;
	bool hasShowCountDown;
	//是不是开启声音按钮
	public UIButton muteBtn;
	public GameObject muteSprite;
	bool hasShowMuteBtn;
	//关闭按钮
	public UIButton skipBtn;
	bool hasShowSkipBtn;

	float startTime;

	bool isVideo;

	//skip的panel
	public GameObject skipPanel;
	public UIButton skipYesBtn;
	public UIButton skipNoBtn;

	//播放按钮
	public UIButton playBtn;

	public GameObject videoShowObj;
	public GameObject fullScreenShowObj;

	void Start()
	{
		EventDelegate.Add(muteBtn.onClick, Btn_MuteBtnClick);
		EventDelegate.Add(skipBtn.onClick, Btn_SkipBtnClick);
		EventDelegate.Add(downloadBtn.onClick, Btn_DownLoadClick);
		EventDelegate.Add(skipYesBtn.onClick, Btn_SkipYseBtnClick);
		EventDelegate.Add(skipNoBtn.onClick, Btn_SkipNoBtnClick);
		EventDelegate.Add(playBtn.onClick, Btn_PlayBtnClick);
	}

	public void Show(StoreShowManager _store,FullScreenLayoutManager _layout,FakeFullScreenData _fullScreenData, FakeVideoData _videoData, VideoPlayer _player, bool _isvideo)
	{
		store = _store;
		fullscreenLayout = _layout;
		fullScreenData = _fullScreenData;
		videoData = _videoData;
		player = _player;
		isVideo = _isvideo;
		//完成初始化
		videoShowObj.SetActive(false);
		fullScreenShowObj.SetActive(false);
		AudioSource aus = player.GetTargetAudioSource(0);
		// Sound is unmuted at every Show, so a mute left on from the previous ad does not carry
		// over.
		aus.mute = false;
		muteSprite.SetActive(aus.mute);
		ShowOrHideParam(false);
		gameObject.SetActive(true);
	}

	public void ShowOrHideParam(bool _show)
	{
		//status banner
		playBtn.gameObject.SetActive(false);
		//skip panel
		skipPanel.SetActive(false);

		videoSlider.value = 0;

		videoSlider.gameObject.SetActive(_show);
		countDown.gameObject.SetActive(_show);
		muteBtn.gameObject.SetActive(_show);
		skipBtn.gameObject.SetActive(_show);
		downloadBtn.gameObject.SetActive(_show);
		// Clearing the shown flags lets ShowVideoParam reveal each control again at its time on
		// the next play.
		hasShowSlider = false;
		hasShowCountDown = false;
		hasShowMuteBtn = false;
		hasShowSkipBtn = false;
		hasShowDownloadBtn = false;
	}

	void Update()
	{
		if (player != null && player.isPlaying)
		{
			ShowVideoParam();

			if (hasShowSlider)
			{
				// E.g. 6 s into a 30 s clip the slider reads 0.2 and the countdown shows 24.
				videoSlider.value = (float)(player.time / player.clip.length);
			}
			if (hasShowCountDown)
			{
				countDown.text = ((int)(player.clip.length - player.time)).ToString();
			}
			// Playback counts as finished once frame is within the last three frames of
			// frameCount, e.g. frames 298 to 300 of a 300-frame clip. This has to trigger while
			// the player is still playing, because the block only runs while isPlaying.
			if (player.frame > (long)(player.frameCount - 3) && player.frame <= (long)player.frameCount)
			{
				ShowOrHideParam(false);
				player.Stop();
				// Passes the same isVideo flag, so the end card's close reports the same kind of
				// result as this layout would.
				fullscreenLayout.Show(store, fullScreenData, videoData, isVideo);
				gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Shows the video parameter.
	/// </summary>
	public void ShowVideoParam()
	{
		if (videoData.videoParam.hasTimeCount)
		{
			// Strictly greater: with a show time of 5 the countdown appears on the first frame
			// after 5 s.
			if (!hasShowCountDown && player.time > videoData.videoParam.TimeCountShowTime)
			{
				countDown.gameObject.SetActive(true);
				hasShowCountDown = true;
			}
		}
		if (videoData.videoParam.hasTimeSlider)
		{
			if (!hasShowSlider && player.time > videoData.videoParam.timeSliderShowTime)
			{
				videoSlider.gameObject.SetActive(true);
				hasShowSlider = true;
			}
		}
		if (videoData.videoParam.hasMuteBtn)
		{
			if (!hasShowMuteBtn && player.time > videoData.videoParam.muteBtnShowTime)
			{
				muteBtn.gameObject.SetActive(true);
				hasShowMuteBtn = true;
			}
		}
		if (videoData.videoParam.hasDownLoad)
		{
			if (!hasShowDownloadBtn && player.time > videoData.videoParam.downloadShowTime)
			{
				downloadBtn.gameObject.SetActive(true);
				hasShowDownloadBtn = true;
			}
		}
		if (videoData.videoParam.hasSkipBtn)
		{
			if (!hasShowSkipBtn && player.time > videoData.videoParam.skipBtnShowTime)
			{
				skipBtn.gameObject.SetActive(true);
				hasShowSkipBtn = true;
			}
		}
		//回调时间
		if (!videoShowObj.activeInHierarchy && !fullScreenShowObj.activeInHierarchy && player.time > 1.8f)
		{
			videoShowObj.SetActive(isVideo);
			fullScreenShowObj.SetActive(!isVideo);
		}
	}

	public void Btn_DownLoadClick()
	{
		player.Pause();
		// Passes itself as the video caller with video_ing true, so closing the store resumes this
		// player.
		store.Show(null,this, true, isVideo);
	}

	public void StoreClose()
	{
		player.Play();
	}

	public void Btn_MuteBtnClick()
	{
		if (player != null && player.isPlaying)
		{
			AudioSource aus = player.GetTargetAudioSource(0);
			aus.mute = !aus.mute;
			muteSprite.SetActive(aus.mute);
		}
	}

	public void Btn_SkipBtnClick()
	{
		// Skip does nothing while paused, e.g. with the store or the confirmation panel open.
		if (player.isPlaying)
		{
			if (videoData.videoParam.hasSkipPanel)
			{
				// Pausing lets the Yes and No handlers act, since both require the player not to
				// be playing.
				player.Pause();
				skipPanel.SetActive(true);
			}
			else
			{
				if (isVideo)
				{
					HideVideoLayout();
					FakeAdsTool.ins.HideFakeVideo(false);
				}
				else
				{
					HideVideoLayout();
					FakeAdsTool.ins.HideFakeFullScreen();
				}
			}
		}
	}

	public void HideVideoLayout()
	{
		ShowOrHideParam(false);
		player.Stop();
		gameObject.SetActive(false);
	}

	public void Btn_SkipYseBtnClick()
	{
		if (!player.isPlaying)
		{
			ShowOrHideParam(false);
			player.Stop();
			gameObject.SetActive(false);
			if (isVideo)
			{
				FakeAdsTool.ins.HideFakeVideo(false);
			}
			else
			{
				FakeAdsTool.ins.HideFakeFullScreen();
			}
		}
	}

	public void Btn_SkipNoBtnClick()
	{
		if (!player.isPlaying)
		{
			skipPanel.SetActive(false);
			player.Play();
		}
	}

	public void Btn_PlayBtnClick()
	{
		// The play and pause controls apply only to full-screen video ads, not rewarded ones.
		if (!isVideo && !player.isPlaying)
		{
			playBtn.gameObject.SetActive(false);
			player.Play();
		}
	}

	public void ResumeGame()
	{
		// Pauses a playing full-screen video and shows the play button, so Btn_PlayBtnClick can
		// continue it.
		if (!isVideo && player.isPlaying)
		{
			player.Pause();
			playBtn.gameObject.SetActive(true);
		}
	}
}
