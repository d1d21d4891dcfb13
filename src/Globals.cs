/*
 * Holds process-wide static settings and game state, mostly plain fields that other classes read
 * and write. InitializeSettings builds the glove ownership list, keeps the screen awake and loads
 * saved data through SaveManager. It then resets the guest avatar, game mode and next mission.
 * AdjustGraphicsQuality maps graphicsQuality onto Unity quality and frame rate settings, and
 * GetLoadScene turns the selected mission into a scene name.
 */
using UnityEngine;
using System.Collections.Generic;

public class Globals
{
    public static string googlePlayMarketLink = string.Empty;
    public static string googlePlayLink = string.Empty;
    public static string itunesLink = string.Empty;
    public static string amazonLink = string.Empty;
    public static string amazonWebLink = string.Empty;
    public static string wp8Link = string.Empty;

    public static string googlePlayLinkTrafficRacer = string.Empty;
    public static string itunesLinkTrafficRacer = string.Empty;
    public static string amazonLinkTrafficRacer = string.Empty;
    public static string wp8LinkTrafficRacer = string.Empty;

    public static string googlePlayLinkWingsOnFire = string.Empty;
    public static string itunesLinkWingsOnFire = string.Empty;
    public static string amazonLinkWingsOnFire = string.Empty;
    public static string wp8LinkWingsOnFire = string.Empty;

    public static bool hasNotch = false;

    public static float notchShiftValue = 50;

    public static GraphicsQuality graphicsQuality = GraphicsQuality.Medium;
    public static SpeedUnit speedUnit = SpeedUnit.Kmh;
    public static bool isCriticallyLowDevice = false;
    public static bool driveOnLeft = false;
    public static string LeftTime = "leftTime";
    public static string IsLeft = "isLeft";

    public static bool showBloodEffects = false;
    public static bool showWeatherEffects = true;

    /// <summary>
    /// gloveCount and glovePrices both describe ten gloves, and InitializeSettings sizes
    /// gloveOwningList from gloveCount.
    /// </summary>
    public static int gloveCount = 10;
    public static int selectedGloveIndex = 0;
    /// <summary>
    /// Stays empty until InitializeSettings fills it with one ownership flag per glove index.
    /// </summary>
    public static List<bool> gloveOwningList = new List<bool>();
    public static int[] glovePrices = new int[] { 0, 1000, 1500, 2000, 2500, 3500, 5000, 5000, 5000, 5000 };

    public static string sceneToBeLoaded = string.Empty;

    public static bool showDriveSafelyLabel = true;

    public static int gamesPlayed = 0;
    public static float timeElapsedSinceLastMenuAd = 0f;
    public static VideoAdLocation videoAdLocation = VideoAdLocation.Menu;

    /// <summary>
    /// Kept in PlayerPrefs under levelChallengeTimes rather than in a field. Each get or set reads
    /// or writes storage, and a read defaults to 0 when nothing is saved.
    /// </summary>
    public static int challengeTimes
    {
        get
        {
            return PlayerPrefs.GetInt("levelChallengeTimes", 0);
        }

        set
        {
            PlayerPrefs.SetInt("levelChallengeTimes", value);
        }
    }

    public static bool needToShowTutorialTimeLeft = false;
    public static bool needToShowTutorialBrake = false;

    public static bool hasNotificationsHandled = false;
    public static int notificationDailyBonusId = -9999;
    public static int notificationGettingRustyId = -9999;
    public static int notificationMissedYouId = -9999;

    public static bool starterKitAvailable = false;
    public static bool cashPromAvailable = false;
    public static bool goldPromAvailable = false;
    public static bool bikePromAvailable = false;

    public static bool isIOSControllerConnected = false;

    public static bool isGameSceneActive = false;

    public static string LoadGameSceneName = string.Empty;

    public static void InitializeSettings()
    {
        // Glove 0 starts owned and the other nine do not, giving gloveCount entries. The list is
        // appended to, not cleared, so a second call would leave 20.
        gloveOwningList.Add(true);
        for (int i = 0; i < gloveCount - 1; i++)
        {
            gloveOwningList.Add(false);
        }

        //Never go to sleep
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        //Load Settings
        SaveManager.LoadSettings();

        SaveManager.LoadControllerStates();
        SaveManager.LoadPlayerStats();
        SaveManager.LoadPlayerActions();

        SaveManager.LoadSelectedMotorIndex();
        SaveManager.LoadSelections();

        SaveManager.LoadLockInfo();
        SaveManager.LoadGloves();

        SaveManager.LoadAdStats();

        SaveManager.LoadTutorials();

        SaveManager.LoadStarterKitTime();
        SaveManager.LoadCashPromTime();
        SaveManager.LoadGoldPromTime();
        SaveManager.LoadBikePromTime();

        // Runs after the loads, so the avatar always starts as a guest with the localized guest
        // text.
        TPGameServicesManager.isAvatarGuest = true;
        TPGameServicesManager.avatarName = LanguageHelper.GetGuestText();

        ApplyImmersiveMode();

        // The game mode is forced to Career and saved, whatever was stored before.
        GameStateManager.gameMode = GameMode.Career;
        SaveHelper.SaveInt(SaveConstants.lastSelectedGameMode, (int)GameStateManager.gameMode);

        // nextMission in PlayerPrefs is reset to 0 on every initialization.
        PlayerPrefs.SetInt("nextMission", 0);
    }

    public static void AdjustGraphicsQuality()
    {
        // Every case selects quality level 1 at 60 fps; only the weather flag differs.
        switch (graphicsQuality)
        {
            case GraphicsQuality.Low:
                QualitySettings.SetQualityLevel(1);
                Application.targetFrameRate = 60;

                showWeatherEffects = false;
                break;
            case GraphicsQuality.Medium:
                QualitySettings.SetQualityLevel(1);
                Application.targetFrameRate = 60;

                showWeatherEffects = false;
                break;
            // High does not switch weather back on, so after Low or Medium the flag stays false
            // until other code sets it.
            case GraphicsQuality.High:
                QualitySettings.SetQualityLevel(1);
                Application.targetFrameRate = 60;
                break;
        }
    }

    public static void ApplyImmersiveMode()
    {
        // Registers the activity only on devices that report immersive support; otherwise nothing
        // happens.
        if (ImmersiveMode.SupportsImmersive())
        {
            ImmersiveMode.AddCurrentActivity();
        }
    }

    public static string GetLoadScene()
    {
        // Copies the selected mission's location, difficulty and time of day into GameStateManager
        // as a side effect before the scene is named.
        Mission mission = SingleMonoBehaviour<MissionManager>.Instance.GetSelectedMission();
        GameStateManager.location = mission.location;
        GameStateManager.difficultyMode = mission.difficultyMode;
        GameStateManager.timeOfDay = mission.timeOfDay;

        string s = "game";

        switch (GameStateManager.location)
        {
            case Location.Highway:
                s = s + "Highway";
                break;
            case Location.Desert:
                s = s + "Desert";
                break;
            case Location.City:
                s = s + "City";
                break;
            case Location.Winter:
                s = s + "Winter";
                break;
            // Unknown locations fall back to Highway.
            default:
                s = s + "Highway";
                break;
        }

        switch (GameStateManager.timeOfDay)
        {
            // Noon and Evening share the Day scenes. For example, Desert at Evening yields
            // gameDesertDay and City at Night yields gameCityNight.
            case TimeOfDay.Noon:
                s = s + "Day";
                break;
            case TimeOfDay.Evening:
                s = s + "Day";
                break;
            case TimeOfDay.Night:
                s = s + "Night";
                break;
            default:
                s = s + "Day";
                break;
        }

        return s;
    }
}
