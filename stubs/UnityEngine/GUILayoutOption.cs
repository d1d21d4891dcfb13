// Stand-in for UnityEngine's GUILayoutOption (a layout setting; none is made here).
namespace UnityEngine
{
	public sealed class GUILayoutOption
	{
		internal GUILayoutOption() { }
	}
}
