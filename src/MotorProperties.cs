/*
 * Stores the settings of one purchasable motor: its identity and asset names, level requirement,
 * price and per-platform in-app purchase IDs, upgrade levels and base stats for power, handling
 * and braking, and its paint and decal choices. The object survives scene loads, and the three
 * upgrade price getters share one formula driven by the current upgrade level.
 */
using UnityEngine;

/// <summary>
/// Script representing a motor that the player can purchase (properties only).
/// </summary>
public class MotorProperties : MonoBehaviour {
	public string	nickName;
	public int		uniqueId;
	public string	prefabName;
	public string	soundEventName;
	public string	thumbnailName;
	public string	iconName;
	public int		requiredLevel;

	public bool isIAP;
	public string iapId_Android	= string.Empty;
	public string iapId_IOS		= string.Empty;
	public string iapId_WP8		= string.Empty;

	public bool isGold;

	public int price;
	public int lifeCount		= 1;
	public bool isOwned;

	public static int maxUpgrade	= 330;
	[HideInInspector]
	public int powerUpgradeCur;
	public int baseUpgradePrice	= 500;
	public float powerBase		= 50;
	public int powerUpgradeMax	= 3;
	public static int perUpgradeIncrement = 5;

	[HideInInspector]
	public int handlingUpgradeCur;
	public float handlingBase	= 50;
	public int handlingUpgradeMax = 3;

	[HideInInspector]
	public int brakingUpgradeCur;
	public float brakingBase	= 50;
	public int brakingUpgradeMax = 3;

	public Vector3 defaultColorThumbPosition = Vector3.zero;
	[HideInInspector]
	public Vector3 selectedColorThumbPosition = Vector3.zero;
	public int paintPrice		= 500;
	[HideInInspector]
	public int decal1Index;
	[HideInInspector]
	public int decal2Index;
	[HideInInspector]
	public int decal3Index;
	[HideInInspector]
	public int decal4Index;
	public int decalPrice		= 100;
	public float describe		= 300;
	/// <summary>
	/// Keeps the motor's game object alive across scene loads, so its owned state, upgrade levels
	/// and paint choices stay available in later scenes.
	/// </summary>
	void Awake()
	{
		DontDestroyOnLoad(this);
	}

	public int GetPowerUpgradePrice() {
		return GetUpgradePrice(powerUpgradeCur);
	}

	public int GetHandlingUpgradePrice() {
		return GetUpgradePrice(handlingUpgradeCur);
	}

	public int GetBrakingUpgradePrice() {
		return GetUpgradePrice(brakingUpgradeCur);
	}

	/// <summary>
	/// Each level adds half the base price, using integer division: with base 500 and level 2 the
	/// price is 500 + 2 * 250 = 1000, and a base of 501 still adds only 250 per level.
	/// </summary>
	int GetUpgradePrice(int curUpdate) {
		return baseUpgradePrice + (curUpdate * (baseUpgradePrice / 2));
	}
}
