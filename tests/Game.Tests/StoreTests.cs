/*
 * Drives the gift-bag store and the purchase popups through fake ads and a payment SDK. Scene
 * wires the store's buttons and panels to their handlers, along with a message box and nine bikes.
 * Tests click buttons, wait 0.6 s for a panel to open, and set SwiftSDK.answerPaid to decide
 * whether a purchase succeeds. The results are then read from PlayerStats, from message text and
 * from which buttons are active.
 */
using UnityEngine;
using Xunit;

public class StoreTests
{
	static InGameStoreManager store;
	static MenuMessageManager box;
	static MotorManager motors;
	static UISprite banner;

	static GameObject Button(string name, EventDelegate.Callback onClick, Component parent = null)
	{
		UIButton b = TestScene.Add<UIButton>(name, parent);
		EventDelegate.Add(b.onClick, onClick);
		return b.gameObject;
	}

	static MenuItemTweener Panel(EventDelegate.Callback buy, EventDelegate.Callback close)
	{
		MenuItemTweener panel = TestScene.Add<MenuItemTweener>("panel");
		Button("buy", buy, panel);
		Button("close", close, panel);
		panel.gameObject.SetActive(false);
		return panel;
	}

	/// <summary>
	/// The gift banner and its close button, together with the nine bikes, give the store and the
	/// popups the objects they reach into. Index 3 and index 8 are bikes granted by bundles.
	/// </summary>
	static void Scene()
	{
		TestScene.New();
		Adunion4Unity.Instance.AdandPayInit();
		TestScene.Add<AudioManager>();
		TestScene.Add<PopupIAPManager>();
		FakeAdsManager ads = TestScene.Add<FakeAdsManager>();
		ads.gameTimeData = new GameTimeData();
		ads.useFakeAds = true;
		TestScene.Add<FakeAdsData>().bannerList = new[] { new FakeBannerData { adsPoint = AdTool.AdShowType.Ban_Gift } };
		FakeAdsTool tool = TestScene.Add<FakeAdsTool>();
		tool.bannerLayout = TestScene.Add<BannerLayoutManager>();
		banner = TestScene.Add<UISprite>("layout", tool.bannerLayout);
		TestScene.Add<UIButton>("btnClose", banner);
		tool.bannerLayout.layouts = new[] { banner };
		box = TestScene.Fill(TestScene.Add<MenuMessageManager>("MessageBox"));
		motors = TestScene.Add<MotorManager>();
		for (int i = 0; i < 9; i++)
		{
			motors.motorProperties.Add(TestScene.Add<MotorProperties>("bike" + i));
		}
		store = TestScene.Add<InGameStoreManager>();
		store.btnStarterKit = Button("starter", store.OnStarterKitButtonClicked);
		store.btnMiddleGift = Button("middle", store.OnMiddleGiftBagButtonClicked);
		store.btnHighGift = Button("high", store.OnHighGiftBagButtonClicked);
		store.panelStarterKit = Panel(store.OnStarterKitBuyClicked, store.OnStarterKitCloseClicked);
		store.panelMiddleGift = Panel(store.OnMiddleGiftBagBuyClicked, store.OnMiddleGiftBagCloseClicked);
		store.panelHighGift = Panel(store.OnHighGiftBagBuyClicked, store.OnHighGiftBagCloseClicked);
		TestScene.Play();
		TestScene.Run(0.02f);
	}

	static void Click(Component panel, string button) => TestScene.Click(panel.transform.Find(button));

	static void Frame() => TestScene.Run(0.02f);

	static string Text => box.lblMessage.text;

	[Fact]
	public void StarterKitPaidGrantsSavesAndOffersNextBundle()
	{
		Scene();
		store.ShowGiftBagButton();
		TestScene.Click(store.btnStarterKit.transform);
		TestScene.Run(0.6f);
		SwiftSDK.answerPaid = true;
		Click(store.panelStarterKit, "buy");
		// A paid purchase shows "Please wait..." at first and only grants its rewards on the
		// following frame.
		Assert.Equal("Please wait...", Text);
		Frame();
		Assert.Equal(10000, (int)PlayerStats.totalCash);
		Assert.Equal(10, (int)PlayerStats.totalGold);
		Assert.True(PlayerStats.hasPermanentRemoveAds && motors.motorProperties[3].isOwned);
		Assert.Equal("Purchase successful!", Text);
		Assert.True(box.btnOK.gameObject.activeSelf && store.btnMiddleGift.activeSelf && !store.btnStarterKit.activeSelf);
		TestScene.Restart();
		Assert.Equal(1, PlayerPrefs.GetInt(SaveConstants.motorOwned + 3, 0));
	}

	[Fact]
	public void GiftButtonFollowsCounterAndOtherBundlesPayOrFail()
	{
		Scene();
		GameObject[] buttons = { store.btnStarterKit, store.btnMiddleGift, store.btnHighGift };
		// Each case gives the stored show counter, the received flags for starter, middle and
		// high, the button index expected to show (-1 for none), and the counter afterwards. For
		// example, counter 3 with only the starter received shows the middle button and moves the
		// counter to 4.
		var cases = new (int id, bool s, bool m, bool h, int shown, int next)[] {
			(0, false, false, false, 0, 0), (3, true, false, false, 1, 4), (3, true, true, false, 2, 5),
			(4, false, true, true, 0, 6), (5, false, false, true, 0, 6), (5, true, false, true, 1, 7), (5, true, true, true, -1, 5) };
		foreach (var c in cases)
		{
			PlayerPrefs.SetInt("InGameGiftShowID", c.id);
			PlayerStats.hasReceivedStarterKitRewards = c.s;
			PlayerStats.hasReceivedMiddleGiftBag = c.m;
			PlayerStats.hasReceivedHighGiftBag = c.h;
			store.ShowGiftBagButton();
			for (int i = 0; i < 3; i++)
			{
				Assert.Equal(i == c.shown, buttons[i].activeSelf);
			}
			Assert.Equal(c.next, store.InGameGiftShowID);
		}

		PlayerStats.hasReceivedMiddleGiftBag = PlayerStats.hasReceivedHighGiftBag = false;
		store.ShowGiftBagButton();
		TestScene.Click(store.btnHighGift.transform);
		Click(store.panelHighGift, "close");
		TestScene.Run(0.6f);
		// Without a paid answer, buying shows no message and grants nothing. The panel, the banner
		// and the high-gift button all stay up.
		Click(store.panelHighGift, "buy");
		Frame();
		Assert.False(box.messageBox.activeSelf);
		Assert.True(store.panelHighGift.gameObject.activeSelf && banner.gameObject.activeSelf && store.btnHighGift.activeSelf);
		Assert.False(PlayerStats.hasReceivedHighGiftBag || motors.motorProperties[8].isOwned || PlayerStats.totalCash > 0);

		SwiftSDK.answerPaid = true;
		Click(store.panelHighGift, "buy");
		Frame();
		Assert.Equal(500000, (int)PlayerStats.totalCash);
		Assert.True(motors.motorProperties[8].isOwned && store.btnMiddleGift.activeSelf);
		PlayerStats.extraLifeCount = 3;
		TestScene.Click(store.btnMiddleGift.transform);
		TestScene.Run(0.6f);
		Click(store.panelMiddleGift, "buy");
		Frame();
		Assert.True(PlayerStats.hasPermanentDoubleCash && PlayerStats.hasPermanentRemoveAds);
		// The middle bundle grants permanent double cash and ad removal, and leaves extraLifeCount
		// at 1 where it was 3.
		Assert.Equal(1, (int)PlayerStats.extraLifeCount);
		Assert.DoesNotContain(buttons, b => b.activeSelf);
	}

	[Fact]
	public void OffersPickTierProductAndText()
	{
		Scene();
		PopupIAPManager popup = PopupIAPManager.Instance;
		PlayerStats.totalCash = 20000;
		popup.HandleCashPopup(85000, null, null, null);
		// 85,000 wanted with 20,000 held leaves a 65,000 shortfall, which is offered as the 70,000
		// tier at $4.99.
		Assert.Equal("You need 65,000 more cash. Buy 70,000 cash for $4.99?", Text);
		popup.HandleCashPopup(520001, null, null, null);
		Assert.Equal("Cash5x", box.imgMessage.spriteName);
		Assert.EndsWith("500,000 cash for $24.99?", popup.GetVideoBackMessageLabel(CashOrGold.Cash, 1));
		Assert.Equal("", popup.GetVideoBackMessageLabel(CashOrGold.Cash, 500000));

		PlayerStats.totalKeys = 1;
		popup.HandleUnlockCashPopup(40000, null, null, null);
		Assert.Equal("You need 20,000 more cash to unlock this.", Text);
		PlayerStats.totalKeys = 0;
		// Enough cash but no key brings up the Key image. Lacking both brings up the combined
		// message and turns on the bonus key after a cash purchase.
		popup.HandleUnlockCashPopup(20000, null, null, null);
		Assert.Equal("Key", box.imgMessage.spriteName);
		popup.HandleUnlockCashPopup(100000, null, null, null);
		Assert.Equal("You need a key and 80,000 more cash to unlock this.", Text);
		Assert.True(box.lblExtraText.gameObject.activeSelf && TPIAPManager.giveBonusKeyAfterCashPurchase);

		TPIAPManager.requestState = 1;
		popup.HandleUnlockGoldPopup(10, null, null, null);
		Assert.Equal("Not enough keys.", Text);
	}

	[Fact]
	public void PaidTopUpRerunsBlockedUpgrade()
	{
		Scene();
		UpgradeManager upgrades = TestScene.Upgrades();
		MotorProperties bike = motors.motorProperties[0];
		bike.isOwned = true;
		GameStateManager.gameState = GameState.Game;
		Frame();

		SwiftSDK.answerPaid = true;
		// The power upgrade is refused for lack of cash. Confirming the paid top-up then reruns
		// it, so one click ends at upgrade level 1 with 9500 cash left.
		TestScene.Click(upgrades.power.btnUpgrade);
		TestScene.Click(box.btnOK);
		Frame();
		Assert.Equal("Purchase successful!", Text);
		TestScene.Click(box.btnOK);
		Assert.Equal(1, bike.powerUpgradeCur);
		Assert.Equal(9500, (int)PlayerStats.totalCash);

		PopupIAPManager.Instance.HandleUnlockGoldPopup(30, null, null, null);
		TestScene.Click(box.btnOK);
		Frame();
		Assert.Equal(70, (int)PlayerStats.totalGold);
		Assert.Equal(1, (int)PlayerStats.totalKeys);
	}
}
