/*
 * Android bridge built on Unity's JNI helpers. A lazily created singleton holds static Java class
 * handles and the current activity, and each method forwards to a named static Java method, mostly
 * passing the activity first. Init also creates two receiver GameObjects, AdVedioCallBack and
 * PayCallback, and tells the Java side their names. Ads, payments, the exit dialog, toasts and
 * analytics calls all go through here.
 */
using UnityEngine;

public class Adunion4Unity
{
    private static Adunion4Unity mInstance;
    private AndroidJavaClass mAndroidAdClass;
    private AndroidJavaClass mAndroidLogClass;
    private AndroidJavaClass mAndroidPayClass;
    private AndroidJavaObject mAdnroidGameObj;
    private AndroidJavaObject mActivity;
    readonly string AdndroidAdPackageName = "shiet.forse.SwiLab";
    readonly string UnityPlayerName = "com.unity3d.player.UnityPlayer";
    readonly string AndroidPayClassName = "shiet.forse.LioLab";
    /// <summary>
    /// Holds the same class name string as the ad handle, so both fields refer to one Java class.
    /// </summary>
    readonly string AndroidLogClassName = "shiet.forse.SwiLab";

    /// <summary>
    /// The first access runs Init. Later accesses return the same object without initialising
    /// again.
    /// </summary>
    public static Adunion4Unity Instance
    {
        get
        {
            if (mInstance == null)
            {

                mInstance = new Adunion4Unity();
                mInstance.Init();
            }
            return mInstance;
        }
    }

    private void Init()
    {
        if (mAndroidAdClass == null)
        {
            mAndroidAdClass = new AndroidJavaClass(AdndroidAdPackageName);
        }
        if (mAndroidPayClass == null)
        {
            mAndroidPayClass = new AndroidJavaClass(AndroidPayClassName);
        }

        if (mAndroidLogClass == null)
        {
            mAndroidLogClass = new AndroidJavaClass(AndroidLogClassName);
        }
        if (mActivity == null)
        {
            // The activity is read once from UnityPlayer.currentActivity and cached. The using
            // block disposes the temporary class handle.
            using (AndroidJavaClass jcPlayer = new AndroidJavaClass(UnityPlayerName))
            {
                mActivity = jcPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            }
        }

        if (mAndroidAdClass != null && mActivity != null)
        {
            mAndroidAdClass.CallStatic("init", mActivity);
        }

        if (mAndroidPayClass != null && mActivity != null)
        {
            mAndroidPayClass.CallStatic("onCreate", mActivity);
        }

        // The name is handed to the Java side before the component is added. AddComponent runs
        // AdVedioCallBack.Awake, which sets its Instance and keeps the object across scene loads.
        GameObject adVedioObj = new GameObject();
        adVedioObj.name = "AdVedioCallBack";
        this.SetHandleName(adVedioObj.name);
        adVedioObj.AddComponent<AdVedioCallBack>();

        // The pay receiver's name goes through the pay class's setHandleName, which, unlike the ad
        // one, receives no activity.
        GameObject payGameObject = new GameObject();
        payGameObject.name = "PayCallback";
        if (mAndroidPayClass != null)
        {
            mAndroidPayClass.CallStatic("setHandleName", payGameObject.name);
        }
        payGameObject.AddComponent<AdPayCallback>();
    }

    public void AdandPayInit()
    {
    }

    private void SetHandleName(string name)
    {
        // Called only from Init, after mAndroidAdClass has been assigned.
        mAndroidAdClass.CallStatic("setHandleName", mActivity, name);
    }

    public void ShowBanner(string position)
    {
        Debug.Log("+++ ShowBanner: " + position);
        mAndroidAdClass.CallStatic("showBanner", mActivity, position);
    }

    public void CloseBanner()
    {
        Debug.Log("+++ CloseBanner");
        mAndroidAdClass.CallStatic("closeBannerAd", mActivity);
    }

    public void ShowFullScreenAd(string type)
    {
        Debug.Log("+++ ShowFullScreenAd: " + type);
        mAndroidAdClass.CallStatic("showFullAd", mActivity, type);

    }

    public void ShowVideoAd(string type)
    {
        Debug.Log("+++ ShowVideoAd: " + type);
        mAndroidAdClass.CallStatic("showVideo", mActivity, type);
    }

    public void MoreGame()
    {
        mAndroidAdClass.CallStatic("MoreGame", mActivity, "moregame");
    }

    public void ExitGame()
    {
        if (mAndroidAdClass != null)
        {
            Debug.Log("+++ ExitGame: ");
            mAndroidAdClass.CallStatic("showExitDialog", mActivity, "Are you sure exit game?");
        }
    }

    public void Toast(string msg)
    {
        Debug.Log("+++ Show Toast:" + msg);
        // Unlike the ad calls, toast receives only the message and no activity.
        mAndroidAdClass.CallStatic("toast", msg);
    }

    public void Pay(int id)
    {
        Debug.Log("+++ pay id: " + id);
        if (mAndroidPayClass != null)
        {
            // The product id is kept in a single static before charging, so a second Pay before
            // the first finishes replaces it.
            AdPayCallback._id = id;
            mAndroidPayClass.CallStatic("doCharge", id);
        }
    }

    public void Pay(int id, string position)
    {
        Debug.Log("+++ pay id: " + id);
        if (mAndroidPayClass != null)
        {
            AdPayCallback._id = id;
            // This overload passes an empty string between the id and the position to the
            // three-argument doCharge.
            mAndroidPayClass.CallStatic("doCharge", id, "", position);
        }
    }

    /// <summary>
    /// The analytics calls are skipped when the ad class handle is null, and these Java methods
    /// take no activity.
    /// </summary>
    public void StartGameLevelLog(int levelId, int gameLevel)
    {
        Debug.Log("+++ StartGameLevelLog : " + levelId);
        if (mAndroidAdClass != null)
        {
            mAndroidAdClass.CallStatic("startGameLevels", levelId, gameLevel);
        }
    }

    public void EndGameLevelLog(int levelId)
    {
        Debug.Log("+++ EndGameLevelLog : " + levelId);
        if (mAndroidAdClass != null)
        {
            mAndroidAdClass.CallStatic("endGameLevels", levelId);
        }
    }

    public void ConsumeGoodLog(string goodsName, int amount, string position)
    {
        Debug.Log(string.Format("+++ ConsumeGoodLog : {0},{1},{2}", goodsName, amount, position));
        if (mAndroidAdClass != null)
        {
            mAndroidAdClass.CallStatic("consumeGoods", goodsName, amount, position);
        }
    }

    public void BuyGoodLog(string goodsName, int amount, string position)
    {
        Debug.Log(string.Format("+++ BuyGoodLog : {0},{1},{2}", goodsName, amount, position));
        if (mAndroidAdClass != null)
        {
            mAndroidAdClass.CallStatic("buyGoods", goodsName, amount, position);
        }
    }

    public void HomePageLog()
    {
        Debug.Log("+++ HomePageLog ");
        if (mAndroidAdClass != null)
        {
            mAndroidAdClass.CallStatic("homePage");
        }
    }

}
