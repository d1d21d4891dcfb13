/*
 * Tests buying bike upgrades in the garage: prices, levels and value labels, paying cash, the
 * cash-pack offer when short, the level-max message, and persistence across a restart. Scene
 * builds a fresh menu scene with the given cash and two bikes, the first owned, and keeps the
 * managers in fields for inspection. Each test calls HandleUpgradesUI for a bike first, so the
 * upgrade rows show that bike before any click.
 */
using UnityEngine;
using Xunit;

public class UpgradeTests
{
	UpgradeManager up;
	MotorManager motors;
	MenuManager menu;
	MenuGarageManager garage;
	MenuMessageManager box;
	TweenScale upgradeTween;

	/// <summary>
	/// Made as plain objects, not through TestScene.Add, and rebuilt after a restart so loaded
	/// levels land on new instances.
	/// </summary>
	static MotorManager Bikes()
	{
		MotorManager m = new GameObject("MotorManager").AddComponent<MotorManager>();
		m.motorProperties.Add(new GameObject("bike0").AddComponent<MotorProperties>());
		m.motorProperties.Add(new GameObject("bike1").AddComponent<MotorProperties>());
		m.motorProperties[0].isOwned = true;
		return m;
	}

	void Scene(int cash)
	{
		TestScene.New();
		motors = Bikes();
		up = TestScene.Upgrades();
		menu = TestScene.Fill(TestScene.Add<MenuManager>());
		MenuThumbnailManager thumbs = TestScene.Add<MenuThumbnailManager>();
		upgradeTween = TestScene.Add<TweenScale>("thumbnail", thumbs);
		// The tween aims at scale 2 but starts disabled, so any scale other than 1 after a
		// purchase shows the upgrade tween played.
		upgradeTween.to = Vector3.one * 2f;
		upgradeTween.enabled = false;
		thumbs.buyTweens = new UITweener[0];
		thumbs.upgradeTweens = new UITweener[] { upgradeTween };
		garage = TestScene.Add<MenuGarageManager>();
		garage.upgradeManager = up;
		TestScene.Fill(garage);
		garage.rightBtnTween = TestScene.Add<MenuItemTweener>("rightBtnTween", garage);
		garage.rightBtnTween.gameObject.SetActive(false);
		box = TestScene.Fill(TestScene.Add<MenuMessageManager>());
		box.messageBox.SetActive(false);
		TestScene.Add<PopupIAPManager>();
		TestScene.Add<AudioManager>();
		Adunion4Unity.Instance.AdandPayInit();
		GameStateManager.gameState = GameState.Menu;
		PlayerStats.totalCash = cash;
		TestScene.Play();
		TestScene.Run(0.02f);
	}

	[Fact]
	public void BuyingOnePowerUpgradeTakesCashRaisesLevelAndIsSaved()
	{
		Scene(2000);
		MotorProperties bike = motors.motorProperties[0];
		up.HandleUpgradesUI(bike);
		// Bike 0 is at level 0 of 3 with power 50 of a possible 55, and the next level costs 500.
		Assert.Equal(new[] { "500", "0", "3", "50", "55" }, new[] { up.power.lblUpgradePrice.text, up.power.lblLevelCur.text, up.power.lblLevelMax.text, up.power.lblCurValue.text, up.power.lblMaxValue.text });

		TestScene.Click(up.power.btnUpgrade);
		TestScene.Run(0.1f);

		// 2000 - 500 leaves 1500, shown with a thousands separator; the next power level costs 750
		// and handling is untouched.
		Assert.Equal(1500, (int)PlayerStats.totalCash);
		Assert.Equal(1, bike.powerUpgradeCur);
		Assert.Equal(0, bike.handlingUpgradeCur);
		Assert.Equal("750", up.power.lblUpgradePrice.text);
		Assert.Equal("1", up.power.lblLevelCur.text);
		Assert.Equal("1,500", menu.lblTotalCash.text);
		Assert.NotEqual(Vector3.one, upgradeTween.transform.localScale);
		Assert.False(box.messageBox.activeSelf);

		// After the restart, recreated bikes and reloaded settings must bring back both the cash
		// and the bought level.
		TestScene.Restart();
		motors = Bikes();
		Globals.InitializeSettings();
		Assert.Equal(1500, (int)PlayerStats.totalCash);
		Assert.Equal(1, motors.motorProperties[0].powerUpgradeCur);
	}

	[Fact]
	public void ShortOfCashOffersCashPackAndUnpaidKeepsEverything()
	{
		Scene(200);
		MotorProperties bike = motors.motorProperties[0];
		up.HandleUpgradesUI(bike);
		TestScene.Click(up.braking.btnUpgrade);

		Assert.Equal(200, (int)PlayerStats.totalCash);
		Assert.Equal(0, bike.brakingUpgradeCur);
		Assert.True(box.messageBox.activeSelf);
		// The offer passes 300, the 500 - 200 shortfall, with the pack amount and its price.
		Assert.Equal(LanguageHelper.GetMessageStoreSellCashText(300, 10000, TPIAPManager.cash1xPrice), box.lblMessage.text);
		Assert.Equal(LanguageHelper.GetBuyText(), box.lblOK.text);
		Assert.True(box.btnClose.gameObject.activeSelf);

		// The purchase fails here and shows the failure text; the second OK closes the box with
		// cash, level and price unchanged.
		TestScene.Click(box.btnOK);
		TestScene.Run(0.1f);
		Assert.Equal(LanguageHelper.GetMessageSpendCashFailText(), box.lblMessage.text);
		TestScene.Click(box.btnOK);
		TestScene.Run(0.1f);

		Assert.False(box.messageBox.activeSelf);
		Assert.Equal(200, (int)PlayerStats.totalCash);
		Assert.Equal(0, bike.brakingUpgradeCur);
		Assert.Equal("500", up.braking.lblUpgradePrice.text);
	}

	[Fact]
	public void MaxedBikeShowsLevelMaxExceptLastAndUnownedBikeShowsFullValues()
	{
		Scene(5000);
		MotorProperties first = motors.motorProperties[0], last = motors.motorProperties[1];

		// The unowned bike hides its upgrade buttons and shows handling at 50 of 65.
		up.HandleUpgradesUI(last);
		Assert.False(up.power.btnUpgrade.gameObject.activeSelf);
		Assert.False(up.braking.btnUpgrade.gameObject.activeSelf);
		Assert.Equal(new[] { "50", "65" }, new[] { up.handling.lblCurValue.text, up.handling.lblMaxValue.text });

		// Level 3 matches lblLevelMax, so each row swaps its buy panel for the max marker.
		first.powerUpgradeCur = first.handlingUpgradeCur = first.brakingUpgradeCur = 3;
		up.HandleUpgradesUI(first);
		Assert.True(up.power.maxObj.activeSelf);
		Assert.False(up.power.panelUpgradeBuy.activeSelf);
		// A maxed upgrade charges nothing, shows the level-max message and switches on the right
		// button tween.
		TestScene.Click(up.handling.btnUpgrade);
		TestScene.Run(0.1f);
		Assert.Equal(5000, (int)PlayerStats.totalCash);
		Assert.Equal(3, first.handlingUpgradeCur);
		Assert.True(box.messageBox.activeSelf);
		Assert.Equal(LanguageHelper.GetBikelevelmaxText(), box.lblMessage.text);
		Assert.True(garage.rightBtnTween.gameObject.activeSelf);

		TestScene.Click(box.btnOK);
		// The last bike, fully upgraded, gets neither a message nor a charge.
		last.isOwned = true;
		last.powerUpgradeCur = last.handlingUpgradeCur = last.brakingUpgradeCur = 3;
		up.HandleUpgradesUI(last);
		TestScene.Click(up.power.btnUpgrade);
		Assert.False(box.messageBox.activeSelf);
		Assert.Equal(5000, (int)PlayerStats.totalCash);
	}
}
