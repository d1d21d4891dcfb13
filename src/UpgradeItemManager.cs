/*
 * Holds references to the widgets of one upgrade row, such as the bars, level and value labels,
 * price label and upgrade button, and has no behaviour of its own.
 */
using UnityEngine;

public class UpgradeItemManager : MonoBehaviour
{
	public GameObject RedDot;

	public UISprite barMax;
	
	public UISprite barNext;

	public UISprite barCur;    
	
	public UIButton btnUpgrade;
	
	public GameObject imgUpgradeThick;

	public UILabel lblUpgradePrice;

	public GameObject panelUpgradeBuy;

	public GameObject maxObj;

	public UILabel lblLevelCur;

	public UILabel lblLevelMax;

	public UILabel lblCurValue;

	public UILabel lblMaxValue;

	public UILabel lblMaxLevelValue;

	public GameObject obj_jiantou;  

	public GameObject obj_gang;
}
