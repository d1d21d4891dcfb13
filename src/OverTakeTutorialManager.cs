/*
 * Plays the overtake tutorial video in a popup. The player can close it once more than three
 * seconds have passed since it opened, or replay the video once it stops. Update polls the
 * VideoPlayer each frame to toggle the close and replay buttons, and closing asks InGameHUDManager
 * to resume the game.
 */
using UnityEngine;
using UnityEngine.Video;

public class OverTakeTutorialManager : MonoBehaviour
{
	private void Awake()
	{
		// Only the first instance becomes ins; later instances still wire up their own buttons.
		if (OverTakeTutorialManager.ins == null)
		{
			OverTakeTutorialManager.ins = this;
		}
		this.player.clip = this.tutorialVideo;
		EventDelegate.Add(this.closeBtn.onClick, new EventDelegate.Callback(this.Btn_CloseOnClick));
		EventDelegate.Add(this.replayBtn.onClick, new EventDelegate.Callback(this.Btn_ReplayOnClick));
		this.closeBtn.gameObject.SetActive(false);
		this.replayBtn.gameObject.SetActive(false);
	}
	public void ShowOverTakeTutorial()
	{
		this.target.gameObject.SetActive(true);
		this.closeBtn.gameObject.SetActive(false);
		this.targetScale.PlayForward();
		this.PlayVideo();
		// realtimeSinceStartup ignores Time.timeScale, so the three-second delay keeps counting
		// while timeScale is 0.
		this.time = Time.realtimeSinceStartup;
		this.playing = true;
	}
	public void Btn_CloseOnClick()
	{
		this.target.gameObject.SetActive(false);
		this.player.Stop();
		this.playing = false;
		SingleMonoBehaviour<InGameHUDManager>.Instance.overTakeTutorialResumeGame();
	}
	public void Btn_ReplayOnClick()
	{
		this.PlayVideo();
	}
	private void Update()
	{
		// The delay is measured from the last ShowOverTakeTutorial call, not from a replay, and
		// the button appears only while the video is playing.
		if (this.player.isPlaying && Time.realtimeSinceStartup - this.time > 3f)
		{
			this.closeBtn.gameObject.SetActive(true);
		}
		if (this.playing)
		{
			if (!this.player.isPlaying)
			{
				this.replayBtn.gameObject.SetActive(true);
				return;
			}
			this.replayBtn.gameObject.SetActive(false);
			return;
		}
		else
		{
			this.replayBtn.gameObject.SetActive(false);
		}
	}
	public void PlayVideo()
	{
		this.player.Play();
	}
	[HideInInspector]
	public static OverTakeTutorialManager ins;
	public VideoPlayer player;
	public VideoClip tutorialVideo;
	public UIButton closeBtn;
	public UIButton replayBtn;
	public UITexture target;
	public TweenScale targetScale;
	private float time;
	public bool playing;
}
