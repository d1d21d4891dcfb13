/*
 * Drives UI behaviours frame by frame and checks their timing: the overtake tutorial, panel
 * shaking and rolling, self-hiding objects, a sprite animation, a visibility check and the colour
 * picker. Obj makes named objects under the scene root with a chosen active state. LastChange
 * measures how long a shake lasts by stepping 0.02 frames and noting the last frame whose reading
 * changed. Several tests set Time.timeScale to 0 to show their timers still advance.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.Video;
using Xunit;

public class UiBehaviourTests
{
	static GameObject Obj(string name, bool active)
	{
		var go = new GameObject(name);
		go.transform.parent = TestScene.root.transform;
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// Returns -1 if the value never changes; read runs twice per frame, so a reader that also
	/// tracks a maximum sees every sample. A result of 22 means motion stopped after 23 frames,
	/// about 0.46 s.
	/// </summary>
	static int LastChange(Func<Vector3> read, int frames)
	{
		Vector3 prev = read();
		int last = -1;
		for (int i = 0; i < frames; i++)
		{
			EngineLoop.Frame(0.02f);
			if (!read().Equals(prev))
				last = i;
			prev = read();
		}
		return last;
	}

	[Fact]
	public void OverTakeTutorialShowsCloseAfterThreeSecondsAndResumesRace()
	{
		TestScene.New();
		TestScene.Add<InGameHUDManager>();
		UITexture target = TestScene.Add<UITexture>("Tutorial");
		VideoPlayer player = target.gameObject.AddComponent<VideoPlayer>();
		OverTakeTutorialManager tut = TestScene.Add<OverTakeTutorialManager>();
		tut.player = player;
		tut.tutorialVideo = new VideoClip("overtake", 5, 30);
		tut.target = target;
		tut.targetScale = target.gameObject.AddComponent<TweenScale>();
		tut.closeBtn = TestScene.Add<UIButton>("Close", target);
		tut.replayBtn = TestScene.Add<UIButton>("Replay", target);
		target.gameObject.SetActive(false);
		TestScene.Play();
		// Time is frozen from here on, yet the close button still appears between 2.9 and 3.1 s,
		// so the tutorial's waits run on unscaled time.
		Time.timeScale = 0f;
		GameStateManager.gameState = GameState.Game;

		tut.ShowOverTakeTutorial();
		TestScene.Run(2.9f);
		Assert.True(target.gameObject.activeInHierarchy && player.isPlaying);
		Assert.False(tut.closeBtn.gameObject.activeSelf);
		TestScene.Run(0.2f);
		Assert.True(tut.closeBtn.gameObject.activeInHierarchy);
		Assert.False(tut.replayBtn.gameObject.activeSelf);

		// By 5.1 s the clip has ended and replay shows; replay restarts playback and hides the
		// button again.
		TestScene.Run(2f);
		Assert.True(tut.replayBtn.gameObject.activeInHierarchy);
		TestScene.Click(tut.replayBtn);
		TestScene.Run(0.02f);
		Assert.True(player.isPlaying);
		Assert.False(tut.replayBtn.gameObject.activeSelf);

		TestScene.Click(tut.closeBtn);
		Assert.False(target.gameObject.activeSelf || player.isPlaying);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(GameState.Started, GameStateManager.gameState);
	}

	[Fact]
	public void ShakersMoveAroundTheirStartThenStop()
	{
		TestScene.New();
		PanelShaker shaker = TestScene.Add<PanelShaker>();
		shaker.transform.position = new Vector3(1, 2, 0);
		PanelRotator rotator = TestScene.Add<PanelRotator>();
		TestScene.Play();
		TestScene.Run(0.02f);

		shaker.Shake();
		float far = 0f;
		int last = LastChange(() => { far = Mathf.Max(far, Vector3.Distance(shaker.transform.position, new Vector3(1, 2, 0))); return shaker.transform.position; }, 50);
		// Shaking stops changing after frames 21 to 23, about 0.44 to 0.48 s, and never strays
		// more than 0.08 from the start.
		Assert.InRange(last, 21, 23);
		Assert.InRange(far, 0.01f, 0.08f);

		rotator.Shake();
		float roll = 0f;
		// For a turn about z the quaternion's z equals the sine of half the angle, so the upper
		// bound allows a roll of up to 25.08 degrees.
		last = LastChange(() => { roll = Mathf.Max(roll, Math.Abs(rotator.transform.localRotation.z)); return new Vector3(0, 0, rotator.transform.localRotation.z); }, 50);
		Assert.InRange(last, 30, 32);
		Assert.InRange(roll, 0.01f, (float)Math.Sin(25.08 * Math.PI / 360));
	}

	[Fact]
	public void DelaySetFalseStartsHiddenAndHidesAfterEachShowing()
	{
		TestScene.New();
		DelaySetFalse hidden = TestScene.Add<DelaySetFalse>();
		DelaySetFalse shown = TestScene.Add<DelaySetFalse>();
		shown.showStart = true;
		shown.showTime = 1f;
		TestScene.Play();
		Assert.False(hidden.gameObject.activeSelf);
		// With a 1 s show time it is visible at 0.9 and hidden by 1.1; reactivating restarts the
		// timer, checked twice.
		for (int i = 0; i < 2; i++)
		{
			TestScene.Run(0.9f);
			Assert.True(shown.gameObject.activeSelf);
			TestScene.Run(0.2f);
			Assert.False(shown.gameObject.activeSelf);
			shown.gameObject.SetActive(true);
		}
	}

	[Fact]
	public void PictureAnimationCyclesOnRealTimeAndPauses()
	{
		TestScene.New();
		TestScene.Add<MainManager>();
		UISprite sprite = TestScene.Add<UISprite>();
		PictureAnimation anim = sprite.gameObject.AddComponent<PictureAnimation>();
		anim.target = sprite;
		anim.pictureName = new[] { "a", "b", "c" };
		anim.startPlay = true;
		TestScene.Play();
		Time.timeScale = 0f;
		string seen = "";
		for (int i = 0; i < 4; i++)
		{
			// Sampling every 0.5 s in 0.125 steps gives b, c, a, b: one picture per 0.5 s from a,
			// wrapping after c, although time is frozen.
			TestScene.Run(0.5f, 0.125f);
			seen += sprite.spriteName;
		}
		Assert.Equal("bcab", seen);
		anim.SetAnimationPlay(false);
		TestScene.Run(2f, 0.125f);
		Assert.Equal("b", sprite.spriteName);
	}

	[Fact]
	public void CheckAnimationHidesTargetWhileAnyWatchedObjectIsActive()
	{
		TestScene.New();
		PanelUpgradeManager panel = TestScene.Add<PanelUpgradeManager>();
		panel.btnClose_1 = panel.btnClose_2 = panel.btnBuy = new UIButton();
		panel.carSpriteTween = panel.gameObject.AddComponent<UISprite>();
		TestScene.Add<InGameHUDManager>().panelUpgradeMgr = panel;
		CheckAnimation check = TestScene.Add<CheckAnimation>();
		check.obj_1 = Obj("one", false);
		// obj_3, obj_4 and obj_5 share one object, so toggling obj_5 covers all three.
		check.obj_3 = check.obj_4 = check.obj_5 = Obj("three", false);
		check.objList = new[] { Obj("listed", false) };
		check.target = Obj("target", false);
		TestScene.Play();
		EngineLoop.Frame(0.02f);
		Assert.True(check.target.activeSelf);
		bool Shown(GameObject watched, bool on)
		{
			watched.SetActive(on);
			EngineLoop.Frame(0.02f);
			return check.target.activeSelf;
		}
		// panel.gameObject is watched through the HUD's panelUpgradeMgr; each object hides the
		// target while active and shows it once inactive.
		foreach (GameObject watched in new[] { check.obj_1, panel.gameObject, check.obj_5, check.objList[0] })
		{
			Assert.False(Shown(watched, true));
			Assert.True(Shown(watched, false));
		}
	}

	[Fact]
	public void ColorPickerMovesThumbInsideWidgetAndReadsSpectrum()
	{
		TestScene.New();
		Camera cam = TestScene.Add<Camera>();
		cam.orthographic = true;
		cam.orthographicSize = 1f;
		UIWidget widget = TestScene.Add<UIWidget>();
		// With an orthographic half-height of 1 and the widget scaled by 1/360, a screen offset
		// from (640, 360) becomes the same local offset for the thumb.
		widget.transform.localScale = Vector3.one / 360f;
		MyColorPicker picker = widget.gameObject.AddComponent<MyColorPicker>();
		Transform thumb = TestScene.Add<UISprite>("Thumb", widget).transform;
		UITexture spectrum = TestScene.Add<UITexture>("Spectrum", widget);
		var tex = new Texture2D(10, 10);
		for (int x = 0; x < 10; x++)
			for (int y = 0; y < 10; y++)
				tex.SetPixel(x, y, new Color(x / 10f, y / 10f, 0, 1));
		spectrum.mainTexture = tex;
		BindingFlags own = BindingFlags.NonPublic | BindingFlags.Instance;
		typeof(MyColorPicker).GetField("colorSpectrum", own).SetValue(picker, spectrum);
		typeof(MyColorPicker).GetField("thumb", own).SetValue(picker, thumb.GetComponent<UISprite>());
		int changes = 0;
		EventDelegate.Add(picker.onChange, () => changes++);
		UICamera.currentCamera = cam;
		TestScene.Play();
		TestScene.Run(0.02f);
		Assert.Equal(new Color(0.5f, 0.5f, 0, 1), picker.Value);
		Assert.Equal(1, changes);

		UICamera.lastEventPosition = new Vector2(640 + 35, 360 - 25);
		picker.gameObject.SendMessage("OnPress", true);
		Assert.True(Vector3.Distance(new Vector3(35, -25, 0), thumb.localPosition) < 0.01f);
		// A thumb at (35, -25) reads pixel (8, 2), giving red 0.8 and green 0.2.
		Assert.Equal(new Color(0.8f, 0.2f, 0, 1), picker.Value);
		UICamera.lastEventPosition = new Vector2(2000, -50);
		picker.gameObject.SendMessage("OnPress", false);
		Assert.Equal(new Color(0.8f, 0.2f, 0, 1), picker.Value);

		for (int i = 0; i < 2; i++)
			picker.gameObject.SendMessage("OnDrag", new Vector2(5, 5));
		// After two drags the thumb sits clamped at the widget corner (50, -50), reading pixel (9,
		// 0).
		Assert.True(Vector3.Distance(new Vector3(50, -50, 0), thumb.localPosition) < 0.01f);
		Assert.Equal(new Color(0.9f, 0f, 0, 1), picker.Value);
		Assert.Equal(3, changes);

		// While inactive, SetThumbPosition still updates Value to pixel (0, 9) but raises no
		// onChange.
		picker.gameObject.SetActive(false);
		picker.SetThumbPosition(new Vector3(-50, 50, 0));
		Assert.Equal(new Color(0f, 0.9f, 0, 1), picker.Value);
		Assert.Equal(3, changes);
	}
}
