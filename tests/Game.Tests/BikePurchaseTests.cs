/*
 * Drives bike buying and upgrading through the real UI buttons. Race builds one race scene with
 * four bikes, the HUD, message box, trial box and upgrade panel, and keeps the shared pieces in
 * static fields that each test reads. Message boxes must be confirmed with OK before follow-up
 * effects happen: particles, the top-up refresh or the return to the menu. Store purchases are
 * answered through SwiftSDK.answerPaid and checked 0.02 s later. Saving is checked by restarting
 * and reloading stats.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class BikePurchaseTests
{
	static List<MotorProperties> bikes;
	static InGameHUDManager hud;
	static MenuMessageManager box;
	static BuyTrialMotormanager trial;

	// A race scene: bike 0 owned and selected, bike 1 for 1000 cash, bike 2 for 50 gold, bike 3 sold in the store.
	static PanelUpgradeManager Race()
	{
		TestScene.New();
		Adunion4Unity.Instance.AdandPayInit();
		MotorManager motors = TestScene.Add<MotorManager>();
		bikes = motors.motorProperties;
		for (int i = 0; i < 4; i++)
		{
			MotorProperties m = TestScene.Add<MotorProperties>("bike" + i);
			m.nickName = "Bike " + i;
			m.thumbnailName = "thumb" + i;
			m.powerBase = 50 + 10 * i;
			bikes.Add(m);
		}
		bikes[0].isOwned = true;
		bikes[1].price = 1000;
		bikes[2].price = 50;
		bikes[2].isGold = true;
		bikes[3].isIAP = true;
		bikes[3].iapId_Android = "bike3";
		hud = TestScene.Fill(TestScene.Add<InGameHUDManager>());
		box = TestScene.Fill(TestScene.Add<MenuMessageManager>());
		trial = TestScene.Fill(TestScene.Add<BuyTrialMotormanager>());
		TestScene.Add<PopupIAPManager>();
		TestScene.Add<AudioManager>();
		PanelUpgradeManager panel = TestScene.Fill(TestScene.Add<PanelUpgradeManager>());
		panel.upgradeMgr = TestScene.Upgrades(panel);
		TweenScale tween = panel.carSpriteTween.gameObject.AddComponent<TweenScale>();
		tween.from = Vector3.zero;
		tween.enabled = false;
		panel.buyParticles = new[] { TestScene.Add<ParticleSystem>("buyFx") };
		panel.upgradeParticles = new[] { TestScene.Add<ParticleSystem>("upgradeFx") };
		// Both effects start stopped, so isPlaying below shows exactly when a buy or an upgrade
		// starts them.
		panel.buyParticles[0].Stop();
		panel.upgradeParticles[0].Stop();
		hud.panelUpgradeMgr = panel;
		GameStateManager.gameState = GameState.Game;
		TestScene.Play();
		TestScene.Run(0.02f);
		return panel;
	}

	[Fact]
	public void CashBikeBoughtIsOwnedSelectedAndSaved()
	{
		PanelUpgradeManager panel = Race();
		PlayerStats.totalCash = 1500;
		PlayerStats.level = 2;
		PlayerStats.experience = 1500;
		panel.Show(true, bikes[1]);
		Assert.Equal(0.5f, panel.sldAvatarLevel.value);
		Assert.Equal(new[] { "1000", "65", "75", "10", "1,500" }, new[] { panel.labelPrice.text, panel.lblPowerCurMax.text, panel.lblPowerNextMax.text, panel.lblPowerDifference.text, panel.lblTotalCash.text });
		Assert.True(panel.cashIcon.activeSelf && !panel.goldIcon.activeSelf && !panel.usdIcon.activeSelf);

		TestScene.Click(panel.btnBuy);

		// 1500 − 1000 leaves 500. The bike becomes owned and selected, and the HUD buy button
		// hides.
		Assert.Equal(500, (int)PlayerStats.totalCash);
		Assert.True(bikes[1].isOwned);
		Assert.Equal(1, GameStateManager.selectedMotorIndex);
		Assert.False(hud.btnBuy.gameObject.activeSelf);
		Assert.Equal("Purchase successful!", box.lblMessage.text);
		// The buy effect waits for the success box's OK and fires only for that box; an unrelated
		// info box's OK does not restart it.
		Assert.False(panel.buyParticles[0].isPlaying);
		TestScene.Click(box.btnOK);
		Assert.True(panel.buyParticles[0].isPlaying);
		panel.buyParticles[0].Stop();
		box.Show(MessageBoxType.Info, "next", "OK", true);
		TestScene.Click(box.btnOK);
		Assert.False(panel.buyParticles[0].isPlaying);

		// Restarting and then loading shows that cash, the selection and ownership (key motorOwned
		// + index) were saved.
		TestScene.Restart();
		SaveManager.LoadPlayerStats();
		SaveManager.LoadSelectedMotorIndex();
		Assert.Equal(500, (int)PlayerStats.totalCash);
		Assert.Equal(1, GameStateManager.selectedMotorIndex);
		Assert.Equal(1, PlayerPrefs.GetInt(SaveConstants.motorOwned + 1, 0));
	}

	[Fact]
	public void GoldBikeTakesGoldAndShortCashOffersTopUpThatRefreshesThePanel()
	{
		PanelUpgradeManager panel = Race();
		PlayerStats.totalCash = 400;
		PlayerStats.totalGold = 60;
		panel.Show(true, bikes[2]);
		Assert.True(panel.goldIcon.activeSelf && !panel.cashIcon.activeSelf);
		TestScene.Click(panel.btnBuy);
		// Gold 60 − 50 leaves 10, and cash is untouched.
		Assert.Equal(10, (int)PlayerStats.totalGold);
		Assert.Equal(400, (int)PlayerStats.totalCash);
		Assert.True(bikes[2].isOwned);
		Assert.Equal(2, GameStateManager.selectedMotorIndex);
		TestScene.Click(box.btnOK);

		panel.Show(true, bikes[1]);
		TestScene.Click(panel.btnBuy);
		Assert.Equal(400, (int)PlayerStats.totalCash);
		Assert.False(bikes[1].isOwned);
		// 400 cash against a price of 1000 is 600 short, so the box offers a cash top-up instead
		// of buying.
		Assert.Equal("You need 600 more cash. Buy 10,000 cash for $0.99?", box.lblMessage.text);
		Assert.Equal("Cash1x", box.imgMessage.spriteName);

		// With a paid answer, OK pays; a frame later 400 + 10000 = 10400. The next OK refreshes
		// the panel total but never completes the bike purchase.
		SwiftSDK.answerPaid = true;
		TestScene.Click(box.btnOK);
		TestScene.Run(0.02f);
		Assert.Equal(10400, (int)PlayerStats.totalCash);
		TestScene.Click(box.btnOK);
		Assert.Equal("10,400", panel.lblTotalCash.text);
		Assert.False(bikes[1].isOwned);
	}

	[Fact]
	public void UnpaidStoreBikeStaysNotOwned()
	{
		PanelUpgradeManager panel = Race();
		panel.Show(true, bikes[3]);
		Assert.True(panel.usdIcon.activeSelf);
		Assert.Equal("$4.99", panel.labelPrice.text);
		TestScene.Click(panel.btnBuy);
		// With no paid answer set by this test, the wait box closes after a frame and the bike
		// stays unowned.
		Assert.Equal("Please wait...", box.lblMessage.text);
		TestScene.Run(0.02f);
		Assert.False(box.messageBox.activeSelf);
		Assert.False(bikes[3].isOwned);
	}

	[Fact]
	public void UpgradeTakesCashPlaysEffectsAndCloseChecksHudButton()
	{
		PanelUpgradeManager panel = Race();
		PlayerStats.totalCash = 1200;
		bool closed = false;
		// The upgrade-panel close (btnClose_2) runs this action and shows the hidden HUD upgrade
		// button again.
		panel.SetCloseAction(() => closed = true);
		bikes[0].powerUpgradeCur = 2;
		bikes[0].handlingUpgradeCur = bikes[0].brakingUpgradeCur = 3;
		hud.btnUpgrade.gameObject.SetActive(false);
		panel.Show(false, bikes[0]);
		TestScene.Run(0.02f);
		Assert.True(panel.upgradeObjPanel.activeSelf && !panel.buyObjPanel.activeSelf);
		TestScene.Click(panel.btnClose_2);
		Assert.True(closed && hud.btnUpgrade.gameObject.activeSelf);

		panel.Show(false, bikes[0]);

		// Raising power from 2 to 3 costs 1200 − 200 = 1000 cash and starts the upgrade effect.
		TestScene.Click(panel.upgradeMgr.power.btnUpgrade);
		Assert.Equal(200, (int)PlayerStats.totalCash);
		Assert.Equal(3, bikes[0].powerUpgradeCur);
		Assert.True(panel.upgradeParticles[0].isPlaying);
		TestScene.Run(0.5f);
		// The sprite tween starts from zero scale, so half a second in, x is expected to lie
		// between 0.4 and 0.6.
		Assert.InRange(panel.carSpriteTween.transform.localScale.x, 0.4f, 0.6f);

		// Closing with btnClose_1 hides the panel and, this time, leaves the HUD upgrade button
		// hidden.
		TestScene.Click(panel.btnClose_1);
		Assert.False(panel.gameObject.activeSelf);
		Assert.False(hud.btnUpgrade.gameObject.activeSelf);
	}

	[Fact]
	public void TrialBikeFollowsTheBuyRulesAndGoesHome()
	{
		Race();
		// Without a payment, a store bike bought from the trial box stays unowned.
		trial.Show(bikes[3]);
		TestScene.Click(trial.btn_Buy);
		TestScene.Run(0.02f);
		Assert.False(bikes[3].isOwned);

		PlayerStats.totalGold = 10;
		trial.Show(bikes[2]);
		Assert.Equal(new[] { "thumb2", "Bike 2", "50" }, new[] { trial.motorIcon.spriteName, trial.motorName.text, trial.labelPrice.text });
		Assert.True(trial.goldObj.activeSelf && !trial.usdObj.activeSelf);
		TestScene.Click(trial.btn_Buy);
		// 10 gold against a price of 50 is 40 short, so a gold top-up is offered.
		Assert.Equal("You need 40 more gold. Buy 70 gold for $4.99?", box.lblMessage.text);
		TestScene.Click(box.btnClose);

		PlayerStats.totalGold = 60;
		TestScene.Click(trial.btn_Buy);
		Assert.Equal(10, (int)PlayerStats.totalGold);
		Assert.True(bikes[2].isOwned);
		// A trial purchase keeps the race going until the success box's OK. That OK returns to the
		// menu through the inGameLoading scene, aimed at menuScene_1.
		Assert.Equal(GameState.Game, GameStateManager.gameState);
		TestScene.Click(box.btnOK);
		Assert.Equal(GameState.Menu, GameStateManager.gameState);
		Assert.Equal("inGameLoading", SceneManager.GetActiveScene().name);
		Assert.Equal("menuScene_1", InGameLoadScene.SceneName);

		GameStateManager.gameState = GameState.Game;
		trial.Show(bikes[1]);
		Assert.True(trial.btn_Buy.gameObject.activeSelf);
		// Closing the trial box also ends the race and returns to the menu state.
		TestScene.Click(trial.btn_Close);
		Assert.False(trial.gameObject.activeSelf);
		Assert.Equal(GameState.Menu, GameStateManager.gameState);
	}
}
