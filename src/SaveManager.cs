/*
 * Each data group has a Load and Save pair that walks the same fields through the same
 * SaveConstants keys with the same SaveHelper type. A field added to one method must therefore
 * also be added to its partner and, if the partner is private, to SaveAllGameData's list. Loads
 * pass each field's current value as the default, so defaults must be set before a Load runs.
 * Every Load is public and callers choose the order. Order matters in two places: LoadLockInfo
 * needs a MotorManager instance, and the promotion time loads read the reward flags that
 * LoadPlayerActions fills.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Moves the game state to and from PlayerPrefs. Each Save writes its part in memory;
/// SaveAllGameData writes every part and stores PlayerPrefs. A Load whose key was never saved keeps
/// the current value, so a first start keeps the defaults.
/// </summary>
public class SaveManager
{
	/// <summary>
	/// Restores the display settings into Globals. Each enum is stored as its int and cast back
	/// without a check, so a stored 7 still loads as GraphicsQuality 7 even though only 0 to 3 are
	/// named.
	/// </summary>
	public static void LoadSettings()
	{
		Globals.graphicsQuality = (GraphicsQuality)SaveHelper.LoadInt(SaveConstants.graphicsQuality, (int)Globals.graphicsQuality);
		Globals.speedUnit = (SpeedUnit)SaveHelper.LoadInt(SaveConstants.speedUnit, (int)Globals.speedUnit);
		Globals.driveOnLeft = SaveHelper.LoadBool(SaveConstants.driveOnLeft, Globals.driveOnLeft);
		Globals.showBloodEffects = SaveHelper.LoadBool(SaveConstants.showBloodEffects, Globals.showBloodEffects);
		Globals.showDriveSafelyLabel = SaveHelper.LoadBool(SaveConstants.showDriveSafelyLabel, Globals.showDriveSafelyLabel);
		// Weather effects follow the quality level.
		Globals.AdjustGraphicsQuality();
	}

	/// <summary>
	/// Private and reached only from SaveAllGameData, so the settings are always stored together
	/// with every other group.
	/// </summary>
	static void SaveSettings()
	{
		SaveHelper.SaveInt(SaveConstants.graphicsQuality, (int)Globals.graphicsQuality);
		SaveHelper.SaveInt(SaveConstants.speedUnit, (int)Globals.speedUnit);
		SaveHelper.SaveBool(SaveConstants.driveOnLeft, Globals.driveOnLeft);
		SaveHelper.SaveBool(SaveConstants.showBloodEffects, Globals.showBloodEffects);
		SaveHelper.SaveBool(SaveConstants.showDriveSafelyLabel, Globals.showDriveSafelyLabel);
	}

	/// <summary>
	/// Restores the controls into ControllerStates, using the same key and type pairs that
	/// SaveControllerStates writes: bools for brakes and inversion, enum ints for throttle,
	/// steering and gear, and floats for sensitivity and calibration.
	/// </summary>
	public static void LoadControllerStates()
	{
		ControllerStates.detachBrakes = SaveHelper.LoadBool(SaveConstants.detachBrakes, ControllerStates.detachBrakes);
		ControllerStates.throttleType = (ThrottleType)SaveHelper.LoadInt(SaveConstants.throttleType, (int)ControllerStates.throttleType);
		ControllerStates.steeringType = (SteeringType)SaveHelper.LoadInt(SaveConstants.steeringType, (int)ControllerStates.steeringType);
		// GearType has no named members, so any gear value loaded here is an unnamed number cast
		// from the stored int.
		ControllerStates.gearType = (GearType)SaveHelper.LoadInt(SaveConstants.gearType, (int)ControllerStates.gearType);
		ControllerStates.sensitivity = SaveHelper.LoadFloat(SaveConstants.sensitivity, ControllerStates.sensitivity);
		ControllerStates.invertControls = SaveHelper.LoadBool(SaveConstants.invertControls, ControllerStates.invertControls);
		// Only a missing key keeps the current offset; a stored 0 replaces it like any other saved
		// value.
		ControllerStates.calibrationOffset = SaveHelper.LoadFloat(SaveConstants.calibrationOffset, ControllerStates.calibrationOffset);
	}

	/// <summary>
	/// Private mirror of LoadControllerStates. Adding a control field means adding a key, a load
	/// line and a save line, all using the same type.
	/// </summary>
	static void SaveControllerStates()
	{
		SaveHelper.SaveBool(SaveConstants.detachBrakes, ControllerStates.detachBrakes);
		SaveHelper.SaveInt(SaveConstants.throttleType, (int)ControllerStates.throttleType);
		SaveHelper.SaveInt(SaveConstants.steeringType, (int)ControllerStates.steeringType);
		SaveHelper.SaveInt(SaveConstants.gearType, (int)ControllerStates.gearType);
		SaveHelper.SaveFloat(SaveConstants.sensitivity, ControllerStates.sensitivity);
		SaveHelper.SaveBool(SaveConstants.invertControls, ControllerStates.invertControls);
		SaveHelper.SaveFloat(SaveConstants.calibrationOffset, ControllerStates.calibrationOffset);
	}

	/// <summary>
	/// Restores currencies, scores and lifetime counters into PlayerStats. Most are ints; the
	/// distance, opposing-lane, wheelie and max-speed fields are floats, and the two permanent
	/// purchase flags are bools.
	/// </summary>
	public static void LoadPlayerStats()
	{
		PlayerStats.totalCash = SaveHelper.LoadInt(SaveConstants.totalCash, PlayerStats.totalCash);
		PlayerStats.totalGold = SaveHelper.LoadInt(SaveConstants.totalGold, PlayerStats.totalGold);
		PlayerStats.totalKeys = SaveHelper.LoadInt(SaveConstants.totalKeys, PlayerStats.totalKeys);
		PlayerStats.extraLifeCount = SaveHelper.LoadInt(SaveConstants.extraLifeCount, PlayerStats.extraLifeCount);
		PlayerStats.failCounts = SaveHelper.LoadInt(SaveConstants.failCounts, PlayerStats.failCounts);
		// experience and level are stored and loaded independently of each other.
		PlayerStats.experience = SaveHelper.LoadInt(SaveConstants.experience, PlayerStats.experience);
		PlayerStats.level = SaveHelper.LoadInt(SaveConstants.level, PlayerStats.level);
		PlayerStats.localMaxScoreEndlessOneWay = SaveHelper.LoadInt(SaveConstants.localMaxScoreEndlessOneWay, PlayerStats.localMaxScoreEndlessOneWay);
		PlayerStats.localMaxScoreEndlessTwoWay = SaveHelper.LoadInt(SaveConstants.localMaxScoreEndlessTwoWay, PlayerStats.localMaxScoreEndlessTwoWay);
		PlayerStats.localMaxScoreTimeTrialOneWay = SaveHelper.LoadInt(SaveConstants.localMaxScoreTimeTrialOneWay, PlayerStats.localMaxScoreTimeTrialOneWay);
		PlayerStats.localMaxScoreTimeTrialTwoWay = SaveHelper.LoadInt(SaveConstants.localMaxScoreTimeTrialTwoWay, PlayerStats.localMaxScoreTimeTrialTwoWay);
		PlayerStats.lifetimeCash = SaveHelper.LoadInt(SaveConstants.lifetimeCash, PlayerStats.lifetimeCash);
		PlayerStats.lifetimeGold = SaveHelper.LoadInt(SaveConstants.lifetimeGold, PlayerStats.lifetimeGold);
		PlayerStats.lifetimePlayCount = SaveHelper.LoadInt(SaveConstants.lifetimePlayCount, PlayerStats.lifetimePlayCount);
		// lifetimePlayTime is an int while the other lifetime timers are floats, so its save and
		// load calls must both stay on the int pair.
		PlayerStats.lifetimePlayTime = SaveHelper.LoadInt(SaveConstants.lifetimePlayTime, PlayerStats.lifetimePlayTime);
		PlayerStats.lifetimeDistanceTraveled = SaveHelper.LoadFloat(SaveConstants.lifetimeDistanceTraveled, PlayerStats.lifetimeDistanceTraveled);
		PlayerStats.lifetimeOpposingLaneTimer = SaveHelper.LoadFloat(SaveConstants.lifetimeOpposingLaneTimer, PlayerStats.lifetimeOpposingLaneTimer);
		PlayerStats.lifetimeWheelieTimer = SaveHelper.LoadFloat(SaveConstants.lifetimeWheelieTimer, PlayerStats.lifetimeWheelieTimer);
		PlayerStats.lifetimeMaxSpeed = SaveHelper.LoadFloat(SaveConstants.lifetimeMaxSpeed, PlayerStats.lifetimeMaxSpeed);
		PlayerStats.lifetimeCrashes = SaveHelper.LoadInt(SaveConstants.lifetimeCrashes, PlayerStats.lifetimeCrashes);
		PlayerStats.lifetimeContinued = SaveHelper.LoadInt(SaveConstants.lifetimeContinued, PlayerStats.lifetimeContinued);
		PlayerStats.lifetimeOvertakes = SaveHelper.LoadInt(SaveConstants.lifetimeOvertakes, PlayerStats.lifetimeOvertakes);
		PlayerStats.lifetimePlayCountAboveMultistrada = SaveHelper.LoadInt(SaveConstants.lifetimePlayCountAboveMultistrada, PlayerStats.lifetimePlayCountAboveMultistrada);
		PlayerStats.hasPermanentDoubleCash = SaveHelper.LoadBool(SaveConstants.hasPermanentDoubleCash, PlayerStats.hasPermanentDoubleCash);
		PlayerStats.hasPermanentRemoveAds = SaveHelper.LoadBool(SaveConstants.hasPermanentRemoveAds, PlayerStats.hasPermanentRemoveAds);
	}

	/// <summary>
	/// Public, so callers can write the stats keys without touching the other groups.
	/// </summary>
	public static void SavePlayerStats()
	{
		// Each line must use the same type as its counterpart in LoadPlayerStats; changing a field
		// to float means switching both lines to the float pair.
		SaveHelper.SaveInt(SaveConstants.totalCash, PlayerStats.totalCash);
		SaveHelper.SaveInt(SaveConstants.totalGold, PlayerStats.totalGold);
		SaveHelper.SaveInt(SaveConstants.totalKeys, PlayerStats.totalKeys);
		SaveHelper.SaveInt(SaveConstants.extraLifeCount, PlayerStats.extraLifeCount);
		SaveHelper.SaveInt(SaveConstants.failCounts, PlayerStats.failCounts);
		SaveHelper.SaveInt(SaveConstants.experience, PlayerStats.experience);
		SaveHelper.SaveInt(SaveConstants.level, PlayerStats.level);
		SaveHelper.SaveInt(SaveConstants.localMaxScoreEndlessOneWay, PlayerStats.localMaxScoreEndlessOneWay);
		SaveHelper.SaveInt(SaveConstants.localMaxScoreEndlessTwoWay, PlayerStats.localMaxScoreEndlessTwoWay);
		SaveHelper.SaveInt(SaveConstants.localMaxScoreTimeTrialOneWay, PlayerStats.localMaxScoreTimeTrialOneWay);
		SaveHelper.SaveInt(SaveConstants.localMaxScoreTimeTrialTwoWay, PlayerStats.localMaxScoreTimeTrialTwoWay);
		SaveHelper.SaveInt(SaveConstants.lifetimeCash, PlayerStats.lifetimeCash);
		SaveHelper.SaveInt(SaveConstants.lifetimeGold, PlayerStats.lifetimeGold);
		SaveHelper.SaveInt(SaveConstants.lifetimePlayCount, PlayerStats.lifetimePlayCount);
		SaveHelper.SaveInt(SaveConstants.lifetimePlayTime, PlayerStats.lifetimePlayTime);
		SaveHelper.SaveFloat(SaveConstants.lifetimeDistanceTraveled, PlayerStats.lifetimeDistanceTraveled);
		SaveHelper.SaveFloat(SaveConstants.lifetimeOpposingLaneTimer, PlayerStats.lifetimeOpposingLaneTimer);
		SaveHelper.SaveFloat(SaveConstants.lifetimeWheelieTimer, PlayerStats.lifetimeWheelieTimer);
		SaveHelper.SaveFloat(SaveConstants.lifetimeMaxSpeed, PlayerStats.lifetimeMaxSpeed);
		SaveHelper.SaveInt(SaveConstants.lifetimeCrashes, PlayerStats.lifetimeCrashes);
		SaveHelper.SaveInt(SaveConstants.lifetimeContinued, PlayerStats.lifetimeContinued);
		SaveHelper.SaveInt(SaveConstants.lifetimeOvertakes, PlayerStats.lifetimeOvertakes);
		SaveHelper.SaveInt(SaveConstants.lifetimePlayCountAboveMultistrada, PlayerStats.lifetimePlayCountAboveMultistrada);
		SaveHelper.SaveBool(SaveConstants.hasPermanentDoubleCash, PlayerStats.hasPermanentDoubleCash);
		SaveHelper.SaveBool(SaveConstants.hasPermanentRemoveAds, PlayerStats.hasPermanentRemoveAds);
	}

	/// <summary>
	/// Restores one-off action flags, daily bonus data and reward-received flags into PlayerStats.
	/// The promotion loads below read those reward flags, so this must run before them.
	/// </summary>
	public static void LoadPlayerActions()
	{
		PlayerStats.hasAgreedTerms = SaveHelper.LoadBool(SaveConstants.hasAgreedTerms, PlayerStats.hasAgreedTerms);
		PlayerStats.everConnectedToFacebook = SaveHelper.LoadBool(SaveConstants.everConnectedToFacebook, PlayerStats.everConnectedToFacebook);
		PlayerStats.everLikedFacebook = SaveHelper.LoadBool(SaveConstants.everLikedFacebook, PlayerStats.everLikedFacebook);
		PlayerStats.everFollowedInstagram = SaveHelper.LoadBool(SaveConstants.everFollowedInstagram, PlayerStats.everFollowedInstagram);
		PlayerStats.everSubscribedYoutube = SaveHelper.LoadBool(SaveConstants.everSubscribedYoutube, PlayerStats.everSubscribedYoutube);
		PlayerStats.everRatedMe = SaveHelper.LoadBool(SaveConstants.everRatedMe, PlayerStats.everRatedMe);
		PlayerStats.everClickedRateMeButton = SaveHelper.LoadBool(SaveConstants.everClickedRateMeButton, PlayerStats.everClickedRateMeButton);
		PlayerStats.tryToConnectGPGSAtStart = SaveHelper.LoadBool(SaveConstants.tryToConnectGPGSAtStart, PlayerStats.tryToConnectGPGSAtStart);
		// DateTime fields go through LoadDateTime, which keeps the current value when the key is
		// missing or its text is not a number.
		PlayerStats.firstTimeTheGameOpened = SaveHelper.LoadDateTime(SaveConstants.firstTimeTheGameOpened, PlayerStats.firstTimeTheGameOpened);
		PlayerStats.everOpenedProfileMenu = SaveHelper.LoadBool(SaveConstants.everOpenedProfileMenu, PlayerStats.everOpenedProfileMenu);
		PlayerStats.everOpenedCareerHelpMenu = SaveHelper.LoadBool(SaveConstants.everOpenedCareerHelpMenu, PlayerStats.everOpenedCareerHelpMenu);
		PlayerStats.everSavedToCloud = SaveHelper.LoadBool(SaveConstants.everSavedToCloud, PlayerStats.everSavedToCloud);
		// lastTakenDailyBonusDay is a plain int, unlike nextDailyBonusTime beside it, which is a
		// full DateTime.
		PlayerStats.lastTakenDailyBonusDay = SaveHelper.LoadInt(SaveConstants.lastTakenDailyBonusDay, PlayerStats.lastTakenDailyBonusDay);
		PlayerStats.nextDailyBonusTime = SaveHelper.LoadDateTime(SaveConstants.nextDailyBonusTime, PlayerStats.nextDailyBonusTime);
		PlayerStats.hasReceivedStarterKitRewards = SaveHelper.LoadBool(SaveConstants.hasReceivedStarterKitRewards, PlayerStats.hasReceivedStarterKitRewards);
		PlayerStats.hasReceivedMiddleGiftBag = SaveHelper.LoadBool(SaveConstants.hasReceivedMiddleGiftBag, PlayerStats.hasReceivedMiddleGiftBag);
		PlayerStats.hasReceivedHighGiftBag = SaveHelper.LoadBool(SaveConstants.hasReceivedHighGiftBag, PlayerStats.hasReceivedHighGiftBag);
		PlayerStats.hasReceivedHolidayKitRewards = SaveHelper.LoadBool(SaveConstants.hasReceivedHolidayKitRewards, PlayerStats.hasReceivedHolidayKitRewards);
		PlayerStats.hasReceivedPremiumKitRewards = SaveHelper.LoadBool(SaveConstants.hasReceivedPremiumKitRewards, PlayerStats.hasReceivedPremiumKitRewards);
		PlayerStats.hasReceivedBestofKitRewards = SaveHelper.LoadBool(SaveConstants.hasReceivedBestofKitRewards, PlayerStats.hasReceivedBestofKitRewards);
		PlayerStats.hasReceivedCashPromRewards = SaveHelper.LoadBool(SaveConstants.hasReceivedCashPromRewards, PlayerStats.hasReceivedCashPromRewards);
		PlayerStats.hasReceivedGoldPromRewards = SaveHelper.LoadBool(SaveConstants.hasReceivedGoldPromRewards, PlayerStats.hasReceivedGoldPromRewards);
		PlayerStats.hasReceivedBikePromRewards = SaveHelper.LoadBool(SaveConstants.hasReceivedBikePromRewards, PlayerStats.hasReceivedBikePromRewards);
		PlayerStats.lastPlayCountWhenMoreAppsClicked = SaveHelper.LoadInt(SaveConstants.lastPlayCountWhenMoreAppsClicked, PlayerStats.lastPlayCountWhenMoreAppsClicked);
	}

	/// <summary>
	/// Public mirror of LoadPlayerActions; the two DateTime fields are written as ToBinary text so
	/// that LoadDateTime can parse them back.
	/// </summary>
	public static void SavePlayerActions()
	{
		SaveHelper.SaveBool(SaveConstants.hasAgreedTerms, PlayerStats.hasAgreedTerms);
		SaveHelper.SaveBool(SaveConstants.everConnectedToFacebook, PlayerStats.everConnectedToFacebook);
		SaveHelper.SaveBool(SaveConstants.everLikedFacebook, PlayerStats.everLikedFacebook);
		SaveHelper.SaveBool(SaveConstants.everFollowedInstagram, PlayerStats.everFollowedInstagram);
		SaveHelper.SaveBool(SaveConstants.everSubscribedYoutube, PlayerStats.everSubscribedYoutube);
		SaveHelper.SaveBool(SaveConstants.everRatedMe, PlayerStats.everRatedMe);
		SaveHelper.SaveBool(SaveConstants.everClickedRateMeButton, PlayerStats.everClickedRateMeButton);
		SaveHelper.SaveBool(SaveConstants.tryToConnectGPGSAtStart, PlayerStats.tryToConnectGPGSAtStart);
		SaveHelper.SaveDateTime(SaveConstants.firstTimeTheGameOpened, PlayerStats.firstTimeTheGameOpened);
		SaveHelper.SaveBool(SaveConstants.everOpenedProfileMenu, PlayerStats.everOpenedProfileMenu);
		SaveHelper.SaveBool(SaveConstants.everOpenedCareerHelpMenu, PlayerStats.everOpenedCareerHelpMenu);
		SaveHelper.SaveBool(SaveConstants.everSavedToCloud, PlayerStats.everSavedToCloud);
		SaveHelper.SaveInt(SaveConstants.lastTakenDailyBonusDay, PlayerStats.lastTakenDailyBonusDay);
		SaveHelper.SaveDateTime(SaveConstants.nextDailyBonusTime, PlayerStats.nextDailyBonusTime);
		SaveHelper.SaveBool(SaveConstants.hasReceivedStarterKitRewards, PlayerStats.hasReceivedStarterKitRewards);
		SaveHelper.SaveBool(SaveConstants.hasReceivedMiddleGiftBag, PlayerStats.hasReceivedMiddleGiftBag);
		SaveHelper.SaveBool(SaveConstants.hasReceivedHighGiftBag, PlayerStats.hasReceivedHighGiftBag);
		SaveHelper.SaveBool(SaveConstants.hasReceivedHolidayKitRewards, PlayerStats.hasReceivedHolidayKitRewards);
		SaveHelper.SaveBool(SaveConstants.hasReceivedPremiumKitRewards, PlayerStats.hasReceivedPremiumKitRewards);
		SaveHelper.SaveBool(SaveConstants.hasReceivedBestofKitRewards, PlayerStats.hasReceivedBestofKitRewards);
		SaveHelper.SaveBool(SaveConstants.hasReceivedCashPromRewards, PlayerStats.hasReceivedCashPromRewards);
		SaveHelper.SaveBool(SaveConstants.hasReceivedGoldPromRewards, PlayerStats.hasReceivedGoldPromRewards);
		SaveHelper.SaveBool(SaveConstants.hasReceivedBikePromRewards, PlayerStats.hasReceivedBikePromRewards);
		SaveHelper.SaveInt(SaveConstants.lastPlayCountWhenMoreAppsClicked, PlayerStats.lastPlayCountWhenMoreAppsClicked);
	}

	/// <summary>
	/// The stored index loads as is, even when it is past the end of MotorManager's list; Program
	/// indexes that list with it directly.
	/// </summary>
	public static void LoadSelectedMotorIndex()
	{
		GameStateManager.selectedMotorIndex = SaveHelper.LoadInt(SaveConstants.selectedMotorIndex, GameStateManager.selectedMotorIndex);
	}

	/// <summary>
	/// Public, unlike SaveSelections, so a new bike choice can be written on its own.
	/// </summary>
	public static void SaveSelectedMotorIndex()
	{
		SaveHelper.SaveInt(SaveConstants.selectedMotorIndex, GameStateManager.selectedMotorIndex);
	}

	/// <summary>
	/// Game mode and glove index live in different classes but share this pair; the game mode's key
	/// is lastSelectedGameMode.
	/// </summary>
	public static void LoadSelections()
	{
		// The mode is cast from the stored int without a check: 0 gives Career, 1 gives Relax, and
		// any other number gives an unnamed GameMode.
		GameStateManager.gameMode = (GameMode)SaveHelper.LoadInt(SaveConstants.lastSelectedGameMode, (int)GameStateManager.gameMode);
		Globals.selectedGloveIndex = SaveHelper.LoadInt(SaveConstants.selectedGloveIndex, Globals.selectedGloveIndex);
	}

	/// <summary>
	/// Private, reached only from SaveAllGameData.
	/// </summary>
	static void SaveSelections()
	{
		SaveHelper.SaveInt(SaveConstants.lastSelectedGameMode, (int)GameStateManager.gameMode);
		SaveHelper.SaveInt(SaveConstants.selectedGloveIndex, Globals.selectedGloveIndex);
	}

	/// <summary>
	/// Reads which bikes are owned and their upgrade levels into MotorManager's bikes, by index.
	/// </summary>
	public static void LoadLockInfo()
	{
		MotorManager motorManager = SingleMonoBehaviour<MotorManager>.Instance;
		// When Instance is null the method returns without reading any key, leaving every bike's
		// fields as they were.
		if (motorManager == null)
		{
			return;
		}
		List<MotorProperties> motors = motorManager.motorProperties;
		// Keys are the prefix plus the list position. With Scooter at 0 and Streetfighter at 1,
		// Streetfighter's ownership is read from motorOwned1 and its power level from
		// motorPowerUpgrade1.
		for (int i = 0; i < motors.Count; i++)
		{
			// Each field defaults to its current value, so a bike with no saved keys keeps the
			// isOwned value and upgrade levels it was created with.
			motors[i].isOwned = SaveHelper.LoadBool(SaveConstants.motorOwned + i, motors[i].isOwned);
			motors[i].powerUpgradeCur = SaveHelper.LoadInt(SaveConstants.motorPowerUpgrade + i, motors[i].powerUpgradeCur);
			motors[i].handlingUpgradeCur = SaveHelper.LoadInt(SaveConstants.motorHandlingUpgrade + i, motors[i].handlingUpgradeCur);
			motors[i].brakingUpgradeCur = SaveHelper.LoadInt(SaveConstants.motorBrakingUpgrade + i, motors[i].brakingUpgradeCur);
		}
		// Called after the loop, so it runs once with every bike's loaded values already in place.
		MotorManager.UpdateMotorOwningStates();
	}

	/// <summary>
	/// Writes the four per-bike keys that LoadLockInfo reads. With no MotorManager it writes
	/// nothing, so SaveAllGameData then stores no bike data.
	/// </summary>
	public static void SaveMotorStats()
	{
		MotorManager motorManager = SingleMonoBehaviour<MotorManager>.Instance;
		if (motorManager == null)
		{
			return;
		}
		List<MotorProperties> motors = motorManager.motorProperties;
		// Keys follow list position, so the list must keep its order between runs or saved
		// ownership and upgrades land on other bikes.
		for (int i = 0; i < motors.Count; i++)
		{
			SaveHelper.SaveBool(SaveConstants.motorOwned + i, motors[i].isOwned);
			SaveHelper.SaveInt(SaveConstants.motorPowerUpgrade + i, motors[i].powerUpgradeCur);
			SaveHelper.SaveInt(SaveConstants.motorHandlingUpgrade + i, motors[i].handlingUpgradeCur);
			SaveHelper.SaveInt(SaveConstants.motorBrakingUpgrade + i, motors[i].brakingUpgradeCur);
		}
	}

	public static void LoadGloves()
	{
		// Loops over the list's current length, so gloves must already be in gloveOwningList; a
		// saved key for an index past that length is not read.
		for (int i = 0; i < Globals.gloveOwningList.Count; i++)
		{
			// Each slot is replaced in place; the list's length never changes here.
			Globals.gloveOwningList[i] = SaveHelper.LoadBool(SaveConstants.gloveOwned + i, Globals.gloveOwningList[i]);
		}
	}

	static void SaveGloves()
	{
		// Writes one key per current entry; keys for indexes past the current length are neither
		// written nor removed.
		for (int i = 0; i < Globals.gloveOwningList.Count; i++)
		{
			SaveHelper.SaveBool(SaveConstants.gloveOwned + i, Globals.gloveOwningList[i]);
		}
	}

	/// <summary>
	/// Restores ad counters: gamesPlayed goes into Globals and the other four into PlayerStats,
	/// with the next daily video time read as a DateTime.
	/// </summary>
	public static void LoadAdStats()
	{
		Globals.gamesPlayed = SaveHelper.LoadInt(SaveConstants.gamesPlayed, Globals.gamesPlayed);
		PlayerStats.gamesPlayedAfterLastAd = SaveHelper.LoadInt(SaveConstants.gamesPlayedAfterLastAd, PlayerStats.gamesPlayedAfterLastAd);
		PlayerStats.lifetimeWatchedVideoCount = SaveHelper.LoadInt(SaveConstants.lifetimeWatchedVideoCount, PlayerStats.lifetimeWatchedVideoCount);
		PlayerStats.isDailyVideoAwardActive = SaveHelper.LoadBool(SaveConstants.isDailyVideoAwardActive, PlayerStats.isDailyVideoAwardActive);
		PlayerStats.timeForNextDailyVideoAward = SaveHelper.LoadDateTime(SaveConstants.timeForNextDailyVideoAward, PlayerStats.timeForNextDailyVideoAward);
	}

	/// <summary>
	/// Private mirror of LoadAdStats, reached only from SaveAllGameData.
	/// </summary>
	static void SaveAdStats()
	{
		SaveHelper.SaveInt(SaveConstants.gamesPlayed, Globals.gamesPlayed);
		SaveHelper.SaveInt(SaveConstants.gamesPlayedAfterLastAd, PlayerStats.gamesPlayedAfterLastAd);
		SaveHelper.SaveInt(SaveConstants.lifetimeWatchedVideoCount, PlayerStats.lifetimeWatchedVideoCount);
		SaveHelper.SaveBool(SaveConstants.isDailyVideoAwardActive, PlayerStats.isDailyVideoAwardActive);
		SaveHelper.SaveDateTime(SaveConstants.timeForNextDailyVideoAward, PlayerStats.timeForNextDailyVideoAward);
	}

	/// <summary>
	/// Fifteen tutorial flags. A new tutorial needs a SaveConstants key plus matching lines here
	/// and in SaveTutorials, or its flag is lost between runs.
	/// </summary>
	public static void LoadTutorials()
	{
		PlayerStats.everShownTutorialProfile = SaveHelper.LoadBool(SaveConstants.everShownTutorialProfile, PlayerStats.everShownTutorialProfile);
		PlayerStats.everShownTutorialCloud = SaveHelper.LoadBool(SaveConstants.everShownTutorialCloud, PlayerStats.everShownTutorialCloud);
		PlayerStats.everShownTutorialStarterKit = SaveHelper.LoadBool(SaveConstants.everShownTutorialStarterKit, PlayerStats.everShownTutorialStarterKit);
		PlayerStats.everShownTutorialCashProm = SaveHelper.LoadBool(SaveConstants.everShownTutorialCashProm, PlayerStats.everShownTutorialCashProm);
		PlayerStats.everShownTutorialGoldProm = SaveHelper.LoadBool(SaveConstants.everShownTutorialGoldProm, PlayerStats.everShownTutorialGoldProm);
		PlayerStats.everShownTutorialBikeProm = SaveHelper.LoadBool(SaveConstants.everShownTutorialBikeProm, PlayerStats.everShownTutorialBikeProm);
		PlayerStats.everShownTutorialPowerUpgradeOnMission = SaveHelper.LoadBool(SaveConstants.everShownTutorialPowerUpgradeOnMission, PlayerStats.everShownTutorialPowerUpgradeOnMission);
		PlayerStats.everShownTutorialImpossibleMission = SaveHelper.LoadBool(SaveConstants.everShownTutorialImpossibleMission, PlayerStats.everShownTutorialImpossibleMission);
		PlayerStats.everShownTutorialCareer = SaveHelper.LoadBool(SaveConstants.everShownTutorialCareer, PlayerStats.everShownTutorialCareer);
		PlayerStats.everShownTutorialThrottle = SaveHelper.LoadBool(SaveConstants.everShownTutorialThrottle, PlayerStats.everShownTutorialThrottle);
		PlayerStats.everShownTutorialBrake = SaveHelper.LoadBool(SaveConstants.everShownTutorialBrake, PlayerStats.everShownTutorialBrake);
		PlayerStats.everShownTutorialTimeLeft = SaveHelper.LoadBool(SaveConstants.everShownTutorialTimeLeft, PlayerStats.everShownTutorialTimeLeft);
		PlayerStats.everShownTutorialHighSpeed = SaveHelper.LoadBool(SaveConstants.everShownTutorialHighSpeed, PlayerStats.everShownTutorialHighSpeed);
		PlayerStats.everShownTutorialWheelie = SaveHelper.LoadBool(SaveConstants.everShownTutorialWheelie, PlayerStats.everShownTutorialWheelie);
		PlayerStats.everShownTutorialOvertake = SaveHelper.LoadBool(SaveConstants.everShownTutorialOvertake, PlayerStats.everShownTutorialOvertake);
	}

	/// <summary>
	/// Private mirror of LoadTutorials, reached only from SaveAllGameData.
	/// </summary>
	static void SaveTutorials()
	{
		SaveHelper.SaveBool(SaveConstants.everShownTutorialProfile, PlayerStats.everShownTutorialProfile);
		SaveHelper.SaveBool(SaveConstants.everShownTutorialCloud, PlayerStats.everShownTutorialCloud);
		SaveHelper.SaveBool(SaveConstants.everShownTutorialStarterKit, PlayerStats.everShownTutorialStarterKit);
		SaveHelper.SaveBool(SaveConstants.everShownTutorialCashProm, PlayerStats.everShownTutorialCashProm);
		SaveHelper.SaveBool(SaveConstants.everShownTutorialGoldProm, PlayerStats.everShownTutorialGoldProm);
		SaveHelper.SaveBool(SaveConstants.everShownTutorialBikeProm, PlayerStats.everShownTutorialBikeProm);
		SaveHelper.SaveBool(SaveConstants.everShownTutorialPowerUpgradeOnMission, PlayerStats.everShownTutorialPowerUpgradeOnMission);
		SaveHelper.SaveBool(SaveConstants.everShownTutorialImpossibleMission, PlayerStats.everShownTutorialImpossibleMission);
		SaveHelper.SaveBool(SaveConstants.everShownTutorialCareer, PlayerStats.everShownTutorialCareer);
		SaveHelper.SaveBool(SaveConstants.everShownTutorialThrottle, PlayerStats.everShownTutorialThrottle);
		SaveHelper.SaveBool(SaveConstants.everShownTutorialBrake, PlayerStats.everShownTutorialBrake);
		SaveHelper.SaveBool(SaveConstants.everShownTutorialTimeLeft, PlayerStats.everShownTutorialTimeLeft);
		SaveHelper.SaveBool(SaveConstants.everShownTutorialHighSpeed, PlayerStats.everShownTutorialHighSpeed);
		SaveHelper.SaveBool(SaveConstants.everShownTutorialWheelie, PlayerStats.everShownTutorialWheelie);
		SaveHelper.SaveBool(SaveConstants.everShownTutorialOvertake, PlayerStats.everShownTutorialOvertake);
	}

	/// <summary>
	/// The offer stays available until its reward is received and while time is left on it. The
	/// three promotion loads below do the same.
	/// </summary>
	public static void LoadStarterKitTime()
	{
		// Example: a stored 30 with the reward not received makes the kit available; a stored 0, a
		// negative time or a received reward makes it unavailable.
		PlayerStats.starterKitTime = SaveHelper.LoadFloat(SaveConstants.starterKitTime, PlayerStats.starterKitTime);
		// Reads hasReceivedStarterKitRewards, so LoadPlayerActions must run first; otherwise the
		// flag's earlier value decides availability.
		Globals.starterKitAvailable = !PlayerStats.hasReceivedStarterKitRewards && PlayerStats.starterKitTime > 0f;
	}

	public static void LoadCashPromTime()
	{
		PlayerStats.cashPromTime = SaveHelper.LoadFloat(SaveConstants.cashPromTime, PlayerStats.cashPromTime);
		// The same rule applies to cash: 12.5 left and no reward received sets cashPromAvailable
		// to true.
		Globals.cashPromAvailable = !PlayerStats.hasReceivedCashPromRewards && PlayerStats.cashPromTime > 0f;
	}

	public static void LoadGoldPromTime()
	{
		PlayerStats.goldPromTime = SaveHelper.LoadFloat(SaveConstants.goldPromTime, PlayerStats.goldPromTime);
		// A stored 0 leaves goldPromAvailable false even when the reward was never received.
		Globals.goldPromAvailable = !PlayerStats.hasReceivedGoldPromRewards && PlayerStats.goldPromTime > 0f;
	}

	public static void LoadBikePromTime()
	{
		PlayerStats.bikePromTime = SaveHelper.LoadFloat(SaveConstants.bikePromTime, PlayerStats.bikePromTime);
		// hasReceivedBikePromRewards also comes from LoadPlayerActions, so the same load order
		// applies.
		Globals.bikePromAvailable = !PlayerStats.hasReceivedBikePromRewards && PlayerStats.bikePromTime > 0f;
	}

	/// <summary>
	/// Only the four timers are stored; the availability flags in Globals are never saved and are
	/// recomputed by the four Load methods.
	/// </summary>
	static void SavePromTimes()
	{
		// The remaining time saved here decides availability on the next load.
		SaveHelper.SaveFloat(SaveConstants.starterKitTime, PlayerStats.starterKitTime);
		SaveHelper.SaveFloat(SaveConstants.cashPromTime, PlayerStats.cashPromTime);
		SaveHelper.SaveFloat(SaveConstants.goldPromTime, PlayerStats.goldPromTime);
		SaveHelper.SaveFloat(SaveConstants.bikePromTime, PlayerStats.bikePromTime);
	}

	/// <summary>
	/// Each call writes its own keys, so the order among them does not change the stored values.
	/// </summary>
	public static void SaveAllGameData()
	{
		// Settings and controller states reach PlayerPrefs only here, since their Save methods are
		// private.
		SaveSettings();
		SaveControllerStates();
		SavePlayerStats();
		SavePlayerActions();
		SaveSelectedMotorIndex();
		SaveSelections();
		// Stores no bike data when no MotorManager instance exists, because SaveMotorStats returns
		// early.
		SaveMotorStats();
		SaveGloves();
		SaveAdStats();
		SaveTutorials();
		SavePromTimes();
		// Comes last, so the values set by every group are written to storage together.
		PlayerPrefs.Save();
	}
}
