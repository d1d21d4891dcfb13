/*
 * Checks the race camera, shake, menu tween and demo orbit by stepping a simulated scene and
 * comparing positions, angles and fields of view with expected numbers. Race builds a tagged main
 * camera, a bike carrying a CameraMover, an anchor child the camera tracks, and a tagged head
 * rigidbody, then starts play in the Started state. Private reads the shaker's inner float fields,
 * which have no public accessor.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class CameraTests
{
	Camera cam;
	MotorMover bike;
	Transform anchor;
	Rigidbody head;
	CameraMover mover;

	void Race()
	{
		TestScene.New();
		cam = TestScene.Add<Camera>("Main Camera");
		cam.gameObject.tag = "MainCamera";
		TestScene.Add<AudioManager>();
		TestScene.Add<InGameHUDManager>();
		TestScene.Add<InputController>();
		bike = TestScene.Add<MotorMover>("bike");
		mover = bike.gameObject.AddComponent<CameraMover>();
		anchor = new GameObject("anchor").transform;
		// The parent is set first and localPosition afterwards, so the anchor ends at (0, 1.5, -2)
		// relative to the bike.
		anchor.parent = bike.transform;
		anchor.localPosition = new Vector3(0, 1.5f, -2);
		mover.parentTrans = anchor;
		head = TestScene.Add<Rigidbody>("head");
		head.gameObject.tag = "Head";
		GameStateManager.gameState = GameState.Started;
		TestScene.Play();
	}

	/// <summary>
	/// If the field name is wrong, GetField returns null and the GetValue call throws.
	/// </summary>
	static float Private(object o, string name) =>
		(float)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);

	[Fact]
	public void CameraFollowsBikeWithSpeedFieldOfView()
	{
		Race();
		bike.curSpeed = 30;
		TestScene.Run(3);

		// 30 units/s for 3 s puts the bike at z 90. The view widens by 0.0333 per speed unit from
		// 60. The camera sits 0.1 below the anchor and (fov − 60)/120 + 0.06 ahead of it.
		Assert.Equal(90, bike.transform.position.z, 1);
		Assert.Equal(60 + 30 * 0.0333f, cam.fieldOfView, 3);
		Vector3 p = cam.transform.position;
		Assert.Equal(anchor.position.x, p.x, 3);
		Assert.Equal(anchor.position.y - 0.1f, p.y, 3);
		Assert.Equal(anchor.position.z + 0.06f + (cam.fieldOfView - 60) / 120, p.z, 3);
	}

	[Fact]
	public void MoverClampsWheeliesLooksAndListens()
	{
		Race();
		bike.curSpeed = 400;
		bike.curStrafe = -1;
		TestScene.Run(3);
		// 400 × 0.0333 would add 13.3 degrees, but the view is capped at 70. A full left strafe
		// shifts the camera 0.18 to the left.
		Assert.Equal(70, cam.fieldOfView, 3);
		Assert.Equal(anchor.position.x - 0.18f, cam.transform.position.x, 3);

		bike.curStrafe = 0;
		bike.wheelieState = WheelieState.Wheeling;
		bike.isWheelingRight = true;
		bike.curWheelieValue = 0.25f;
		TestScene.Run(3);
		Assert.Equal(anchor.position.x + 0.25f, cam.transform.position.x, 3);
		Assert.Equal(anchor.position.y + 0.25f, cam.transform.position.y, 3);

		bike.wheelieState = WheelieState.None;
		mover.LookRight();
		TestScene.Run(3);
		// Looking right turns the view to 45 degrees and shifts it 0.18 right. Looking left gives
		// 315, which is how eulerAngles reports −45.
		Assert.Equal(45, cam.transform.rotation.eulerAngles.y, 1);
		Assert.Equal(anchor.position.x + 0.18f, cam.transform.position.x, 2);
		mover.LookLeft();
		TestScene.Run(3);
		Assert.Equal(315, cam.transform.rotation.eulerAngles.y, 1);

		Transform listener = AudioManager.Instance.transform;
		Assert.Equal(Vector3.zero, listener.localPosition);
		GameStateManager.gameState = GameState.Game;
		TestScene.Run(0.1f);
		// The audio listener copies the camera's local position only once the state is Game.
		Assert.Equal(cam.transform.localPosition, listener.localPosition);
	}

	[Fact]
	public void PushThrowsHeadAndResetPutsBack()
	{
		Race();
		bike.curSpeed = 80 / 3.6f;
		TestScene.Run(1);
		Vector3 pose = cam.transform.position;
		// 80/3.6 is 80 km/h in units per second. Push parents the camera to the head at the
		// camera's own pose and throws the head at 16000 at this speed and 25000 at speed 50.
		mover.Push();
		Assert.Same(head.transform, cam.transform.parent);
		Assert.Equal(0, Vector3.Distance(pose, head.transform.position), 3);
		Assert.Equal(0, Vector3.Distance(pose, cam.transform.position), 3);
		Assert.Equal(16000, head.velocity.magnitude, 0);
		head.velocity = Vector3.zero;
		bike.curSpeed = 50;
		mover.Push();
		Assert.Equal(25000, head.velocity.magnitude, 0);

		bike.curSpeed = 400;
		TestScene.Run(1);
		// Once finished and crashed, the camera stops following: the bike moves 50 ahead, the
		// camera stays put and the view returns to 60.
		GameStateManager.gameState = GameState.Finished;
		bike.isCrashed = true;
		bike.canMove = false;
		Vector3 still = cam.transform.position;
		bike.transform.position += new Vector3(0, 0, 50);
		TestScene.Run(1);
		Assert.Equal(60, cam.fieldOfView, 2);
		Assert.Equal(still, cam.transform.position);

		// Reset unparents the camera back to the anchor and parks the head at (0, 5, -1000).
		mover.Reset();
		Assert.Null(cam.transform.parent);
		Assert.Equal(anchor.position, cam.transform.position);
		Assert.Equal(new Vector3(0, 5, -1000), head.transform.position);
	}

	[Fact]
	public void ShakerCopiesSkyAndEasesShake()
	{
		TestScene.New();
		cam = TestScene.Add<Camera>("Main Camera");
		cam.gameObject.tag = "MainCamera";
		CameraShaker shaker = cam.gameObject.AddComponent<CameraShaker>();
		shaker.skyCamera = TestScene.Add<Camera>("Sky Camera");
		TestScene.Play();
		cam.transform.rotation = Quaternion.Euler(10, 20, 0);
		cam.fieldOfView = 65;
		shaker.CrashWithSpeed(100);
		TestScene.Run(1);
		Assert.Equal(65, shaker.skyCamera.fieldOfView);
		// Quaternion defines no == or Equals, so Assert.Equal needs the exact same four floats
		// here.
		Assert.Equal(cam.transform.rotation, shaker.skyCamera.transform.rotation);
		Assert.Equal(0.05f, Private(shaker, "curShakeAmount"), 5);

		GameStateManager.gameState = GameState.Started;
		shaker.ShakeWithSpeed(200);
		TestScene.Run(2);
		Assert.Equal(0.001f, Private(shaker, "curShakeAmount"), 5);
		Assert.Equal(220, Private(shaker, "curSpeed"), 2);
		shaker.FallShake(1000);
		Assert.Equal(1, Private(shaker, "curSpeed"), 5);

		GameStateManager.gameState = GameState.Finished;
		TestScene.Run(2);
		Assert.Equal(0, Private(shaker, "curShakeAmount"), 5);
		Assert.Equal(0, Private(shaker, "curRotationAmount"), 5);
	}

	[Fact]
	public void TweenerMovesAndExtrasTurn()
	{
		TestScene.New();
		CameraTweener tw = TestScene.Add<CameraTweener>("Menu Camera");
		tw.closePosition = new Vector3(0, 0, 1);
		tw.normalPosition = new Vector3(0, 0, 5);
		tw.farPosition = new Vector3(0, 0, 10);
		tw.MoveToNormal(0, false);
		tw.MoveToClose(0.2f, true);
		TestScene.Play();
		TestScene.Run(0.02f);
		// The later MoveToClose wins. The camera starts at farPosition and holds there for 0.2 s
		// with buttons blocked. It is between the two at 0.42 s and reaches closePosition by 0.82
		// s.
		Assert.Equal(tw.farPosition, tw.transform.localPosition);
		Assert.False(MenuGlobals.IsButtonsReady());
		TestScene.Run(0.2f);
		Assert.Equal(tw.farPosition, tw.transform.localPosition);
		TestScene.Run(0.2f);
		Assert.InRange(tw.transform.localPosition.z, 1.5f, 9.5f);
		TestScene.Run(0.4f);
		Assert.Equal(tw.closePosition, tw.transform.localPosition);
		Assert.True(MenuGlobals.IsButtonsReady());

		Time.timeScale = 0;
		tw.MoveToFar(0, false);
		// The move completes even with Time.timeScale at 0.
		TestScene.Run(0.6f);
		Assert.Equal(tw.farPosition, tw.transform.localPosition);

		Camera ortho = TestScene.Add<Camera>();
		ortho.orthographicSize = 3;
		ortho.transform.position = new Vector3(1, 2, 3);
		Bounds b = ortho.OrthographicBounds();
		Assert.Equal(new Vector3(1, 2, 3), b.center);
		// orthographicSize is half the height, so the height is 6 and the width is 6 × 1280/720;
		// the depth is 0.
		Assert.Equal(new Vector3(6 * 1280f / 720, 6, 0), b.size);

		Time.timeScale = 1;
		CFX_Demo_RotateCamera turner = TestScene.Add<CFX_Demo_RotateCamera>();
		turner.rotationCenter = new GameObject("centre").transform;
		turner.rotationCenter.position = new Vector3(1, 0, 0);
		turner.transform.position = new Vector3(11, 0, 0);
		TestScene.Run(3);
		// The radius around (1, 0, 0) is 10. Three seconds end a quarter turn away at (1, 0, −10),
		// and clearing the static rotating flag holds it there.
		Assert.Equal(0, Vector3.Distance(new Vector3(1, 0, -10), turner.transform.position), 2);
		CFX_Demo_RotateCamera.rotating = false;
		TestScene.Run(1);
		Assert.Equal(0, Vector3.Distance(new Vector3(1, 0, -10), turner.transform.position), 2);
	}
}
