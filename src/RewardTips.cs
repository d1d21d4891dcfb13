/*
 * Pops up an in-game panel reporting a cash, gold or combined reward. Show hides the native ad,
 * shows one of three sub-objects chosen by the CashOrGold value and fills its labels; the OK
 * button hides the panel and shows the native ad again. If panelObj is unassigned, both Start and
 * Show return at once.
 */
using UnityEngine;

public class RewardTips : MonoBehaviour
{
    public GameObject panelObj;
    public GameObject cashObj;
    public GameObject goldObj;
    public GameObject cashAndGoldObj;
    public UILabel lblCash;
    public UILabel lblGold;
    public UILabel lblAndCash;
    public UILabel lblAndGold;
    public UILabel lblOK;
    public UIButton btnOk;
    public InGameHUDManager ingameMgr;
    void Start()
    {
        if (panelObj == null)
            return;

        EventDelegate.Add(btnOk.onClick, Btn_OKButtonOnclick);
        panelObj.SetActive(false);
    }

    public void Show(CashOrGold type, int cashCount, int goldCount)
    {
        if (panelObj == null) return;
        if (ingameMgr != null)
            ingameMgr.ShowOverScreenNativeAd(false);

        lblOK.text = LanguageHelper.GetOkText();

        // All three groups are hidden first so only the chosen one is visible.
        cashObj.SetActive(false);
        goldObj.SetActive(false);
        cashAndGoldObj.SetActive(false);

        if (type == CashOrGold.Cash)
        {
            lblCash.text = cashCount.ToString();
            cashObj.SetActive(true);
        }
        else if (type == CashOrGold.Gold)
        {
            lblGold.text = goldCount.ToString();
            goldObj.SetActive(true);
        }
        else
        {
            // Any type other than Cash or Gold shows both counts together.
            lblAndCash.text = cashCount.ToString();
            lblAndGold.text = goldCount.ToString();
            cashAndGoldObj.SetActive(true);
        }
        panelObj.SetActive(true);
    }

    public void Btn_OKButtonOnclick()
    {
        panelObj.SetActive(false);
        if (ingameMgr != null)
            ingameMgr.ShowOverScreenNativeAd(true);
    }
}
