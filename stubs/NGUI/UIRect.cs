// Stand-in for NGUI's UIRect: base of widgets (no anchoring).
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
}
