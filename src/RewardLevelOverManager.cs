/*
 * Shows the reward level's result screen and leads back to the menu. Show fills the labels from
 * MotorMover's static totals and GameManager's scores, sends a statistics event, saves player and
 * game data and sets up the video button to double the cash before activating the screen. The home
 * button either plays a full-screen ad whose callbacks both lead to BackMenu or calls BackMenu
 * directly. BackMenu loads the loading scene in single mode and unloads the game scene named in
 * Globals.
 */
using UnityEngine;

public class RewardLevelOverManager : MonoBehaviour
{
    public UIButton btnHome;
    public VideoButton btnVideoDouble;
    //一行积分单独相加
    public UILabel lblCash;
    public UILabel lblGold;
    public UILabel lblScore;
    public UILabel lblHighSpeedScore;
    public UILabel lblOvertakeScore;

    bool addCashGold;

    void Start()
    {
        EventDelegate.Add(btnHome.onClick, Btn_HomeOnclick);
    }

    public void Show()
    {
        lblCash.text = MotorMover.eatAllCash.ToString();
        lblGold.text = MotorMover.eatAllGold.ToString();
        // The total is the high-speed score plus the overtake score; prefixing string.Empty turns
        // the sum into text.
        lblScore.text = string.Empty + (GameManager.Instance.GetHighSpeedScore() + GameManager.Instance.GetOverTakeScore());
        lblHighSpeedScore.text = string.Empty + GameManager.Instance.GetHighSpeedScore();
        lblOvertakeScore.text = string.Empty + GameManager.Instance.GetOverTakeScore();
        StatisticsInfos.SendEndRewardLevel(GameStateManager.selectedMotorIndex, MotorMover.eatAllCash);
        SaveManager.SavePlayerStats();
        SaveManager.SaveAllGameData();
        btnVideoDouble.SetRewardType(CashOrGold.Cash, RewardType.x2, MotorMover.eatAllCash, MotorMover.eatAllGold, true);

        gameObject.SetActive(true);
    }

    public void Btn_HomeOnclick()
    {
        if (FakeAdsManager.ins.GetCanShowFullScreen())
        {
            FakeAdsTool.ins.ShowFakeFullScreen(AdTool.AdShowType.FullScreenAd_OverWin, 0, null, BackMenu, BackMenu);
        }
        else
        {
            BackMenu();
        }
    }

    void BackMenu()
    {
        GameStateManager.gameState = GameState.Menu;
        InGameHUDManager.Instance.lblPleaseWaitObj.SetActive(true);
        MenuManager.formIcon = 1;
        // The game scene name is read before the loads start, and the menu scene name is stored in
        // InGameLoadScene.SceneName.
        string gamescene = Globals.LoadGameSceneName;
        InGameLoadScene.SceneName = "menuScene_1";
        UnityEngine.SceneManagement.SceneManager.LoadSceneAsync("inGameLoading", UnityEngine.SceneManagement.LoadSceneMode.Single);
        UnityEngine.SceneManagement.SceneManager.UnloadSceneAsync(gamescene);
    }
    void Update()
    {

    }

    public void VideoSuccess()
    {
        // Within this method the doubling changes only the label text; the video button is hidden
        // so it can't be used twice.
        lblCash.text = (2 * MotorMover.eatAllCash).ToString();
        lblGold.text = (2 * MotorMover.eatAllGold).ToString();
        btnVideoDouble.gameObject.SetActive(false);

    }


}
