/*
 * Holds player progress, statistics and flags as static fields shared across the game, with no
 * methods of its own. Currency, scores, lifetime statistics and purchase flags use the anti-cheat
 * library's Obscured types, which keep values masked in memory. One-off flags, tutorial markers,
 * timers and ad counters are plain fields. Every field takes its default when the type
 * initializes.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;

public class PlayerStats
{
    /// <summary>
    /// Balances read by PopupIAPManager to work out shortfalls. ObscuredInt converts implicitly to
    /// and from int, so arithmetic and comparisons read as with int.
    /// </summary>
    public static ObscuredInt totalCash = 0;

    public static ObscuredInt totalGold = 0;

    public static ObscuredInt totalKeys = 0;

    public static ObscuredInt extraLifeCount = 0;

    /// <summary>
    /// Plain int with no initializer, so it starts at 0.
    /// </summary>
    public static int failCounts;

    public static ObscuredInt experience = 0;

    /// <summary>
    /// The only int field that starts at 1 rather than 0.
    /// </summary>
    public static ObscuredInt level = 1;

    public static ObscuredInt localMaxScoreEndlessOneWay = 0;

    public static ObscuredInt localMaxScoreEndlessTwoWay = 0;

    public static ObscuredInt localMaxScoreTimeTrialOneWay = 0;

    public static ObscuredInt localMaxScoreTimeTrialTwoWay = 0;

    public static ObscuredInt lifetimeCash = 0;

    public static ObscuredInt lifetimeGold = 0;

    public static ObscuredInt lifetimePlayCount = 0;

    public static ObscuredInt lifetimePlayTime = 0;

    public static ObscuredFloat lifetimeDistanceTraveled = 0f;

    public static ObscuredFloat lifetimeOpposingLaneTimer = 0f;

    public static ObscuredFloat lifetimeWheelieTimer = 0f;

    public static ObscuredFloat lifetimeMaxSpeed = 0f;

    public static ObscuredInt lifetimeCrashes = 0;

    public static ObscuredInt lifetimeContinued = 0;

    public static ObscuredInt lifetimeOvertakes = 0;

    public static ObscuredInt lifetimePlayCountAboveMultistrada = 0;

    public static ObscuredBool hasAgreedTerms = false;

    public static ObscuredBool hasPermanentDoubleCash = false;

    /// <summary>
    /// When true, PopupAddManager neither requests nor shows interstitials.
    /// </summary>
    public static ObscuredBool hasPermanentRemoveAds = false;

    public static bool everConnectedToFacebook = false;

    public static bool everLikedFacebook = false;

    public static bool everFollowedInstagram = false;

    public static bool everSubscribedYoutube = false;

    public static bool everRatedMe = false;

    public static bool everClickedRateMeButton = false;

    /// <summary>
    /// Starts true, as does isDailyVideoAwardActive; every other bool, plain or Obscured, starts
    /// false.
    /// </summary>
    public static bool tryToConnectGPGSAtStart = true;

    /// <summary>
    /// DateTime.Now is read once, when the static fields initialize, so this and the other DateTime
    /// fields default to that moment in local time.
    /// </summary>
    public static DateTime firstTimeTheGameOpened = DateTime.Now;

    public static bool everOpenedProfileMenu = false;

    public static bool everOpenedCareerHelpMenu = false;

    public static bool everSavedToCloud = false;

    public static int lastTakenDailyBonusDay = 0;

    public static DateTime nextDailyBonusTime = DateTime.Now;

    /// <summary>
    /// The starter kit and the three promotion timers all start at 10800f, and each is followed by
    /// its hasReceived flag.
    /// </summary>
    public static float starterKitTime = 10800f;

    public static bool hasReceivedStarterKitRewards = false;

    public static bool hasReceivedMiddleGiftBag = false;

    public static bool hasReceivedHighGiftBag = false;

    public static bool hasReceivedHolidayKitRewards = false;

    public static bool hasReceivedPremiumKitRewards = false;

    public static bool hasReceivedBestofKitRewards = false;

    public static float cashPromTime = 10800f;

    public static bool hasReceivedCashPromRewards = false;

    public static float goldPromTime = 10800f;

    public static bool hasReceivedGoldPromRewards = false;

    public static float bikePromTime = 10800f;

    public static bool hasReceivedBikePromRewards = false;

    public static bool everShownTutorialProfile = false;

    public static bool everShownTutorialCloud = false;

    public static bool everShownTutorialStarterKit = false;

    public static bool everShownTutorialCashProm = false;

    public static bool everShownTutorialGoldProm = false;

    public static bool everShownTutorialBikeProm = false;

    public static bool everShownTutorialPowerUpgradeOnMission = false;

    public static bool everShownTutorialImpossibleMission = false;

    public static bool everShownTutorialCareer = false;

    public static bool everShownTutorialThrottle = false;

    public static bool everShownTutorialBrake = false;

    public static bool everShownTutorialTimeLeft = false;

    public static bool everShownTutorialHighSpeed = false;

    public static bool everShownTutorialWheelie = false;

    public static bool everShownTutorialOvertake = false;

    public static int lifetimeWatchedVideoCount = 0;

    public static bool isDailyVideoAwardActive = true;

    public static DateTime timeForNextDailyVideoAward = DateTime.Now;

    /// <summary>
    /// PopupAddManager.ShowPopupAd resets this to 0 after it shows an interstitial. It compares the
    /// value with 0 for menu ads and with 2 for in-game ads.
    /// </summary>
    public static int gamesPlayedAfterLastAd = 0;

    public static int lastPlayCountWhenMoreAppsClicked = 0;
}
