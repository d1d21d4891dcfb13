/*
 * Drives the main camera each LateUpdate from the MotorMover on this object, placing it at
 * parentTrans plus smoothed offsets: the field of view widens with speed, a forward offset follows
 * braking and wheelie state, a sideways strafe follows the bike's strafe, wheelie and look angle,
 * and the height follows the wheelie. Start must run first, as it caches the camera, the audio
 * manager, the MotorMover and the object tagged Head. Push hands the camera to that head's
 * rigidbody and throws it, Reset takes it back, and the Look methods set the yaw that LateUpdate
 * eases toward.
 */
using System;
using UnityEngine;
using LitJson;

public class CameraMover : MonoBehaviour
{
	MotorMover motorMover;
	
	// Strafe-related
	float oldStrafeX, oldStrafeZ;
	/// <summary>
	/// Rate for easing rotation and strafe; the Lerp factor is this times deltaTime, about 0.06 at
	/// 60 fps.
	/// </summary>
	float strafeDamping = 3.5f;

	float forwardDistance;
	
	// Look

	[HideInInspector]
	public float currentFollowDistance = -1;
	
	Transform cameraTrans, audioManagerTrans;
	public Transform parentTrans;
	
	GameObject headObj;
	Transform headTrans;
	Rigidbody headRigid;

	float wheelieHeightCoeff;
	float wheelieStrafeCoeff;
	float wheelieHeightTarget;
	
	float maxLookAngle = 45.0f;
	float currentLookAngle = 0.0f;
	float targetLookAngle = 0.0f;

	void Awake()
	{
		
	}
	
	void Start() 
    {
		cameraTrans = Camera.main.transform;
		audioManagerTrans = SingleMonoBehaviour<AudioManager>.Instance.transform;

		motorMover = GetComponent<MotorMover>();

		wheelieHeightCoeff = motorMover.wheelieCamHeightCoeff;

		wheelieStrafeCoeff = motorMover.wheelieCamStrafeCoeff;

		headObj = GameObject.FindGameObjectWithTag("Head");
		headTrans = headObj.transform;
		headRigid = headObj.GetComponent<Rigidbody>();	
		
		SetCameraClipPlane();
	}

	public void SetCameraClipPlane()
	{
		if(motorMover == null || cameraTrans == null)
			return;

		if(motorMover.gameObject.name.Contains("dodge_tomahawk"))
			cameraTrans.GetComponent<Camera>().nearClipPlane = 0.15f;
		else
			cameraTrans.GetComponent<Camera>().nearClipPlane = 0.15f;
	}

	void LateUpdate()
	{
		if (GameStateManager.gameState == GameState.Finished)
		{
			// Once the game is finished and the bike can no longer move, only the field of view
			// eases back to 60 and the camera's position and rotation are left alone.
			if ((motorMover.isCrashed || !InGameHUDManager.Instance.isPanelGameOverActive) && !motorMover.canMove)
			{
				Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, 60f, 10 * Time.deltaTime);
				return;
			}
		}
		
		// Field of view
		float forwardDistanceLimit = 0.15f;
		float brakeCoeff = 0.000010f;
		// Grows with braking input and speed and is capped at 0.15; a product of braking and km/h
		// of 15,000 reaches the cap.
		float brakeForwardDistance = GameStateManager.braking * motorMover.GetSpeedKmh() * brakeCoeff;
		brakeForwardDistance = Mathf.Min( brakeForwardDistance, forwardDistanceLimit );
		float forwardDistanceBrakeCoeffSpeed = 4.5f;
		float forwardDistanceCoeffSpeed = 0.5f;

		if (motorMover.wheelieState == WheelieState.None)
		{
			// With no wheelie the offset eases toward 0.06, which is 40% of the limit.
			forwardDistance = Mathf.Lerp(forwardDistance, forwardDistanceLimit * 0.4f, 3f * Time.deltaTime);
		}
		else if (InputController.Instance.brakePressed)
		{
			forwardDistance = Mathf.Lerp(forwardDistance, brakeForwardDistance, forwardDistanceBrakeCoeffSpeed * Time.deltaTime);
		}
		else
		{
			forwardDistance = Mathf.Lerp(forwardDistance, 0.0f, forwardDistanceCoeffSpeed * Time.deltaTime);
		}
		
		// For example, curSpeed 150 gives 64.995, about 65 degrees; the 70-degree ceiling is
		// reached near a curSpeed of 300.
		float speedFOV = Mathf.Clamp(motorMover.curSpeed * 0.0333f + 60, 60f, 70f);
		Camera.main.fieldOfView = speedFOV;
		
		// A wider view pushes the camera forward: at 65 degrees this adds 5/120, about 0.042.
		float radialOffset = forwardDistance + (Camera.main.fieldOfView - 60) / 120;
		Vector3 offsetTranslation = new Vector3(0, 0, radialOffset);
		Vector3 rotationTranslation = Vector3.zero;
		
		// Strafe
		float strafeTranslation = Mathf.Clamp(motorMover.curStrafe, -0.18f, 0.18f);
		// While wheeling, the strafe is pushed at least as far toward the wheeling side as the
		// wheelie value times its coefficient.
		if(motorMover.wheelieState == WheelieState.Wheeling)
		{
			if(motorMover.isWheelingRight)
				strafeTranslation = Mathf.Max( strafeTranslation, motorMover.curWheelieValue * wheelieStrafeCoeff );
			else
				strafeTranslation = Mathf.Min( strafeTranslation, -motorMover.curWheelieValue * wheelieStrafeCoeff );
		}
		// Looking sideways shifts the camera as well; at the full 45 degrees this adds 0.18.
		strafeTranslation += currentLookAngle * 0.004f;
		
		float oldStrafeCameraX = oldStrafeX;
		float oldStrafeCameraZ = oldStrafeZ;
		
		// Follow distance
		if(motorMover.wheelieState == WheelieState.None)
		{
			// Without a wheelie the height settles at 0.1 below parentTrans; while wheeling it
			// tracks the wheelie value three times as fast as in the other states.
			wheelieHeightTarget = Mathf.Lerp(wheelieHeightTarget, -0.1f, 3 * Time.deltaTime);
		}
		else if(motorMover.wheelieState == WheelieState.Wheeling)
		{
			wheelieHeightTarget = Mathf.Lerp(wheelieHeightTarget, motorMover.curWheelieValue * wheelieHeightCoeff, 
			                                 Time.deltaTime * 6);
		}
		else 
		{
			wheelieHeightTarget = Mathf.Lerp(wheelieHeightTarget, motorMover.curWheelieValue * wheelieHeightCoeff, 
			                                 Time.deltaTime * 2);
		}
		
		float cameraY = parentTrans.position.y + wheelieHeightTarget;
		oldStrafeCameraX = Mathf.Lerp(oldStrafeCameraX, strafeTranslation, strafeDamping * Time.deltaTime);
		
		Quaternion rotation = cameraTrans.rotation;
		rotation = Quaternion.Lerp(rotation, parentTrans.rotation, strafeDamping * Time.deltaTime);
		Vector3 eulerRotation = rotation.eulerAngles;

		currentLookAngle = Mathf.Lerp(currentLookAngle, targetLookAngle, 4 * Time.deltaTime);
		
		// Yaw is replaced by the look angle, not added to the parent's yaw, so only pitch and roll
		// follow parentTrans.
		eulerRotation.y = currentLookAngle;
		rotation.eulerAngles = eulerRotation;
		
		cameraTrans.rotation = rotation;
		
		cameraTrans.position = new Vector3(parentTrans.position.x + oldStrafeCameraX + offsetTranslation.x - rotationTranslation.x,
		                                   cameraY, 
		                                   parentTrans.position.z + oldStrafeCameraZ + offsetTranslation.z - rotationTranslation.z);
		
		oldStrafeX = oldStrafeCameraX;
		oldStrafeZ = oldStrafeCameraZ;
		
		// The audio manager copies the camera's local position only while the game is in play.
		if (GameStateManager.gameState == GameState.Game)
			audioManagerTrans.localPosition = cameraTrans.localPosition;
	}

	public void Push()
	{
		Vector3 cameraTransPosition = cameraTrans.position;
		headTrans.position = cameraTransPosition;
		headTrans.rotation = cameraTrans.rotation;
	
		// Once parented to the head, the camera rides that physics body until Reset.
		cameraTrans.parent = headTrans;
	
		float speedKmh = motorMover.GetSpeedKmh();
		// Force scales with speed: 80 km/h gives 16,000, below 50 km/h it stays at 10,000 and
		// above 125 km/h it stays at 25,000.
		float force = Mathf.Clamp(speedKmh * 200, 10000, 25000);

		// Pushes up and forward, leaning with horizontal input, at a point behind and below the
		// camera jittered by up to 0.5, so the head also spins.
		headRigid.AddForceAtPosition( new Vector3(motorMover.GetHorizontal() * 0.2f, 0.8f, 1f).normalized * force, cameraTransPosition - new Vector3( -motorMover.GetHorizontal(),0.5f, 2f ) - UnityEngine.Random.insideUnitSphere * 0.5f);
	}
	
	public void Reset() 
	{		
		// Unparents the camera, snaps it back to parentTrans and parks the head at (0, 5, -1000).
		cameraTrans.parent = null;
		cameraTrans.position = parentTrans.position;
		cameraTrans.rotation = parentTrans.rotation;
		
		headTrans.position = new Vector3(0, 5, -1000);
		headTrans.rotation = Quaternion.identity;
	}
	
	public void LookRight()
	{
		// LateUpdate eases currentLookAngle toward this with a factor of 4 times deltaTime.
		targetLookAngle = maxLookAngle;
	}
	public void LookLeft()
	{
		targetLookAngle = -maxLookAngle;
	}
	public void LookForward()
	{
		targetLookAngle = 0f;
	}
}
