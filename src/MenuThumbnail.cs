using UnityEngine;

/// <summary>
/// One bike's thumbnail in the menu.
/// </summary>
public class MenuThumbnail : MonoBehaviour
{
	public Transform loadingMotor;
}
