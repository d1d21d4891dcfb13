/*
 * Drives the garage upgrade rows for three bike stats: power, handling and braking.
 * HandleUpgradesUI stores the bike and redraws each row. A row's stat value is its base plus the
 * upgrade count times MotorProperties.perUpgradeIncrement, scaled to MenuGlobals.garageUiBarSize
 * for the bars. Each row's button, wired in Start, buys one level when PlayerStats.totalCash
 * covers the price, then redraws, saves and reports statistics. If cash is short it opens the cash
 * popup, and if the stat is already at its cap it may show a max-level message. The motor field
 * set by HandleUpgradesUI is the state the click handlers share.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class UpgradeManager : MonoBehaviour
{
    public UpgradeItemManager power;
    public UpgradeItemManager handling;
    public UpgradeItemManager braking;

    /// <summary>
    /// Bike last passed to HandleUpgradesUI. It is null until that first call, and in that case
    /// each click handler reads MotorManager's entry at GameStateManager.selectedMotorIndex
    /// instead.
    /// </summary>
    MotorProperties motor = null;

    /// <summary>
    /// Can be assigned in the inspector, and is replaced only when HandleUpgradesUI gets a non-null
    /// panel. After a purchase outside the menu state, its particle tween plays and the
    /// UPGRADE_MOTORING spend is reported only if this field is set.
    /// </summary>
    public PanelUpgradeManager panelUpgradeManager;

    public UILabel bikeName;
    public UILabel lblDiscribe;

    /// <summary>
    /// Hooks each row's upgrade button to its handler. power, handling and braking and their
    /// btnUpgrade fields must be assigned before Start runs, or the onClick access throws.
    /// </summary>
    void Start()
    {
        EventDelegate.Add(power.btnUpgrade.onClick, OnUpgradePowerClicked);
        EventDelegate.Add(handling.btnUpgrade.onClick, OnUpgradeHandlingClicked);
        EventDelegate.Add(braking.btnUpgrade.onClick, OnUpgradeBrakingClicked);
    }

    /// <summary>
    /// Entry point for every redraw, including the one after a purchase. It remembers the bike so
    /// later clicks act on it, and keeps the previous panel when none is passed. The optional name
    /// and description labels are filled only if present.
    /// </summary>
    public void HandleUpgradesUI(MotorProperties motorProperties, PanelUpgradeManager _panelUpgradeManager = null)
    {
        motor = motorProperties;

        if (_panelUpgradeManager != null)
        {
            panelUpgradeManager = _panelUpgradeManager;
        }

        if (bikeName != null)
        {
            bikeName.text = motorProperties.nickName;
        }
        if (lblDiscribe!= null)
        {
            // Concatenating with an empty string converts describe to text, and a null string
            // gives empty text instead of throwing.
            lblDiscribe.text = "" + motorProperties.describe;
        }

        // Each row method reads only its own stat fields from the bike and writes only its own
        // UpgradeItemManager.
        HandlePowerUpgradesUI(motorProperties);
        HandleHandlingUpgradesUI(motorProperties);
        HandleBrakingUpgradesUI(motorProperties);
    }

    /// <summary>
    /// Power row. The bar width is the current stat value over MotorProperties.maxUpgrade, times
    /// the garage bar size, truncated by the int cast. For example, powerBase 2, powerUpgradeCur 3
    /// and perUpgradeIncrement 1 give a value of 5. With maxUpgrade 10 and a bar size of 200, that
    /// makes the bar 5 * 200 / 10 = 100 wide.
    /// </summary>
    public void HandlePowerUpgradesUI(MotorProperties motorProperties)
    {
        float itemCurValue = motorProperties.powerBase + motorProperties.powerUpgradeCur * MotorProperties.perUpgradeIncrement;
        power.barCur.width = (int)((itemCurValue * MenuGlobals.garageUiBarSize) / MotorProperties.maxUpgrade);

        // For a bike the player does not own, the upgrade button is hidden, so this row cannot
        // start a purchase. The labels compare the current value with the value at full upgrade:
        // base 2, level 3, max 8 and increment 1 show 5 and 10.
        if (motorProperties.isOwned == false)
        {
            power.RedDot.SetActive(false);
            power.btnUpgrade.gameObject.SetActive(false);
            power.obj_jiantou.SetActive(false);
            power.obj_gang.SetActive(true);
            power.lblCurValue.gameObject.SetActive(true);
            power.lblMaxLevelValue.gameObject.SetActive(false);
            power.lblCurValue.text = ((motorProperties.powerBase + motorProperties.powerUpgradeCur * MotorProperties.perUpgradeIncrement).ToString());
            power.lblMaxValue.text = ((motorProperties.powerBase + motorProperties.powerUpgradeMax * MotorProperties.perUpgradeIncrement).ToString());
        }
        else
        {
            power.btnUpgrade.gameObject.SetActive(true);
            // Using >= also treats a count above its cap as maxed. In that case the buy panel is
            // hidden, and only the max-level value label is shown, set to the value at full
            // upgrade.
            if (motorProperties.powerUpgradeCur >= motorProperties.powerUpgradeMax)
            {
                power.barNext.gameObject.SetActive(false);
                power.panelUpgradeBuy.SetActive(false);
                power.btnUpgrade.isEnabled = true;
                power.maxObj.SetActive(true);
                power.RedDot.SetActive(false);
                power.lblCurValue.gameObject.SetActive(false);
                power.lblMaxLevelValue.gameObject.SetActive(true);
                power.lblMaxLevelValue.text = ((motorProperties.powerBase + motorProperties.powerUpgradeMax * MotorProperties.perUpgradeIncrement).ToString());
            }
            else
            {
                power.maxObj.SetActive(false);
                power.barNext.gameObject.SetActive(false);
                // The next-level width adds one increment before scaling. With the numbers above,
                // (5 + 1) * 200 / 10 gives 120.
                power.barNext.width = (int)(((itemCurValue + MotorProperties.perUpgradeIncrement) * MenuGlobals.garageUiBarSize) / MotorProperties.maxUpgrade);
                power.panelUpgradeBuy.SetActive(true);
                power.btnUpgrade.isEnabled = true;
                // Utility.IntToStr formats the price for the label, and the same
                // GetPowerUpgradePrice call is repeated for the cash comparison below.
                power.lblUpgradePrice.text = Utility.IntToStr(motorProperties.GetPowerUpgradePrice());
                if (PlayerStats.totalCash >= motorProperties.GetPowerUpgradePrice())
                {
                    power.RedDot.SetActive(false);
                }
                else
                {
                    power.RedDot.SetActive(false);
                }
                power.lblCurValue.gameObject.SetActive(true);
                power.lblMaxLevelValue.gameObject.SetActive(false);
                power.obj_jiantou.SetActive(true);
                power.obj_gang.SetActive(false);
                power.lblCurValue.text = ((motorProperties.powerBase + motorProperties.powerUpgradeCur * MotorProperties.perUpgradeIncrement).ToString());
                // While levels remain, the second label shows the value after one more level
                // rather than the full-upgrade value shown for unowned bikes. For example, base 2,
                // level 3 and increment 1 give 5 and 6.
                power.lblMaxValue.text = ((motorProperties.powerBase + (motorProperties.powerUpgradeCur + 1) * MotorProperties.perUpgradeIncrement).ToString());
            }
        }

        // The level counters are written in every state, owned or not and maxed or not.
        power.lblLevelCur.text = motorProperties.powerUpgradeCur.ToString();
        power.lblLevelMax.text = motorProperties.powerUpgradeMax.ToString();

        if (motorProperties.powerUpgradeCur >= motorProperties.powerUpgradeMax)
        {
            power.barMax.gameObject.SetActive(false);
        }
        else
        {
            // The full-upgrade width is computed only while levels remain. For example, base 2,
            // max 8, increment 1, bar size 200 and maxUpgrade 10 give (2 + 8) * 200 / 10 = 200.
            float itemMaxValue = motorProperties.powerBase + motorProperties.powerUpgradeMax * MotorProperties.perUpgradeIncrement;
            power.barMax.gameObject.SetActive(false);
            power.barMax.width = (int)((itemMaxValue * MenuGlobals.garageUiBarSize) / MotorProperties.maxUpgrade);
        }

        power.imgUpgradeThick.SetActive(false);
    }

    /// <summary>
    /// Handling row, with the same states and formulas as the power row. It reads handlingBase,
    /// handlingUpgradeCur and handlingUpgradeMax, and is priced by GetHandlingUpgradePrice.
    /// </summary>
    public void HandleHandlingUpgradesUI(MotorProperties motorProperties)
    {
        float itemCurValue = motorProperties.handlingBase + motorProperties.handlingUpgradeCur * MotorProperties.perUpgradeIncrement;
        handling.barCur.width = (int)((itemCurValue * MenuGlobals.garageUiBarSize) / MotorProperties.maxUpgrade);

        if (motorProperties.isOwned == false)
        {
            handling.RedDot.SetActive(false);
            handling.btnUpgrade.gameObject.SetActive(false);
            handling.obj_jiantou.SetActive(false);
            handling.obj_gang.SetActive(true);
            handling.lblCurValue.gameObject.SetActive(true);
            handling.lblMaxLevelValue.gameObject.SetActive(false);
            handling.lblCurValue.text = ((motorProperties.handlingBase + motorProperties.handlingUpgradeCur * MotorProperties.perUpgradeIncrement).ToString());
            handling.lblMaxValue.text = ((motorProperties.handlingBase + motorProperties.handlingUpgradeMax * MotorProperties.perUpgradeIncrement).ToString());
        }
        else
        {
            handling.btnUpgrade.gameObject.SetActive(true);
            // Maxed state: the buy panel is hidden and only the full-upgrade value label is shown,
            // with >= also covering a count above the cap.
            if (motorProperties.handlingUpgradeCur >= motorProperties.handlingUpgradeMax)
            {
                handling.barNext.gameObject.SetActive(false);
                handling.btnUpgrade.isEnabled = true;
                handling.panelUpgradeBuy.SetActive(false);
                handling.maxObj.SetActive(true);
                handling.RedDot.SetActive(false);
                handling.lblCurValue.gameObject.SetActive(false);
                handling.lblMaxLevelValue.gameObject.SetActive(true);
                handling.lblMaxLevelValue.text = ((motorProperties.handlingBase + motorProperties.handlingUpgradeMax * MotorProperties.perUpgradeIncrement).ToString());
            }
            else
            {
                handling.maxObj.SetActive(false);
                handling.barNext.gameObject.SetActive(false);
                // The next-level width is one increment beyond the current value. For example, a
                // current value of 5 with increment 1 becomes 6 before scaling.
                handling.barNext.width = (int)(((itemCurValue + MotorProperties.perUpgradeIncrement) * MenuGlobals.garageUiBarSize) / MotorProperties.maxUpgrade);
                handling.btnUpgrade.isEnabled = true;
                handling.panelUpgradeBuy.SetActive(true);
                handling.lblUpgradePrice.text = Utility.IntToStr(motorProperties.GetHandlingUpgradePrice());

                if (PlayerStats.totalCash >= motorProperties.GetHandlingUpgradePrice())
                {
                    handling.RedDot.SetActive(false);
                }
                else
                {
                    handling.RedDot.SetActive(false);
                }
                handling.lblCurValue.gameObject.SetActive(true);
                handling.lblMaxLevelValue.gameObject.SetActive(false);
                handling.obj_jiantou.SetActive(true);
                handling.obj_gang.SetActive(false);
                handling.lblCurValue.text = ((motorProperties.handlingBase + motorProperties.handlingUpgradeCur * MotorProperties.perUpgradeIncrement).ToString());
                handling.lblMaxValue.text = ((motorProperties.handlingBase + (motorProperties.handlingUpgradeCur + 1) * MotorProperties.perUpgradeIncrement).ToString());
            }
        }
        handling.lblLevelCur.text = motorProperties.handlingUpgradeCur.ToString();
        handling.lblLevelMax.text = motorProperties.handlingUpgradeMax.ToString();

        if (motorProperties.handlingUpgradeCur >= motorProperties.handlingUpgradeMax)
        {
            handling.barMax.gameObject.SetActive(false);
        }
        else
        {
            float itemMaxValue = motorProperties.handlingBase + motorProperties.handlingUpgradeMax * MotorProperties.perUpgradeIncrement;
            handling.barMax.gameObject.SetActive(false);
            handling.barMax.width = (int)((itemMaxValue * MenuGlobals.garageUiBarSize) / MotorProperties.maxUpgrade);
        }

        handling.imgUpgradeThick.SetActive(false);
    }

    /// <summary>
    /// Braking row, with the same states and formulas as the power row. It reads brakingBase,
    /// brakingUpgradeCur and brakingUpgradeMax, and is priced by GetBrakingUpgradePrice.
    /// </summary>
    public void HandleBrakingUpgradesUI(MotorProperties motorProperties)
    {
        float itemCurValue = motorProperties.brakingBase + motorProperties.brakingUpgradeCur * MotorProperties.perUpgradeIncrement;
        braking.barCur.width = (int)((itemCurValue * MenuGlobals.garageUiBarSize) / MotorProperties.maxUpgrade);

        if (motorProperties.isOwned == false)
        {
            braking.RedDot.SetActive(false);
            braking.btnUpgrade.gameObject.SetActive(false);
            braking.obj_jiantou.SetActive(false);
            braking.obj_gang.SetActive(true);
            braking.lblCurValue.gameObject.SetActive(true);
            braking.lblMaxLevelValue.gameObject.SetActive(false);
            braking.lblCurValue.text = ((motorProperties.brakingBase + motorProperties.brakingUpgradeCur * MotorProperties.perUpgradeIncrement).ToString());
            braking.lblMaxValue.text = ((motorProperties.brakingBase + motorProperties.brakingUpgradeMax * MotorProperties.perUpgradeIncrement).ToString());
        }
        else
        {
            braking.btnUpgrade.gameObject.SetActive(true);
            // Maxed state: the buy panel is hidden and the full-upgrade value is shown in the
            // max-level label.
            if (motorProperties.brakingUpgradeCur >= motorProperties.brakingUpgradeMax)
            {
                braking.maxObj.SetActive(true);
                braking.RedDot.SetActive(false);
                braking.barNext.gameObject.SetActive(false);
                braking.btnUpgrade.isEnabled = true;
                braking.panelUpgradeBuy.SetActive(false);
                braking.lblCurValue.gameObject.SetActive(false);
                braking.lblMaxLevelValue.gameObject.SetActive(true);
                braking.lblMaxLevelValue.text = ((motorProperties.brakingBase + motorProperties.brakingUpgradeMax * MotorProperties.perUpgradeIncrement).ToString());
            }
            else
            {
                braking.maxObj.SetActive(false);
                braking.barNext.gameObject.SetActive(false);
                // The next-level width is one increment beyond the current value. For example, (5
                // + 1) * 200 / 10 gives 120.
                braking.barNext.width = (int)(((itemCurValue + MotorProperties.perUpgradeIncrement) * MenuGlobals.garageUiBarSize) / MotorProperties.maxUpgrade);
                braking.btnUpgrade.isEnabled = true;
                braking.panelUpgradeBuy.SetActive(true);
                braking.lblUpgradePrice.text = Utility.IntToStr(motorProperties.GetBrakingUpgradePrice());

                if (PlayerStats.totalCash >= motorProperties.GetBrakingUpgradePrice())
                {
                    braking.RedDot.SetActive(false);
                }
                else
                {
                    braking.RedDot.SetActive(false);
                }
                braking.lblCurValue.gameObject.SetActive(true);
                braking.lblMaxLevelValue.gameObject.SetActive(false);
                braking.obj_jiantou.SetActive(true);
                braking.obj_gang.SetActive(false);
                braking.lblCurValue.text = ((motorProperties.brakingBase + motorProperties.brakingUpgradeCur * MotorProperties.perUpgradeIncrement).ToString());
                braking.lblMaxValue.text = ((motorProperties.brakingBase + (motorProperties.brakingUpgradeCur + 1) * MotorProperties.perUpgradeIncrement).ToString());
            }
        }
        braking.lblLevelCur.text = motorProperties.brakingUpgradeCur.ToString();
        braking.lblLevelMax.text = motorProperties.brakingUpgradeMax.ToString();

        if (motorProperties.brakingUpgradeCur >= motorProperties.brakingUpgradeMax)
        {
            braking.barMax.gameObject.SetActive(false);
        }
        else
        {
            float itemMaxValue = motorProperties.brakingBase + motorProperties.brakingUpgradeMax * MotorProperties.perUpgradeIncrement;
            braking.barMax.gameObject.SetActive(false);
            braking.barMax.width = (int)((itemMaxValue * MenuGlobals.garageUiBarSize) / MotorProperties.maxUpgrade);
        }

        braking.imgUpgradeThick.SetActive(false);
    }

    /// <summary>
    /// Buys one power level. It acts on the bike last shown, or on the selected bike from
    /// MotorManager when nothing has been shown yet. The click sound plays only when an upgrade is
    /// possible.
    /// </summary>
    public void OnUpgradePowerClicked()
    {
        MotorProperties _motor = null;
        if (motor != null)
        {
            _motor = motor;
        }
        else
        {
            _motor = SingleMonoBehaviour<MotorManager>.Instance.motorProperties[GameStateManager.selectedMotorIndex];
        }

        // The cap is checked before the price, so a maxed stat never spends cash and goes to the
        // max-level message check instead.
        if (_motor.powerUpgradeCur < _motor.powerUpgradeMax)
        {
            SingleMonoBehaviour<AudioManager>.Instance.PlayButtonClick();

            int upgradePrice = _motor.GetPowerUpgradePrice();

            if (PlayerStats.totalCash >= upgradePrice)
            {
                // Cash is taken and the level raised before the redraw, so the row shows the new
                // level and next price. The motor stats, player stats and all game data are then
                // saved after both changes.
                PlayerStats.totalCash -= upgradePrice;
                _motor.powerUpgradeCur++;
                // Passing only the bike keeps the current panelUpgradeManager, since
                // HandleUpgradesUI replaces it only when a panel is given.
                HandleUpgradesUI(_motor);
                SaveManager.SaveMotorStats();
                SaveManager.SavePlayerStats();
                SaveManager.SaveAllGameData();
                SingleMonoBehaviour<AudioManager>.Instance.PlayUpgradeMotorMusic();
                // In the menu state, the menu thumbnail and menu upgrade UI are refreshed and the
                // spend is reported as UPGRADE_MOTOR. Otherwise the panel tween plays only if a
                // panel is set. Car info is sent in every case.
                if (GameStateManager.gameState == GameState.Menu)
                {
                    SingleMonoBehaviour<MenuThumbnailManager>.Instance.ShowTween(false);
                    SingleMonoBehaviour<MenuManager>.Instance.HandleUpgradesUI();
                    StatisticsInfos.SendPlayerConsumeInfo((int)GetConsumeProperty.UPGRADE_MOTOR);
                }
                else if (panelUpgradeManager != null)
                {
                    panelUpgradeManager.ShowTweenParticle(false);
                    StatisticsInfos.SendPlayerConsumeInfo((int)GetConsumeProperty.UPGRADE_MOTORING);
                }
                StatisticsInfos.SendPlayerCarInfo();
            }
            else
            {
                // When cash is short, nothing changes here. The popup gets the price, this object,
                // and the names of this class and handler.
                SingleMonoBehaviour<PopupIAPManager>.Instance.HandleCashPopup(upgradePrice, this.gameObject, "UpgradeManager", "OnUpgradePowerClicked");
            }
        }
        else
        {
            CheckShowToastMotor(_motor);
        }
    }

    /// <summary>
    /// Buys one handling level with the same flow as OnUpgradePowerClicked, checked against
    /// handlingUpgradeMax and priced by GetHandlingUpgradePrice.
    /// </summary>
    public void OnUpgradeHandlingClicked()
    {
        MotorProperties _motor = null;
        if (motor != null)
        {
            _motor = motor;
        }
        else
        {
            _motor = SingleMonoBehaviour<MotorManager>.Instance.motorProperties[GameStateManager.selectedMotorIndex];
        }

        // The cap comes first, so a maxed handling stat spends nothing and only triggers the
        // max-level check.
        if (_motor.handlingUpgradeCur < _motor.handlingUpgradeMax)
        {
            SingleMonoBehaviour<AudioManager>.Instance.PlayButtonClick();

            int upgradePrice = _motor.GetHandlingUpgradePrice();

            if (PlayerStats.totalCash >= upgradePrice)
            {
                // Deduct, raise the level, redraw, then save, in the same order as the power
                // handler.
                PlayerStats.totalCash -= upgradePrice;
                _motor.handlingUpgradeCur++;
                HandleUpgradesUI(_motor);
                SaveManager.SaveMotorStats();
                SaveManager.SavePlayerStats();
                SaveManager.SaveAllGameData();
                SingleMonoBehaviour<AudioManager>.Instance.PlayUpgradeMotorMusic();
                if (GameStateManager.gameState == GameState.Menu)
                {
                    SingleMonoBehaviour<MenuThumbnailManager>.Instance.ShowTween(false);
                    SingleMonoBehaviour<MenuManager>.Instance.HandleUpgradesUI();
                    StatisticsInfos.SendPlayerConsumeInfo((int)GetConsumeProperty.UPGRADE_MOTOR);
                }
                else if (panelUpgradeManager != null)
                {
                    panelUpgradeManager.ShowTweenParticle(false);
                    StatisticsInfos.SendPlayerConsumeInfo((int)GetConsumeProperty.UPGRADE_MOTORING);
                }
                StatisticsInfos.SendPlayerCarInfo();

            }
            else
            {
                // The handler name passed here matches this method, so the popup gets the handling
                // handler rather than the power one.
                SingleMonoBehaviour<PopupIAPManager>.Instance.HandleCashPopup(upgradePrice, this.gameObject, "UpgradeManager", "OnUpgradeHandlingClicked");
            }
        }
        else
        {
            CheckShowToastMotor(_motor);
        }
    }

    /// <summary>
    /// Buys one braking level with the same flow as OnUpgradePowerClicked, checked against
    /// brakingUpgradeMax and priced by GetBrakingUpgradePrice.
    /// </summary>
    public void OnUpgradeBrakingClicked()
    {
        MotorProperties _motor = null;
        if (motor != null)
        {
            _motor = motor;
        }
        else
        {
            _motor = SingleMonoBehaviour<MotorManager>.Instance.motorProperties[GameStateManager.selectedMotorIndex];
        }

        // The cap comes first, so a maxed braking stat spends nothing and only triggers the
        // max-level check.
        if (_motor.brakingUpgradeCur < _motor.brakingUpgradeMax)
        {
            SingleMonoBehaviour<AudioManager>.Instance.PlayButtonClick();

            int upgradePrice = _motor.GetBrakingUpgradePrice();

            if (PlayerStats.totalCash >= upgradePrice)
            {
                // Deduct, raise the level, redraw, then save, in the same order as the other
                // handlers.
                PlayerStats.totalCash -= upgradePrice;
                _motor.brakingUpgradeCur++;
                HandleUpgradesUI(_motor);
                SaveManager.SaveMotorStats();
                SaveManager.SavePlayerStats();
                SaveManager.SaveAllGameData();
                SingleMonoBehaviour<AudioManager>.Instance.PlayUpgradeMotorMusic();
                if (GameStateManager.gameState == GameState.Menu)
                {
                    SingleMonoBehaviour<MenuThumbnailManager>.Instance.ShowTween(false);
                    SingleMonoBehaviour<MenuManager>.Instance.HandleUpgradesUI();
                    StatisticsInfos.SendPlayerConsumeInfo((int)GetConsumeProperty.UPGRADE_MOTOR);
                }
                else if (panelUpgradeManager != null)
                {
                    panelUpgradeManager.ShowTweenParticle(false);
                    StatisticsInfos.SendPlayerConsumeInfo((int)GetConsumeProperty.UPGRADE_MOTORING);
                }
                StatisticsInfos.SendPlayerCarInfo();
            }
            else
            {
                SingleMonoBehaviour<PopupIAPManager>.Instance.HandleCashPopup(upgradePrice, this.gameObject, "UpgradeManager", "OnUpgradeBrakingClicked");
            }
        }
        else
        {
            CheckShowToastMotor(_motor);
        }
    }

    /// <summary>
    /// Shows the max-level message only when all three stats are at or over their caps and the bike
    /// is not the last one in MotorManager's list. Nothing is shown outside the menu state. For
    /// example, with five bikes, the bike at index 4 never gets the message, while a fully upgraded
    /// bike at index 2 does.
    /// </summary>
    public void CheckShowToastMotor(MotorProperties _motor)
    {
        if (_motor.powerUpgradeCur >= _motor.powerUpgradeMax
            && _motor.handlingUpgradeCur >= _motor.handlingUpgradeMax
            && _motor.brakingUpgradeCur >= _motor.brakingUpgradeMax)
        {
            // GetMotorId returns 0 for a bike not in the list, so such a bike counts as the first
            // and can still get the message.
            if (GetMotorId(_motor) != MotorManager.GetMotorCount() - 1)
            {
                if (GameStateManager.gameState == GameState.Menu)
                {
                    SingleMonoBehaviour<MenuMessageManager>.Instance.
                    Show(MessageBoxType.Info,
                        LanguageHelper.GetBikelevelmaxText(),
                        LanguageHelper.GetOkText(),
                        true, false, MessageBoxImage.None,
                        string.Empty);
                    SingleMonoBehaviour<MenuGarageManager>.Instance.ShowOrHideRightBtnTween(true);
                }
            }
        }
    }

    /// <summary>
    /// Linear search that compares each MotorManager entry to the given bike by reference. It
    /// returns the index of the first entry that is the same object.
    /// </summary>
    public int GetMotorId(MotorProperties _motor)
    {
        for (int i = 0; i < MotorManager.GetMotorCount(); i++)
        {
            if (_motor == SingleMonoBehaviour<MotorManager>.Instance.motorProperties[i])
            {
                return i;
            }
        }
        // A bike that is not found returns 0, the same as the first bike, so callers cannot tell
        // the two apart.
        return 0;
    }
}
