/*
 * Drives weather effects and effects tied to the motor. UpdateMotor binds to a motor, which it
 * finds by the Motor tag when given null. It parents the scrape sparks under the motor's ScrapePos
 * child. It creates rain or snow, and a light cast when the time of day is not Noon and quality is
 * Low, moving each new object into the game scene. FixedUpdate then keeps these effects on the
 * motor each step, scales them by speed, switches the scrape side and mutes weather in tunnels,
 * while Update steers the light cast. Weather and time of day are read from GameStateManager when
 * UpdateMotor runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class EffectManager : SingleMonoBehaviour<EffectManager>
{
	public GameObject rainPrefab;
	public GameObject cameraRainLensPrefab;
	public GameObject snowPrefab;

	public GameObject lightCastPrefab;

	public GameObject scrapeEffect;
	public GameObject speedEffect;

	private ParticleSystem cameraRainLensParticles;
	private ParticleSystem rainSplashParticles;
	private ParticleSystem rainParticles;
	private Transform rainTrans;
	private Transform snowTrans;
	private ParticleSystem snowParticles;

	private Transform lightCastTrans;

	private Transform scrapeEffectTrans;
	private ParticleSystem scrapeEffectParticles;
	private Transform scrapeParentTrans;

	private Transform speedEffectTrans;
	private ParticleSystem speedEffectParticles;

	private MotorMover motorMover;
	private Transform motorTrans;
	private bool isNight;
	/// <summary>
	/// Side the scrape anchor sits on now; FixedUpdate mirrors the anchor only when the scraping
	/// side differs from this.
	/// </summary>
	private bool isParentOnRight = true;
	/// <summary>
	/// Tunnel state FixedUpdate last saw; weather emission is rewritten only when it changes, and
	/// the delayed thunder sound also reads it.
	/// </summary>
	private bool isMotorInTunnel;
	/// <summary>
	/// Offsets from the motor, applied again every physics step so the weather emitters follow the
	/// rider.
	/// </summary>
	private Vector3 rainShiftVec = new Vector3(0f, 6f, 40f);
	private Vector3 snowShiftVec = new Vector3(0f, 8f, 50f);
	private Vector3 forwardVec = new Vector3(0f, 0f, 1f);
	private Vector3 upVec = new Vector3(0f, 1f, 0);

	/// <summary>
	/// Seconds of outdoor rain between thunder flashes; thunderTimer counts up to it.
	/// </summary>
	private float thunderInterval = 10f;
	private float thunderTimer;

	void Start()
	{
		UpdateMotor(null);
	}

	/// <summary>
	/// Can be called again for a new motor: sparks and the side flag are rebound, while weather and
	/// light objects that already exist are kept.
	/// </summary>
	public void UpdateMotor(MotorMover _motor)
	{
		if (_motor == null)
		{
			motorMover = GameObject.FindGameObjectWithTag("Motor").GetComponent<MotorMover>();
		}
		else
		{
			motorMover = _motor;
		}

		motorTrans = motorMover.transform;

		scrapeEffectTrans = scrapeEffect.transform;
		scrapeEffectParticles = scrapeEffect.GetComponent<ParticleSystem>();
		scrapeEffectParticles.Stop();
		scrapeParentTrans = motorTrans.Find("ScrapePos");
		// Matches the right-hand spark rotation set two lines below.
		isParentOnRight = true;
		scrapeEffectTrans.parent = scrapeParentTrans;
		scrapeEffectTrans.localPosition = Vector3.zero;
		scrapeEffectTrans.localRotation = Quaternion.Euler(0, 160f, 180f);
		scrapeEffectTrans.localScale = Vector3.one;

		// Speed streaks are turned off on Low quality or in rain, and FixedUpdate checks the same
		// conditions before using them.
		if (Globals.graphicsQuality == GraphicsQuality.Low || GameStateManager.isRaining)
		{
			speedEffect.SetActive(false);
		}
		else
		{
			speedEffectTrans = speedEffect.transform;
			speedEffectParticles = speedEffect.GetComponent<ParticleSystem>();
		}

		isNight = (GameStateManager.timeOfDay != TimeOfDay.Noon);

		if (isNight)
		{
			if (Globals.graphicsQuality == GraphicsQuality.Low)
			{
				// Created once; later calls reuse it.
				if (lightCastTrans == null)
				{
					lightCastTrans = Instantiate(lightCastPrefab).transform;
					SceneManager.MoveGameObjectToScene(lightCastTrans.gameObject, SceneManager.GetSceneByName(Globals.LoadGameSceneName));
				}
			}
		}

		// Rain and snow objects are each created only once, and rain takes priority over snow.
		if (GameStateManager.isRaining && rainTrans == null)
		{
			rainTrans = Instantiate(rainPrefab).transform;
			SceneManager.MoveGameObjectToScene(rainTrans.gameObject, SceneManager.GetSceneByName(Globals.LoadGameSceneName));
			rainTrans.position = motorTrans.position + rainShiftVec;

			var rainLensObject = Instantiate(cameraRainLensPrefab);
			SceneManager.MoveGameObjectToScene(rainLensObject, SceneManager.GetSceneByName(Globals.LoadGameSceneName));

			var rainLensTrans = rainLensObject.transform;
			// With no parent, this local position is the world position.
			rainLensTrans.localPosition = new Vector3(3330,3330, 0.22f);

			// Expects the first child of each prefab to hold the lens-drop and splash particle
			// systems.
			cameraRainLensParticles = rainLensTrans.GetChild(0).GetComponent<ParticleSystem>();
			rainSplashParticles = rainTrans.GetChild(0).GetComponent<ParticleSystem>();
			rainParticles = rainTrans.GetComponent<ParticleSystem>();
			SingleMonoBehaviour<AudioManager>.Instance.PlayRain();
		}
		else if (GameStateManager.isSnowing && snowTrans == null)
		{
			snowTrans = Instantiate(snowPrefab).transform;
			SceneManager.MoveGameObjectToScene(snowTrans.gameObject, SceneManager.GetSceneByName(Globals.LoadGameSceneName));
			snowTrans.position = motorTrans.position + snowShiftVec;
			snowParticles = snowTrans.GetComponent<ParticleSystem>();
		}

		// Random.Range with int arguments returns an int from 4 to 19, because the upper bound is
		// exclusive.
		thunderInterval = Random.Range(4, 20);
	}

	void FixedUpdate()
	{
		// Nothing runs until UpdateMotor has bound a motor.
		if (motorMover == null)
			return;

		if (Globals.graphicsQuality != GraphicsQuality.Low && !GameStateManager.isRaining)
		{
			// Fetched here when UpdateMotor left them unset because quality or rain differed at
			// that time.
			if (speedEffectTrans == null || speedEffectParticles == null)
			{
				speedEffectTrans = speedEffect.transform;
				speedEffectParticles = speedEffect.GetComponent<ParticleSystem>();
			}

			speedEffectTrans.position = motorTrans.position + forwardVec * 50f + upVec * 2f;
			// The rate is zeroed each step, so streaks only show in Started. For example, 100 km/h
			// gives 20 particles per second.
			speedEffectParticles.emissionRate = 0;
			if (GameStateManager.gameState == GameState.Started)
			{
				speedEffectParticles.emissionRate = (int)(motorMover.GetSpeedKmh() * 0.2f);
			}
		}

		if (motorMover.isScrapingLeft || motorMover.isScrapingRight)
		{
			if (!scrapeEffectParticles.isPlaying)
			{
				scrapeEffectParticles.Play();
			}

			// Left wins when both sides scrape. Switching mirrors the anchor's x by sign, so an x
			// of 0.4 becomes -0.4, and flips the spark yaw from 160 to -160.
			if (motorMover.isScrapingLeft)
			{
				if (isParentOnRight)
				{
					scrapeParentTrans.localPosition = new Vector3(-1f * Mathf.Abs(scrapeParentTrans.localPosition.x), scrapeParentTrans.localPosition.y, scrapeParentTrans.localPosition.z);
					scrapeEffectTrans.localRotation = Quaternion.Euler(0, -160f, 180f);
					isParentOnRight = false;
				}
			}
			else
			{
				if (!isParentOnRight)
				{
					scrapeParentTrans.localPosition = new Vector3(Mathf.Abs(scrapeParentTrans.localPosition.x), scrapeParentTrans.localPosition.y, scrapeParentTrans.localPosition.z);
					scrapeEffectTrans.localRotation = Quaternion.Euler(0, 160f, 180f);
					isParentOnRight = true;
				}
			}
		}
		else
		{
			if (scrapeEffectParticles.isPlaying)
			{
				scrapeEffectParticles.Stop();
			}
		}

		// Emission rates set on a change stay in place until the next change. The stored state
		// starts false, so starting outside a tunnel changes nothing.
		bool isInTunnel = SingleMonoBehaviour<TerrainManager>.Instance.isMotorInTunnel;

		if (isInTunnel != isMotorInTunnel)
		{
			if (GameStateManager.isRaining)
			{
				if (isInTunnel)
				{
					SingleMonoBehaviour<AudioManager>.Instance.StopRain();
					cameraRainLensParticles.emissionRate = 0;
					rainParticles.emissionRate = 0;
				}
				else
				{
					SingleMonoBehaviour<AudioManager>.Instance.PlayRain();
					cameraRainLensParticles.emissionRate = 10;
					rainParticles.emissionRate = 5000;
				}
			}
			else if (GameStateManager.isSnowing)
			{
				if (isInTunnel)
				{
					snowParticles.emissionRate = 0;
				}
				else
				{
					snowParticles.emissionRate = 200;
				}
			}

			isMotorInTunnel = isInTunnel;
		}

		if (GameStateManager.isRaining)
		{
			// At 100 km/h the start speed is -6.6.
			float currentSpeedKmh = motorMover.GetSpeedKmh();
			rainTrans.position = motorTrans.position + rainShiftVec;
			rainParticles.startSpeed = -0.066f * currentSpeedKmh;

			if (isInTunnel)
			{
				rainSplashParticles.emissionRate = 0;
				rainSplashParticles.startLifetime = 0.1f;
			}
			else
			{
				// Splash rate falls by 10 for each km/h: 1500 at rest, 500 at 100 km/h, none from
				// 150 km/h. Lifetime is 0.3 up to 20 km/h and 0.1 from 40 km/h.
				rainSplashParticles.emissionRate = Mathf.Clamp(1500f - 10f * currentSpeedKmh, 0f, 1500f);
				rainSplashParticles.startLifetime = Mathf.Clamp(0.5f - 0.01f * currentSpeedKmh, 0.1f, 0.3f);

				// Time only counts outside tunnels; inside FixedUpdate, Time.deltaTime gives the
				// fixed step.
				thunderTimer += Time.deltaTime;
				if (thunderTimer > thunderInterval)
				{
					// The flash comes now and the sound follows 0.8 to 2.2 seconds later. The
					// sound is skipped if by then the motor is in a tunnel or the game has left
					// Started.
					StartCoroutine(WaitAndPlayThunderSound());
					thunderTimer = 0;
					// A whole number from 10 to 29.
					thunderInterval = Random.Range(10, 30);
					SingleMonoBehaviour<InGameHUDManager>.Instance.AnimateThunder();
				}
			}
		}
		else if (GameStateManager.isSnowing)
		{
			snowTrans.position = motorTrans.position + snowShiftVec;
		}
	}

	/// <summary>
	/// Checks the tunnel state that FixedUpdate stored last, after the wait.
	/// </summary>
	IEnumerator WaitAndPlayThunderSound()
	{
		yield return new WaitForSeconds(Random.Range(0.8f, 2.2f));

		if (!isMotorInTunnel)
		{
			if (GameStateManager.gameState == GameState.Started)
			{
				SingleMonoBehaviour<AudioManager>.Instance.PlayThunder();
			}
		}
	}

	void Update()
	{
		// Same conditions under which UpdateMotor creates the light cast. It sits 6 units ahead in
		// z and 0.3 up, shifted sideways by a tenth of the handle rotation and turned by it; a
		// rotation of 20 shifts it by 2.
		if (isNight)
		{
			if (Globals.graphicsQuality == GraphicsQuality.Low)
			{
				lightCastTrans.position = new Vector3(motorMover.GetPosX() + motorMover.handleRotateAmount * 0.1f, 0.3f, motorMover.GetPosZ() + 6f);
				lightCastTrans.rotation = Quaternion.Euler(-90f, motorMover.handleRotateAmount, 0f);
			}
		}
	}
}
