// Stand-in for the Cartoon FX demo script CFX_Demo_Translate (it moves the demo's effects; here it does nothing).
using UnityEngine;

public class CFX_Demo_Translate : MonoBehaviour
{
}
