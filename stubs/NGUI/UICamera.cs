// Stand-in for NGUI's UICamera (no event system): the last event's positions and camera, which a host sets.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public static Vector2 lastEventPosition;
	public static Vector3 lastWorldPosition;
	public static Camera currentCamera;
}
