/// <summary>
/// PlayerPrefs keys. motorOwned, motor…Upgrade and gloveOwned are prefixes followed by the index.
/// </summary>
public class SaveConstants
{
	/// <summary>
	/// Every value is the same text as its constant's name, and SaveManager pairs each one with one
	/// SaveHelper type. Changing a string moves its data to a new key: values stored under the old
	/// key are no longer read, and the Load then keeps the in-memory value. As const fields, the
	/// strings are compiled into every caller, so callers must be rebuilt after a change. The
	/// groups follow SaveManager's order: settings, controls, stats, actions, selections, per-index
	/// prefixes, ad counters, tutorials and promotion timers.
	/// </summary>
	public const string graphicsQuality = "graphicsQuality";
	public const string speedUnit = "speedUnit";
	public const string driveOnLeft = "driveOnLeft";
	public const string showBloodEffects = "showBloodEffects";
	public const string showDriveSafelyLabel = "showDriveSafelyLabel";

	/// <summary>
	/// Control keys: sensitivity and calibrationOffset hold floats, detachBrakes and invertControls
	/// hold bools, and throttleType, steeringType and gearType hold enum ints.
	/// </summary>
	public const string detachBrakes = "detachBrakes";
	public const string throttleType = "throttleType";
	public const string steeringType = "steeringType";
	public const string gearType = "gearType";
	public const string sensitivity = "sensitivity";
	public const string invertControls = "invertControls";
	public const string calibrationOffset = "calibrationOffset";

	/// <summary>
	/// Player totals and lifetime counters. The lifetime distance, opposing-lane, wheelie and
	/// max-speed keys hold floats, the two hasPermanent keys hold bools, and the rest hold ints.
	/// </summary>
	public const string totalCash = "totalCash";
	public const string totalGold = "totalGold";
	public const string totalKeys = "totalKeys";
	public const string extraLifeCount = "extraLifeCount";
	public const string failCounts = "failCounts";
	public const string experience = "experience";
	public const string level = "level";
	/// <summary>
	/// The four local best scores are ints, one for each pairing of endless or time-trial with
	/// one-way or two-way traffic.
	/// </summary>
	public const string localMaxScoreEndlessOneWay = "localMaxScoreEndlessOneWay";
	public const string localMaxScoreEndlessTwoWay = "localMaxScoreEndlessTwoWay";
	public const string localMaxScoreTimeTrialOneWay = "localMaxScoreTimeTrialOneWay";
	public const string localMaxScoreTimeTrialTwoWay = "localMaxScoreTimeTrialTwoWay";
	public const string lifetimeCash = "lifetimeCash";
	public const string lifetimeGold = "lifetimeGold";
	public const string lifetimePlayCount = "lifetimePlayCount";
	public const string lifetimePlayTime = "lifetimePlayTime";
	public const string lifetimeDistanceTraveled = "lifetimeDistanceTraveled";
	public const string lifetimeOpposingLaneTimer = "lifetimeOpposingLaneTimer";
	public const string lifetimeWheelieTimer = "lifetimeWheelieTimer";
	public const string lifetimeMaxSpeed = "lifetimeMaxSpeed";
	public const string lifetimeCrashes = "lifetimeCrashes";
	public const string lifetimeContinued = "lifetimeContinued";
	public const string lifetimeOvertakes = "lifetimeOvertakes";
	public const string lifetimePlayCountAboveMultistrada = "lifetimePlayCountAboveMultistrada";
	public const string hasPermanentDoubleCash = "hasPermanentDoubleCash";
	public const string hasPermanentRemoveAds = "hasPermanentRemoveAds";

	/// <summary>
	/// One-off action keys. firstTimeTheGameOpened and nextDailyBonusTime hold DateTime.ToBinary
	/// text, lastTakenDailyBonusDay and lastPlayCountWhenMoreAppsClicked hold ints, and the rest
	/// hold bools.
	/// </summary>
	public const string hasAgreedTerms = "hasAgreedTerms";
	public const string everConnectedToFacebook = "everConnectedToFacebook";
	public const string everLikedFacebook = "everLikedFacebook";
	public const string everFollowedInstagram = "everFollowedInstagram";
	public const string everSubscribedYoutube = "everSubscribedYoutube";
	public const string everRatedMe = "everRatedMe";
	public const string everClickedRateMeButton = "everClickedRateMeButton";
	public const string tryToConnectGPGSAtStart = "tryToConnectGPGSAtStart";
	public const string firstTimeTheGameOpened = "firstTimeTheGameOpened";
	public const string everOpenedProfileMenu = "everOpenedProfileMenu";
	public const string everOpenedCareerHelpMenu = "everOpenedCareerHelpMenu";
	public const string everSavedToCloud = "everSavedToCloud";
	public const string lastTakenDailyBonusDay = "lastTakenDailyBonusDay";
	public const string nextDailyBonusTime = "nextDailyBonusTime";
	public const string hasReceivedStarterKitRewards = "hasReceivedStarterKitRewards";
	public const string hasReceivedMiddleGiftBag = "hasReceivedMiddleGiftBag";
	public const string hasReceivedHighGiftBag = "hasReceivedHighGiftBag";
	public const string hasReceivedHolidayKitRewards = "hasReceivedHolidayKitRewards";
	public const string hasReceivedPremiumKitRewards = "hasReceivedPremiumKitRewards";
	public const string hasReceivedBestofKitRewards = "hasReceivedBestofKitRewards";
	public const string hasReceivedCashPromRewards = "hasReceivedCashPromRewards";
	public const string hasReceivedGoldPromRewards = "hasReceivedGoldPromRewards";
	public const string hasReceivedBikePromRewards = "hasReceivedBikePromRewards";
	public const string lastPlayCountWhenMoreAppsClicked = "lastPlayCountWhenMoreAppsClicked";

	/// <summary>
	/// lastSelectedGameMode stores GameStateManager.gameMode as an int, so the key's name differs
	/// from the field it fills.
	/// </summary>
	public const string selectedMotorIndex = "selectedMotorIndex";
	public const string lastSelectedGameMode = "lastSelectedGameMode";
	public const string selectedGloveIndex = "selectedGloveIndex";

	/// <summary>
	/// Prefixes: the list index is appended by string concatenation, so bike 1's ownership key is
	/// motorOwned1 and glove 0's is gloveOwned0. Saved data is tied to list position, so inserting
	/// a bike before others shifts saved ownership and upgrades onto different bikes.
	/// </summary>
	public const string motorOwned = "motorOwned";
	public const string motorPowerUpgrade = "motorPowerUpgrade";
	public const string motorHandlingUpgrade = "motorHandlingUpgrade";
	public const string motorBrakingUpgrade = "motorBrakingUpgrade";
	public const string gloveOwned = "gloveOwned";

	/// <summary>
	/// Ad counters: gamesPlayed fills a Globals field and the rest fill PlayerStats fields;
	/// timeForNextDailyVideoAward holds DateTime.ToBinary text.
	/// </summary>
	public const string gamesPlayed = "gamesPlayed";
	public const string gamesPlayedAfterLastAd = "gamesPlayedAfterLastAd";
	public const string lifetimeWatchedVideoCount = "lifetimeWatchedVideoCount";
	public const string isDailyVideoAwardActive = "isDailyVideoAwardActive";
	public const string timeForNextDailyVideoAward = "timeForNextDailyVideoAward";

	/// <summary>
	/// Tutorial flags, each a bool saved as 1 or 0 and read back by LoadTutorials.
	/// </summary>
	public const string everShownTutorialProfile = "everShownTutorialProfile";
	public const string everShownTutorialCloud = "everShownTutorialCloud";
	public const string everShownTutorialStarterKit = "everShownTutorialStarterKit";
	public const string everShownTutorialCashProm = "everShownTutorialCashProm";
	public const string everShownTutorialGoldProm = "everShownTutorialGoldProm";
	public const string everShownTutorialBikeProm = "everShownTutorialBikeProm";
	public const string everShownTutorialPowerUpgradeOnMission = "everShownTutorialPowerUpgradeOnMission";
	public const string everShownTutorialImpossibleMission = "everShownTutorialImpossibleMission";
	public const string everShownTutorialCareer = "everShownTutorialCareer";
	public const string everShownTutorialThrottle = "everShownTutorialThrottle";
	public const string everShownTutorialBrake = "everShownTutorialBrake";
	public const string everShownTutorialTimeLeft = "everShownTutorialTimeLeft";
	public const string everShownTutorialHighSpeed = "everShownTutorialHighSpeed";
	public const string everShownTutorialWheelie = "everShownTutorialWheelie";
	public const string everShownTutorialOvertake = "everShownTutorialOvertake";

	/// <summary>
	/// Promotion timers stored as floats; a value above zero, with its reward not yet received,
	/// makes the matching Load mark the offer available.
	/// </summary>
	public const string starterKitTime = "starterKitTime";
	public const string cashPromTime = "cashPromTime";
	public const string goldPromTime = "goldPromTime";
	public const string bikePromTime = "bikePromTime";
}
