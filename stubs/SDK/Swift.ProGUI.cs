// Stand-in for the SDK's Swift.ProGUI namespace: no type of it is used; the class only makes the namespace exist.
namespace Swift.ProGUI
{
	internal static class ProGUINamespace
	{
	}
}
