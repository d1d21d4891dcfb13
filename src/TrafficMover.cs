/*
 * Drives one pooled traffic car along the road's z axis, moves it sideways between lanes, and
 * switches its lights. Activate resets the car for a new run, places it and increments
 * TrafficManager's shared activeTrafficVehicleCount; Deactivate parks it and, by default,
 * decrements that count. Update moves the car forward and slides it toward a chosen lane.
 * FixedUpdate runs only while the game has started and the car is active. It sets speed from the
 * vehicle ahead, starts lane changes, blinks the signals, reports close calls and deactivates the
 * car once it is out of range. SetMotor should be called before Activate, because Activate reads
 * motorMover.maxSpeed for same-direction cars.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TrafficMover : MonoBehaviour
{
  /// <summary>
  /// Makes sure a close call is reported at most once per activation; Activate clears it.
  /// </summary>
  private bool hasGivenOvertakeScore = false;
  /// <summary>
  /// One-shot guard for the StartSelector headlight flash, reset in Activate.
  /// </summary>
  private bool hasDoneSelector = false;
  public HornType hornType;
  /// <summary>
  /// Cached by SetMotor and added to halfWidth in the close-call sideways-distance test.
  /// </summary>
  private float motorHalfWidth;
  /// <summary>
  /// Reset to 0 at the start of each same-direction FixedUpdate step; brake lights turn on when it
  /// reaches 0.01.
  /// </summary>
  private float brakeVal = 0;
  /// <summary>
  /// Also reset to 0 each step, so one throttle ramp adds only throttleDamping * deltaTime; with a
  /// 0.02 s step that is 0.2.
  /// </summary>
  private float throttleVal = 0;

  [HideInInspector] public int trafficIndex = 0;
  [HideInInspector] public bool isActive = false;
  [HideInInspector] public bool isOnOppositeLane = false;
  [HideInInspector] public bool hasBeenHit = false;
  [HideInInspector] public bool canChangeLane = false;
  /// <summary>
  /// Index into the segment's lanes list, or into oppositeLanes in left-hand two-way mode.
  /// </summary>
  [HideInInspector] public int laneId = 0;
  /// <summary>
  /// Target lane index during a lane change; -1 whenever no change is in progress.
  /// </summary>
  [HideInInspector] public int occupyingLaneId = -1;
  /// <summary>
  /// Target local x for the lane change, taken from the segment's lane list.
  /// </summary>
  private float occupyingLaneX = 0;

  private GameObject stopLeftObj;
  private GameObject stopRightObj;
  private GameObject stopMiddleObj;
  private GameObject shortlightLeftObj;
  private GameObject shortlightRightObj;
  private GameObject backlightLeftObj;
  private GameObject backlightRightObj;
  private GameObject signalLeftObj;
  private GameObject signalRightObj;
  private GameObject lightGround;
  private Material lightMat;
  /// <summary>
  /// lightMat is assigned only when this is true, so every use of it is guarded by this flag.
  /// </summary>
  private bool isLightGroundActive = false;

  public List<GameObject> lightsForHighGfx = new List<GameObject>();
  public float wheelRadiusForHighGfx = 1;
  /// <summary>
  /// Reciprocal cached in Awake so the wheel turn rate is speed / radius; for example, radius 0.5
  /// and speed 10 gives 20 rad/s, about 1146 degrees per second.
  /// </summary>
  private float oneOverWheelRadiusForHighGfx = 1;
  public List<Transform> wheelsForHighGfx = new List<Transform>();

  private bool isSignalingLeft = false;
  private bool isSignalingRight = false;
  private float signalBlinkTime = 0.3f;
  private bool signalBlink = false;
  private float signalBlinkTimer = 0;

  private MotorMover motorMover;

  private Transform trans;

  private Transform shadowTrans;
  /// <summary>
  /// The shadow offsets and scale are stored as magnitudes so Activate can mirror them by sun side
  /// and driving direction.
  /// </summary>
  private float absShadowX;
  private float shadowY;
  private float absShadowZ;
  private float absScaleX;

  /// <summary>
  /// The car is deactivated when it falls this far behind the motor, or gets
  /// deactivationForwardDistance ahead of it once the tutorial is over.
  /// </summary>
  private float deactivationBackDistance = 50;
  private float deactivationForwardDistance = 450;

  public float halfWidth = 1.5f;
  public float frontLength = 5;
  /// <summary>
  /// Units per second of sideways movement, recomputed from curSpeed in StartChangingLane.
  /// </summary>
  private float laneChangeSpeed = 0.8f;
  /// <summary>
  /// Only change lanes when ahead of the motor by more than the min and less than the max distance;
  /// Activate and horning overwrite these values.
  /// </summary>
  private float laneChangeMinDistance = 20;
  private float laneChangeMaxDistance = 120;
  private float brakePower = 50;
  private float throttleDamping = 10;
  private float throttlePower = 16;
  private float targetSpeed = 16;
  [HideInInspector] public float curSpeed = 16;

  private Color lightColor = Color.white;

  private TrafficState trafficState = TrafficState.GoingForward;

  private void Awake()
  {
    oneOverWheelRadiusForHighGfx = 1f / wheelRadiusForHighGfx;

    trafficIndex = 0;
    isActive = false;
    isOnOppositeLane = false;
    hasBeenHit = false;
    canChangeLane = false;
    laneId = 0;
    occupyingLaneId = -1;
    occupyingLaneX = 0;
    signalBlinkTime = 0.3f;
    oldIsInTunnel = false;

    // The field initialisers are replaced here by values scaled with oneOverMsToKmhFactor.
    brakePower = 150 * GameStateManager.oneOverMsToKmhFactor;
    targetSpeed = 50 * GameStateManager.oneOverMsToKmhFactor;
    curSpeed = 50 * GameStateManager.oneOverMsToKmhFactor;

    trans = transform;

    // Keeps exactly one of the two shadow children and disables the other, depending on graphics
    // quality.
    if (Globals.graphicsQuality == GraphicsQuality.VeryLow)
    {
      shadowTrans = trans.Find("shadowHigh");
      trans.Find("shadow").gameObject.SetActive(false);
    }
    else
    {
      shadowTrans = trans.Find("shadow");
      trans.Find("shadowHigh").gameObject.SetActive(false);
    }
    absShadowX = Mathf.Abs(shadowTrans.localPosition.x);
    shadowY = shadowTrans.localPosition.y;
    absShadowZ = Mathf.Abs(shadowTrans.localPosition.z);
    absScaleX = shadowTrans.localScale.x;

    stopLeftObj = trans.Find("stop_left").gameObject;
    stopRightObj = trans.Find("stop_right").gameObject;
    Transform stopMiddleTran = trans.Find("stop_middle");
    if (stopMiddleTran != null)
    {
      stopMiddleObj = stopMiddleTran.gameObject;
    }
    shortlightLeftObj = trans.Find("shortlight_left").gameObject;
    shortlightRightObj = trans.Find("shortlight_right").gameObject;
    backlightLeftObj = trans.Find("backlight_left").gameObject;
    backlightRightObj = trans.Find("backlight_right").gameObject;

    signalLeftObj = trans.Find("signal_left").gameObject;
    signalRightObj = trans.Find("signal_right").gameObject;

    lightGround = trans.Find("tr_light_ground").gameObject;
    // The ground light is dropped on Low quality or at noon. Otherwise Renderer.material gives
    // this car its own material instance, so the alpha set in FixedUpdate affects only this car.
    if (Globals.graphicsQuality == GraphicsQuality.Low || GameStateManager.timeOfDay == TimeOfDay.Noon)
    {
      isLightGroundActive = false;
      lightGround.SetActive(false);
    }
    else
    {
      isLightGroundActive = true;
      lightMat = lightGround.GetComponent<Renderer>().material;
    }

    // Every light starts off; Activate later turns on the ones that fit the direction and time of
    // day.
    stopLeftObj.SetActive(false);
    stopRightObj.SetActive(false);
    if (stopMiddleObj != null)
    {
      stopMiddleObj.SetActive(false);
    }
    shortlightLeftObj.SetActive(false);
    shortlightRightObj.SetActive(false);
    backlightLeftObj.SetActive(false);
    backlightRightObj.SetActive(false);
    signalLeftObj.SetActive(false);
    signalRightObj.SetActive(false);

    SceneManager.MoveGameObjectToScene(gameObject, SceneManager.GetSceneByName(Globals.LoadGameSceneName));
  }

  void Start()
  {
    // On VeryLow quality, the extra lights start on only when it is raining.
    if (Globals.graphicsQuality == GraphicsQuality.VeryLow)
    {
      foreach (GameObject tGO in lightsForHighGfx)
      {
        tGO.SetActive(GameStateManager.isRaining);
      }
    }
  }

  /// <summary>
  /// Can be overwritten later, because Activate reassigns targetSpeed.
  /// </summary>
  public void SetTargetSpeed(float speed)
  {
    targetSpeed = speed;
  }

  private void Update()
  {
    // Runs during play, and also while the game-over panel is shown and the motor has not crashed,
    // so traffic keeps moving behind that panel.
    if (GameStateManager.gameState == GameState.Started || (!motorMover.isCrashed && SingleMonoBehaviour<InGameHUDManager>.Instance.isPanelGameOverActive))
    {
      // Oncoming cars move toward -z; Activate has already turned them 180 degrees.
      float fTempDirection = isOnOppositeLane ? -1 : 1;
      trans.localPosition += new Vector3(0, 0, fTempDirection * curSpeed * Time.deltaTime);

      // Slides sideways at laneChangeSpeed until the target x is reached or passed, then snaps to
      // it, commits laneId, clears occupyingLaneId and stops signalling.
      if (trafficState == TrafficState.ChangingLane)
      {
        // In left-hand two-way mode the lane order is reversed, so a higher-to-lower index change
        // moves toward +x; the branch below uses the normal order.
        if (Globals.driveOnLeft && GameStateManager.difficultyMode == DifficultyMode.TwoWay)
        {
          if (laneId > occupyingLaneId)
          {
            trans.localPosition += new Vector3(laneChangeSpeed * Time.deltaTime, 0, 0);
            if (trans.localPosition.x >= occupyingLaneX)
            {
              trans.localPosition = new Vector3(occupyingLaneX, 0, trans.localPosition.z);
              trafficState = TrafficState.GoingForward;
              laneId = occupyingLaneId;
              occupyingLaneId = -1;
              isSignalingLeft = false;
              isSignalingRight = false;
            }
          }
          else if (laneId < occupyingLaneId)
          {
            trans.localPosition -= new Vector3(laneChangeSpeed * Time.deltaTime, 0, 0);
            if (trans.localPosition.x <= occupyingLaneX)
            {
              trans.localPosition = new Vector3(occupyingLaneX, 0, trans.localPosition.z);
              trafficState = TrafficState.GoingForward;
              laneId = occupyingLaneId;
              occupyingLaneId = -1;
              isSignalingLeft = false;
              isSignalingRight = false;
            }
          }
          else
          {
            // Target equals the current lane: the change is cancelled without moving.
            trafficState = TrafficState.GoingForward;
            occupyingLaneId = -1;
            isSignalingLeft = false;
            isSignalingRight = false;
          }
        }
        else
        {
          if (laneId < occupyingLaneId)
          {
            trans.localPosition += new Vector3(laneChangeSpeed * Time.deltaTime, 0, 0);
            if (trans.localPosition.x >= occupyingLaneX)
            {
              trans.localPosition = new Vector3(occupyingLaneX, 0, trans.localPosition.z);
              trafficState = TrafficState.GoingForward;
              laneId = occupyingLaneId;
              occupyingLaneId = -1;
              isSignalingLeft = false;
              isSignalingRight = false;
            }
          }
          else if (laneId > occupyingLaneId)
          {
            trans.localPosition -= new Vector3(laneChangeSpeed * Time.deltaTime, 0, 0);
            if (trans.localPosition.x <= occupyingLaneX)
            {
              trans.localPosition = new Vector3(occupyingLaneX, 0, trans.localPosition.z);
              trafficState = TrafficState.GoingForward;
              laneId = occupyingLaneId;
              occupyingLaneId = -1;
              isSignalingLeft = false;
              isSignalingRight = false;
            }
          }
          else
          {
            trafficState = TrafficState.GoingForward;
            occupyingLaneId = -1;
            isSignalingLeft = false;
            isSignalingRight = false;
          }
        }
      }

      // Wheel meshes are spun only on VeryLow quality, in proportion to curSpeed.
      if (Globals.graphicsQuality == GraphicsQuality.VeryLow)
      {
        foreach (Transform tWheel in wheelsForHighGfx)
        {
          tWheel.Rotate(oneOverWheelRadiusForHighGfx * curSpeed * Mathf.Rad2Deg * Time.deltaTime, 0, 0);
        }
      }
    }
  }

  /// <summary>
  /// Last tunnel state, used to detect edges; Activate resets it to false, so a car activated
  /// inside a tunnel switches on its first step.
  /// </summary>
  bool oldIsInTunnel = false;
  void FixedUpdate()
  {
    // Time.deltaTime read inside FixedUpdate returns the fixed timestep.
    if (GameStateManager.gameState == GameState.Started && isActive)
    {
      // Fallback when SetMotor was never called.
      if(motorMover == null)
      {
        motorMover = FindObjectOfType<MotorMover>();
      }

      float motorPosZ = motorMover.GetPosZ();
      float posz = trans.localPosition.z;
      // Positive diff means the car is ahead of the motor.
      float diff = posz - motorPosZ;
      float fabsDiff = Mathf.Abs(diff);

      // The forward cutoff applies only after the tutorial; during it, cars far ahead are kept.
      if (posz < motorMover.GetPosZ() - deactivationBackDistance ||
        (posz > motorMover.GetPosZ() + deactivationForwardDistance && TrafficManager.tutorialOver == tutorialType.over))
      {
        Deactivate();
      }
      else
      {
        bool isInTunnel = SingleMonoBehaviour<TerrainManager>.Instance.IsInTunnel(posz);
        // Lights are switched only when the car enters or leaves a tunnel, not every step.
        if (isInTunnel != oldIsInTunnel)
        {
          if (Globals.graphicsQuality == GraphicsQuality.VeryLow && GameStateManager.isRaining)
          {
            foreach (GameObject tGO in lightsForHighGfx)
            {
              tGO.SetActive(!isInTunnel);
            }
          }

          // At noon the lamps are normally off, so they light only inside tunnels: rear lamps for
          // same-direction cars, front lamps for oncoming ones.
          if (GameStateManager.timeOfDay == TimeOfDay.Noon)
          {
            if (!isOnOppositeLane)
            {
              backlightLeftObj.SetActive(isInTunnel);
              backlightRightObj.SetActive(isInTunnel);
            }
            else
            {
              shortlightLeftObj.SetActive(isInTunnel);
              shortlightRightObj.SetActive(isInTunnel);
            }
          }

          oldIsInTunnel = isInTunnel;
        }

        // Signals blink only on same-direction cars. The phase flips every signalBlinkTime, which
        // Activate randomises between 0.25 and 0.45 s, so cars blink out of step.
        if (!isOnOppositeLane)
        {
          signalBlinkTimer += Time.deltaTime;
          if (signalBlinkTimer > signalBlinkTime)
          {
            signalBlink = !signalBlink;
            // SetActive is called only when the state actually changes.
            if(isSignalingLeft && signalBlink && signalLeftObj.activeSelf == false)
            {
              signalLeftObj.SetActive(true);
            }
            else if(!isSignalingLeft || !signalBlink)
            {
              if (signalLeftObj.activeSelf)
              {
                signalLeftObj.SetActive(false);
              }
            }
            if (isSignalingRight && signalBlink && signalRightObj.activeSelf == false)
            {
              signalRightObj.SetActive(true);
            }
            else if(!isSignalingRight || !signalBlink)
            {
              if(signalRightObj.activeSelf)
              {
                signalRightObj.SetActive(false);
              }
            }
            signalBlinkTimer = 0;
          }
        }

        // Close call: the car must be more than 2 units behind the motor, the race must be
        // running, the mode must not be Relax, and the motor must be above minOvertakeSpeed.
        if(!hasGivenOvertakeScore && diff < -2 && GameStateManager.gameState != GameState.Finished && GameStateManager.motorState == MotorState.Going && GameStateManager.gameMode != GameMode.Relax && motorMover.GetSpeedKmh() > GameStateManager.minOvertakeSpeed)
        {
          float range = trans.localPosition.x - motorMover.GetPosX();
          float frange = Mathf.Abs(range);
          // Sideways gap must be under both half widths plus 1.
          if (frange < halfWidth + motorHalfWidth + 1)
          {
            // realDiff measures from the car's front. With frontLength 5, diff -4 gives 1 and
            // scores, while diff -9 gives -4 and does not, so the scoring window is diff between
            // -8.5 and -2.
            float realDiff = diff + frontLength;
            if (realDiff > -3.5f)
            {
              SingleMonoBehaviour<AudioManager>.Instance.PlayTrafficPass();
              hasGivenOvertakeScore = true;
              // A negative range means the car is at smaller x than the motor; that side is passed
              // to CloseCall.
              SingleMonoBehaviour<GameManager>.Instance.CloseCall(range < 0);
            }
          }  
        }

        // At noon, an oncoming car 40 to 74 units ahead in the motor's own opposite lane flashes
        // its headlights once, using one of the StartSelector patterns.
        if (GameStateManager.timeOfDay == TimeOfDay.Noon && !hasDoneSelector && isOnOppositeLane && motorMover.isOnOppositeLane && laneId == motorMover.laneId && diff > 40 && diff < 74)
        {
          hasDoneSelector = true;
          StartCoroutine(StartSelector());
        }

        if (!isOnOppositeLane)
        {
          float distanceFromFrontCar;
          float speedOfFrontCar;
          bool frontCarHitBarrier;

          // Distance is measured from the car's front bumper (posz + frontLength); the three
          // results come back through the out parameters.
          SingleMonoBehaviour<TrafficManager>.Instance.GetFrontVehicleDistanceAndSpeed(trafficIndex, laneId, occupyingLaneId, posz + frontLength, out distanceFromFrontCar, out speedOfFrontCar, out frontCarHitBarrier);

          brakeVal = 0;
          throttleVal = 0;

          // A hit car turns on both signals as hazards and loses 30 * factor of speed per second
          // until it stops at 0.
          if (hasBeenHit)
          {
            isSignalingLeft = true;
            isSignalingRight = true;
            brakeVal = 1;
            curSpeed = Mathf.Max(0, curSpeed - 30 * GameStateManager.oneOverMsToKmhFactor * Time.deltaTime);
          }
          else if (frontCarHitBarrier)
          {
            // Speed is set straight to the front car's speed minus 3 * factor with no braking, so
            // brakeVal stays 0 and the brake lights stay off.
            curSpeed = Mathf.Max(0, speedOfFrontCar - 3 * GameStateManager.oneOverMsToKmhFactor);
          }
          else if (distanceFromFrontCar < 40)
          {
            // brakeVal rises as the gap shrinks: 40 gives 0, 20 gives 0.65, and about 9.2 or less
            // gives 1. The outer Max keeps speed at or above front speed minus 3 * factor, which
            // can raise speed when the car is already slower.
            brakeVal = Mathf.Clamp(1.3f - 0.0325f * distanceFromFrontCar, 0f, 1f);
            curSpeed = Mathf.Max(0, Mathf.Max(speedOfFrontCar - 3 * GameStateManager.oneOverMsToKmhFactor, curSpeed - brakeVal * brakePower * Time.deltaTime));
          }
          else
          {
            // With a clear road, the car speeds up toward targetSpeed and never goes above it.
            throttleVal = Mathf.Min(1f, throttleVal + throttleDamping * Time.deltaTime);
            curSpeed = Mathf.Min(targetSpeed, curSpeed + throttleVal * throttlePower * Time.deltaTime);
          }

          // The brake lights follow brakeVal and are switched only when their state changes.
          if (brakeVal < 0.01f)
          {
            if (stopLeftObj.activeSelf)
            {
              stopLeftObj.SetActive(false);
            }
            if (stopRightObj.activeSelf)
            {
              stopRightObj.SetActive(false);
            }
            if (stopMiddleObj != null && stopMiddleObj.activeSelf)
            {
              stopMiddleObj.SetActive(false);
            }
          }
          else
          {
            if (!stopLeftObj.activeSelf)
            {
              stopLeftObj.SetActive(true);
            }
            if (!stopRightObj.activeSelf)
            {
              stopRightObj.SetActive(true);
            }
            if (stopMiddleObj != null && !stopMiddleObj.activeSelf)
            {
              stopMiddleObj.SetActive(true);
            }
          }

          // should we change lane :
          if(motorMover.isHorning && !isOnOppositeLane && hornType != HornType.Truck && trafficState == TrafficState.GoingForward && laneId == motorMover.laneId && fabsDiff < 50)
          {
            // If the player horns within 50 units in the same lane, a non-truck car may move aside
            // anywhere from 0 to 150 units ahead.
            laneChangeMinDistance = 0;
            laneChangeMaxDistance = 150;
            canChangeLane = true;
          }
          // canChangeLane stays true until StartChangingLane clears it, so the change is tried
          // again each step while the car is in the window and the neighbouring lane is not
          // available.
          if (canChangeLane)
          {
            // Edge lanes can only move inward. Middle lanes pick a random neighbour when the
            // segment has more than two lanes. In left-hand two-way mode the oppositeLanes list is
            // used and the signal sides are mirrored.
            if (Globals.driveOnLeft && GameStateManager.difficultyMode == DifficultyMode.TwoWay)
            {
              if (posz > motorPosZ + laneChangeMinDistance && posz < motorPosZ + laneChangeMaxDistance)
              {
                TrafficSegment tempSegment = SingleMonoBehaviour<TrafficManager>.Instance.GetTrafficSegment();
                if (laneId == tempSegment.oppositeLanes.Count - 1)
                {
                  if (SingleMonoBehaviour<TrafficManager>.Instance.IsLaneAvailableOnPoint(laneId - 1, false, posz))
                  {
                    StartChangingLane(laneId - 1, tempSegment.oppositeLanes[laneId - 1]);
                    isSignalingRight = true;
                  }
                }
                else if (laneId == 0)
                {
                  if (SingleMonoBehaviour<TrafficManager>.Instance.IsLaneAvailableOnPoint(laneId + 1, false, posz))
                  {
                    StartChangingLane(laneId + 1, tempSegment.oppositeLanes[laneId + 1]);
                    isSignalingLeft = true;
                  }
                }
                else if (tempSegment.oppositeLanes.Count > 2)
                {
                  if (Random.Range(0, 2) == 0)
                  {
                    if (SingleMonoBehaviour<TrafficManager>.Instance.IsLaneAvailableOnPoint(laneId - 1, false, posz))
                    {
                      StartChangingLane(laneId - 1, tempSegment.oppositeLanes[laneId - 1]);
                      isSignalingRight = true;
                    }
                  }
                  else
                  {
                    if (SingleMonoBehaviour<TrafficManager>.Instance.IsLaneAvailableOnPoint(laneId + 1, false, posz))
                    {
                      StartChangingLane(laneId + 1, tempSegment.oppositeLanes[laneId + 1]);
                      isSignalingLeft = true;
                    }
                  }
                }
              }      
            }
            else
            {
              if (posz > motorPosZ + laneChangeMinDistance && posz < motorPosZ + laneChangeMaxDistance)
              {
                TrafficSegment tempSegment = SingleMonoBehaviour<TrafficManager>.Instance.GetTrafficSegment();
                if (laneId == tempSegment.lanes.Count - 1)
                {
                  if (SingleMonoBehaviour<TrafficManager>.Instance.IsLaneAvailableOnPoint(laneId - 1, false, posz))
                  {
                    StartChangingLane(laneId - 1, tempSegment.lanes[laneId - 1]);
                    isSignalingLeft = true;
                  }
                }
                else if (laneId == 0)
                {
                  if (SingleMonoBehaviour<TrafficManager>.Instance.IsLaneAvailableOnPoint(laneId + 1, false, posz))
                  {
                    StartChangingLane(laneId + 1, tempSegment.lanes[laneId + 1]);
                    isSignalingRight = true;
                  }
                }
                else if (tempSegment.lanes.Count > 2)
                {
                  if (Random.Range(0, 2) == 0)
                  {
                    if (SingleMonoBehaviour<TrafficManager>.Instance.IsLaneAvailableOnPoint(laneId - 1, false, posz))
                    {
                      StartChangingLane(laneId - 1, tempSegment.lanes[laneId - 1]);
                      isSignalingLeft = true;
                    }
                  }
                  else
                  {
                    if (SingleMonoBehaviour<TrafficManager>.Instance.IsLaneAvailableOnPoint(laneId + 1, false, posz))
                    {
                      StartChangingLane(laneId + 1, tempSegment.lanes[laneId + 1]);
                      isSignalingRight = true;
                    }
                  }
                }
              }
            }
          }
        }

        if (isLightGroundActive)
        {
          // Ground-light alpha fades with distance to the motor as (60 - d) / 60, clamped: d 0
          // gives 1, d 30 gives 0.5, and d 60 or more gives 0.
          lightColor.a = Mathf.Clamp01((60 - fabsDiff) * 0.0166666f);
          lightMat.SetColor("_Color", lightColor);
        }
      }
    }
  }

  /// <summary>
  /// Random.Range(0, 12) yields 0 to 11, and only 0 to 3 have patterns, so a flash happens in 4 of
  /// 12 draws. After each wait it checks isActive and stops if the car was deactivated in the
  /// meantime.
  /// </summary>
  IEnumerator StartSelector()
  {
    switch(Random.Range(0, 12))
    {
      // One long flash.
      case 0:
        shortlightLeftObj.SetActive(true);
        shortlightRightObj.SetActive(true);
        yield return new WaitForSeconds(0.65f);
        if (isActive)
        {
          shortlightLeftObj.SetActive(false);
          shortlightRightObj.SetActive(false);
        }
        break;

      // Short flash, then a long one.
      case 1:
        shortlightLeftObj.SetActive(true);
        shortlightRightObj.SetActive(true);
        yield return new WaitForSeconds(0.3f);
        if (isActive)
        {
          shortlightLeftObj.SetActive(false);
          shortlightRightObj.SetActive(false);
          yield return new WaitForSeconds(0.1f);
          if (isActive)
          {
            shortlightLeftObj.SetActive(true);
            shortlightRightObj.SetActive(true);
            yield return new WaitForSeconds(0.6f);
            if (isActive)
            {
              shortlightLeftObj.SetActive(false);
              shortlightRightObj.SetActive(false);
            }
          }
        }
        break;

      // Two short flashes, then a long one.
      case 2:
        shortlightLeftObj.SetActive(true);
        shortlightRightObj.SetActive(true);
        yield return new WaitForSeconds(0.3f);
        if (isActive)
        {
          shortlightLeftObj.SetActive(false);
          shortlightRightObj.SetActive(false);
          yield return new WaitForSeconds(0.1f);
          if (isActive)
          {
            shortlightLeftObj.SetActive(true);
            shortlightRightObj.SetActive(true);
            yield return new WaitForSeconds(0.3f);
            if (isActive)
            {
              shortlightLeftObj.SetActive(false);
              shortlightRightObj.SetActive(false);
              yield return new WaitForSeconds(0.1f);
              if (isActive)
              {
                shortlightLeftObj.SetActive(true);
                shortlightRightObj.SetActive(true);
                yield return new WaitForSeconds(0.6f);
                if (isActive)
                {
                  shortlightLeftObj.SetActive(false);
                  shortlightRightObj.SetActive(false);
                }
              }
            }
          }
        }
        break;

      // Longer flash, a slightly longer gap, then a long flash.
      case 3:
        shortlightLeftObj.SetActive(true);
        shortlightRightObj.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        if (isActive)
        {
          shortlightLeftObj.SetActive(false);
          shortlightRightObj.SetActive(false);
          yield return new WaitForSeconds(0.15f);
          if (isActive)
          {
            shortlightLeftObj.SetActive(true);
            shortlightRightObj.SetActive(true);
            yield return new WaitForSeconds(0.6f);
            if (isActive)
            {
              shortlightLeftObj.SetActive(false);
              shortlightRightObj.SetActive(false);
            }
          }
        }
        break;
    }
  }

  /// <summary>
  /// Sideways speed is 0.003 * curSpeed + 0.53, clamped to 0.5 to 1.2; curSpeed 20 gives 0.59 and
  /// 100 gives 0.83. Clearing canChangeLane stops FixedUpdate from starting another change.
  /// </summary>
  void StartChangingLane(int targetLaneId, float targetX)
  {
    trafficState = TrafficState.ChangingLane;
    occupyingLaneId = targetLaneId;
    occupyingLaneX = targetX;
    canChangeLane = false;
    laneChangeSpeed = Mathf.Clamp(0.003f * curSpeed + 0.53f, 0.5f, 1.2f);
  }

  /// <summary>
  /// Must run before FixedUpdate's close-call test reads motorHalfWidth.
  /// </summary>
  public void SetMotor(MotorMover mm)
  {
    motorMover = mm;
    motorHalfWidth = motorMover.GetHalfWidth();
  }

  /// <summary>
  /// Clears all per-activation state so a recycled car starts fresh. Same-direction cars get a
  /// random whole-number targetSpeed from 20% up to 50% of motorMover.maxSpeed (max exclusive),
  /// fixed at 5 during the tutorial; oncoming cars use a fixed speed. Cars start at full target
  /// speed.
  /// </summary>
  public void Activate(int idLane, bool isOppositeLane, Vector3 pos, bool _canChangeLane)
  {
    laneId = idLane;
    occupyingLaneId = -1;
    isOnOppositeLane = isOppositeLane;
    canChangeLane = _canChangeLane;
    occupyingLaneX = 0;
    signalBlinkTime = Random.Range(0.25f, 0.45f);
    if (canChangeLane)
    {
      laneChangeMinDistance = 20;
      laneChangeMaxDistance = Random.Range(60f, 150f);
    }
    trafficState = TrafficState.GoingForward;
    throttleVal = 0;
    brakeVal = 0;
    hasGivenOvertakeScore = false;
    hasDoneSelector = false;
    hasBeenHit = false;
    isSignalingLeft = false;
    isSignalingRight = false;
    signalBlink = false;
    signalBlinkTimer = 0;
    oldIsInTunnel = false;

    // Outside noon, head or tail lamps are on from the start.
    bool isLightOn = GameStateManager.timeOfDay != TimeOfDay.Noon;

    trans.localPosition = pos;

    float shadowZ;
    if (!isOppositeLane)
    {
      trans.rotation = Quaternion.Euler(0, 0, 0);
      shadowZ = -absShadowZ;
      targetSpeed = Random.Range((int)(motorMover.maxSpeed * 0.2f), (int)(motorMover.maxSpeed * 0.5f));
      if (TrafficManager.tutorialOver != tutorialType.over)
      {
        targetSpeed = 5;
      }
      curSpeed = targetSpeed;

      shortlightLeftObj.SetActive(false);
      shortlightRightObj.SetActive(false);
      backlightLeftObj.SetActive(isLightOn);
      backlightRightObj.SetActive(isLightOn);
    }
    else
    {
      trans.rotation = Quaternion.Euler(0, 180, 0);
      shadowZ = absShadowZ;
      targetSpeed = 50 * GameStateManager.oneOverMsToKmhFactor;
      curSpeed = targetSpeed;

      shortlightLeftObj.SetActive(isLightOn);
      shortlightRightObj.SetActive(isLightOn);
      backlightLeftObj.SetActive(false);
      backlightRightObj.SetActive(false);
    }
    stopLeftObj.SetActive(false);
    stopRightObj.SetActive(false);
    if (stopMiddleObj != null)
    {
      stopMiddleObj.SetActive(false);
    }
    signalLeftObj.SetActive(false);
    signalRightObj.SetActive(false);

    // Picks the shadow's x side and x-scale sign from the sun side. Oncoming cars negate both, and
    // also flip z, to cancel their 180-degree rotation, so in world space the shadow lands on the
    // same side for both directions.
    float shadowXMultiplier = 0;
    float shadowScaleXMultiplier = absScaleX;
    SunOrientation sunOrientation = SingleMonoBehaviour<WeatherManager>.Instance.GetActiveWeather().sunOrientation;
    if (sunOrientation == SunOrientation.Right)
    {
      shadowXMultiplier = -absShadowX;
      shadowScaleXMultiplier = absScaleX;
    }
    else
    {
      shadowXMultiplier = absShadowX;
      shadowScaleXMultiplier = -absScaleX;
    }
    if (isOppositeLane)
    {
      shadowXMultiplier = -shadowXMultiplier;
      shadowScaleXMultiplier = -shadowScaleXMultiplier;
    }

    shadowTrans.localPosition = new Vector3(shadowXMultiplier, shadowY, shadowZ);
    shadowTrans.localScale = new Vector3(shadowScaleXMultiplier, shadowTrans.localScale.y, 1);

    if (Globals.graphicsQuality == GraphicsQuality.VeryLow && GameStateManager.isRaining)
    {
      foreach (GameObject tGO in lightsForHighGfx)
      {
        tGO.SetActive(true);
      }
    }

    // Pairs with the decrement in Deactivate to keep activeTrafficVehicleCount balanced.
    gameObject.SetActive(true);
    isActive = true;
    SingleMonoBehaviour<TrafficManager>.Instance.activeTrafficVehicleCount++;
  }

  /// <summary>
  /// Pass false to hide the car without touching activeTrafficVehicleCount.
  /// </summary>
  public void Deactivate(bool decreaseVehicleCount = true)
  {
    // Parks the car far behind the playing area before hiding it.
    trans.localPosition = new Vector3(0, 0, -5000);
    gameObject.SetActive(false);
    isActive = false;
    if(decreaseVehicleCount)
    {
      SingleMonoBehaviour<TrafficManager>.Instance.activeTrafficVehicleCount--;
    }
  }

  /// <summary>
  /// Local x, in the same space as the lane positions.
  /// </summary>
  public float GetPosX()
  {
    return trans.localPosition.x;
  }

  public float GetPosZ()
  {
    return trans.localPosition.z;
  }
}
