using UnityEngine;
using Xunit;

public class EffectsTests
{
	MotorMover motor;
	Transform scrapePos;
	EffectManager effects;
	InGameHUDManager hud;

	// A prefab with its particles on itself and on child 0.
	static GameObject Prefab(string name)
	{
		var go = new GameObject(name);
		go.AddComponent<ParticleSystem>();
		// The child is attached before its ParticleSystem is added so GetChild(0) finds it; the
		// tests read it as the splash or lens particles.
		new GameObject(name + "Child").transform.parent = go.transform;
		go.transform.GetChild(0).gameObject.AddComponent<ParticleSystem>();
		return go;
	}

	/// <summary>
	/// Everything is added before TestScene.Play. The Flash object starts inactive, so seeing it
	/// active later proves a thunder flash happened. ScrapePos sits 0.4 to the right of the motor.
	/// </summary>
	void Race()
	{
		TestScene.New();
		GameStateManager.gameState = GameState.Started;
		motor = TestScene.Add<MotorMover>("Motor");
		motor.gameObject.tag = "Motor";
		motor.curSpeed = 25f;
		scrapePos = new GameObject("ScrapePos").transform;
		scrapePos.parent = motor.transform;
		scrapePos.localPosition = new Vector3(0.4f, 0.2f, 0f);
		effects = TestScene.Add<EffectManager>();
		effects.rainPrefab = Prefab("Rain");
		effects.cameraRainLensPrefab = Prefab("Lens");
		effects.snowPrefab = Prefab("Snow");
		effects.lightCastPrefab = new GameObject("LightCast");
		effects.scrapeEffect = TestScene.Add<ParticleSystem>("Scrape").gameObject;
		effects.speedEffect = TestScene.Add<ParticleSystem>("Speed").gameObject;
		TestScene.Add<TerrainManager>().tunnels.Add(new Vector2(100f, 200f));
		TestScene.Add<AudioManager>();
		hud = TestScene.Add<InGameHUDManager>();
		hud.thunderFlashObj = new GameObject("Flash");
		hud.thunderFlashObj.SetActive(false);
		TestScene.Play();
	}

	[Fact]
	public void RainFollowsBikeSparksTakeScrapingSideAndTunnelStopsRain()
	{
		Race();
		GameStateManager.isRaining = true;
		TestScene.Run(1f);

		Transform rain = EngineLoop.Find("Rain(Clone)").transform;
		ParticleSystem rainPs = rain.GetComponent<ParticleSystem>();
		ParticleSystem splash = rain.GetChild(0).GetComponent<ParticleSystem>();
		Assert.Equal(motor.GetPosZ() + 40f, rain.position.z, 0.6f);
		// The expected start speed is -0.066 × 90 = -5.94, checked to three decimals.
		Assert.Equal(-0.066f * 90f, rainPs.startSpeed, 3);
		Assert.Equal(600f, splash.emissionRate, 1);

		ParticleSystem sparks = effects.scrapeEffect.GetComponent<ParticleSystem>();
		Assert.False(sparks.isPlaying);
		// The sparks are parented to ScrapePos before any scraping, so moving ScrapePos between
		// -0.4 and 0.4 is what shifts them to the scraping side.
		Assert.Equal(scrapePos, effects.scrapeEffect.transform.parent);
		motor.isScrapingLeft = true;
		TestScene.Run(0.1f);
		Assert.True(sparks.isPlaying);
		Assert.Equal(-0.4f, scrapePos.localPosition.x, 4);
		motor.isScrapingLeft = false;
		motor.isScrapingRight = true;
		TestScene.Run(0.1f);
		Assert.Equal(0.4f, scrapePos.localPosition.x, 4);
		motor.isScrapingRight = false;
		TestScene.Run(0.1f);
		Assert.False(sparks.isPlaying);

		// Race time reaches 1 + 0.3 + 3.5 = 4.8 s here and 9.3 s after the next run. At curSpeed
		// 25 that is about 120 and then 232 of travel, inside and then past the 100 to 200 tunnel.
		// Inside it, rain, splash and lens emission are 0; after it, rain is back to 5000.
		TestScene.Run(3.5f);
		Assert.True(SingleMonoBehaviour<TerrainManager>.Instance.isMotorInTunnel);
		Assert.Equal(0f, rainPs.emissionRate);
		Assert.Equal(0f, splash.emissionRate);
		Assert.Equal(0f, EngineLoop.Find("Lens(Clone)").transform.GetChild(0).GetComponent<ParticleSystem>().emissionRate);
		TestScene.Run(4.5f);
		Assert.False(SingleMonoBehaviour<TerrainManager>.Instance.isMotorInTunnel);
		Assert.Equal(5000f, rainPs.emissionRate);

		// The flash comes at no fixed time, so this polls for up to 1500 frames of 0.02 s (30 s)
		// and stops at the first activation.
		bool flashed = false;
		for (int i = 0; i < 1500 && !flashed; i++)
		{
			TestScene.Run(0.02f);
			flashed = hud.thunderFlashObj.activeSelf;
		}
		Assert.True(flashed);
	}

	[Fact]
	public void SnowAndStreaksFollowBikeLowNightLightFollowsHandlebar()
	{
		Race();
		GameStateManager.isSnowing = true;
		TestScene.Run(1f);
		Transform snow = EngineLoop.Find("Snow(Clone)").transform;
		Assert.Equal(motor.GetPosZ() + 50f, snow.position.z, 0.6f);
		Assert.Equal(motor.GetPosZ() + 50f, effects.speedEffect.transform.position.z, 0.6f);
		ParticleSystem streaks = effects.speedEffect.GetComponent<ParticleSystem>();
		Assert.Equal(18f, streaks.emissionRate);
		// At 5 s the motor is about 125 along, inside the tunnel, where snow emission is expected
		// to be 0.
		TestScene.Run(4f);
		Assert.Equal(0f, snow.GetComponent<ParticleSystem>().emissionRate);
		GameStateManager.gameState = GameState.Finished;
		TestScene.Run(0.1f);
		Assert.Equal(0f, streaks.emissionRate);

		// At low quality and at night, after UpdateMotor re-binds the motor, the streaks are
		// switched off and the snow clone is kept rather than respawned. With the handlebar turned
		// by 20, the light sits 2 to the side, at height 0.3 and 6 ahead.
		Globals.graphicsQuality = GraphicsQuality.Low;
		GameStateManager.timeOfDay = TimeOfDay.Night;
		effects.UpdateMotor(motor);
		motor.handleRotateAmount = 20f;
		TestScene.Run(0.1f);
		Assert.False(effects.speedEffect.activeSelf);
		Assert.Equal(snow, EngineLoop.Find("Snow(Clone)").transform);
		Transform light = EngineLoop.Find("LightCast(Clone)").transform;
		Assert.Equal(new Vector3(motor.GetPosX() + 2f, 0.3f, motor.GetPosZ() + 6f), light.position);
	}

	[Fact]
	public void PickupSpinsEatPlaysBurstAndGoesBehindBike()
	{
		TestScene.New();
		GameStateManager.gameState = GameState.Started;
		motor = TestScene.Add<MotorMover>("Motor");
		motor.curSpeed = 40f;
		TestScene.Add<GameManager>().motorMover = motor;
		CashGoldMover pickup = TestScene.Add<CashGoldMover>("Cash");
		pickup.transform.localPosition = new Vector3(0f, 0f, 40f);
		pickup.cashObj = new GameObject("Coin");
		pickup.cashObj.transform.parent = pickup.transform;
		ParticleSystem burst = TestScene.Add<ParticleSystem>("Burst", pickup);
		burst.Stop();
		pickup.particleObj = burst.gameObject;
		pickup.particle = new[] { burst };
		TestScene.Play();
		TestScene.Run(0.5f);
		Assert.Equal(Quaternion.Euler(0f, 0f, 25f).z, pickup.cashObj.transform.localRotation.z, 2);

		// After Eat, the coin is gone within one frame and the burst plays at local z 8. The
		// pickup itself still exists at 0.92 s and is gone by 1.62 s.
		pickup.Eat();
		TestScene.Run(0.02f);
		Assert.True(burst.isPlaying);
		Assert.Equal(8f, burst.transform.localPosition.z);
		// This uses == null instead of Assert.Null because a destroyed UnityEngine.Object compares
		// equal to null while the C# reference is still set.
		Assert.True(pickup.cashObj == null);
		TestScene.Run(0.9f);
		Assert.True(pickup != null);
		TestScene.Run(0.7f);
		Assert.True(pickup == null);
	}

	[Fact]
	public void CfxEffectsStopAfterDurationAndGoWhenParticlesDie()
	{
		TestScene.New();
		CFX_AutoStopLoopedEffect stop = TestScene.Add<CFX_AutoStopLoopedEffect>("Loop");
		ParticleSystem loop = stop.gameObject.AddComponent<ParticleSystem>();
		CFX_Demo_Translate demo = stop.gameObject.AddComponent<CFX_Demo_Translate>();
		stop.effectDuration = 1f;
		CFX_AutoDestructShuriken gone = TestScene.Add<CFX_AutoDestructShuriken>("Burst");
		ParticleSystem burst = gone.gameObject.AddComponent<ParticleSystem>();
		CFX_AutoDestructShuriken pooled = TestScene.Add<CFX_AutoDestructShuriken>("Pooled");
		pooled.OnlyDeactivate = true;
		ParticleSystem pooledPs = pooled.gameObject.AddComponent<ParticleSystem>();
		TestScene.Play();
		// With effectDuration 1, the loop still plays at 0.9 s and has stopped by 1.1 s.
		// Reactivating the object with the system replayed restarts the same countdown.
		TestScene.Run(0.9f);
		Assert.True(loop.isPlaying);
		TestScene.Run(0.2f);
		Assert.False(loop.isPlaying);
		Assert.False(demo.enabled);
		stop.gameObject.SetActive(false);
		loop.Play();
		stop.gameObject.SetActive(true);
		TestScene.Run(0.9f);
		Assert.True(loop.isPlaying);
		TestScene.Run(0.2f);
		Assert.False(loop.isPlaying);

		Assert.True(gone != null && pooled.gameObject.activeSelf);
		// Once their particles stop, within 0.52 s the plain object is destroyed and the
		// OnlyDeactivate one is only deactivated, so it can be reused.
		burst.Stop();
		pooledPs.Stop();
		TestScene.Run(0.52f);
		Assert.True(gone == null);
		Assert.True(pooled != null);
		Assert.False(pooled.gameObject.activeSelf);
		pooledPs.Play();
		pooled.gameObject.SetActive(true);
		TestScene.Run(1f);
		pooledPs.Stop();
		Assert.True(pooled.gameObject.activeSelf);
		TestScene.Run(0.52f);
		Assert.False(pooled.gameObject.activeSelf);
	}

	[Fact]
	public void ScreenEffectsFadeBlitGlowAndCubemapperLeaves()
	{
		TestScene.New();
		GUIDrawer fade = TestScene.Add<GUIDrawer>();
		fade.texture = new Texture();
		fade.duration = 2f;
		FinalBlit blit = TestScene.Add<Camera>("Camera").gameObject.AddComponent<FinalBlit>();
		blit.glowEffect = blit.gameObject.AddComponent<GlowEffect>();
		blit.glowEffect.postEffectsRenderTexture = new RenderTexture();
		GlowColorAnimation glow = TestScene.Add<GlowColorAnimation>();
		glow.glowMaterial = new Material();
		glow.colorB = Color.white;
		glow.speed = 0.25f;
		var cubemapper = TestScene.Add<Cubemapper.CubemapGenerator>();
		TestScene.Add<MotorMover>("Motor").gameObject.tag = "Motor";
		TestScene.Add<DebugStreamer>();
		TestScene.Play();
		TestScene.Run(1f);
		Assert.Same(fade.texture, GUI.lastTexture);
		Assert.Equal(0.5f, GUI.color.a, 3);
		Assert.Same(blit.glowEffect.postEffectsRenderTexture, Graphics.lastSource);
		// Glow speed 0.25 gives red 0.25 at 1 s. At 5 s it reads 0.75 rather than 1.25, so the
		// colour is expected to head back from white rather than clamp there.
		Assert.Equal(0.25f, glow.glowMaterial.GetColor("_GlowColorMult").r, 3);
		Assert.True(cubemapper == null);
		Assert.Equal(new[] { "Max Speed: 288", "Max Rpm: 10000", "Rpm: 0", "Gear: 0" }, GUILayout.texts);
		TestScene.Run(4f);
		Assert.Equal(0.75f, glow.glowMaterial.GetColor("_GlowColorMult").r, 3);
		Assert.True(fade == null);
	}
}
