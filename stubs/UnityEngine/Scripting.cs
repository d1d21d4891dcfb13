// Stand-in for the UnityEngine.Scripting namespace: no type of it is used; the class only makes the namespace exist.
namespace UnityEngine.Scripting
{
	internal static class ScriptingNamespace
	{
	}
}
