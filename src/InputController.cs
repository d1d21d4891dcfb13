using UnityEngine;

/// <summary>
/// The player's controls as the race reads them.
/// </summary>
public class InputController : SingleMonoBehaviour<InputController>
{
	[HideInInspector] public bool brakePressed;
}
