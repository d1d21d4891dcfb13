// Stand-in for UnityEngine's GUILayout (no drawing): a text field gives back its text.
namespace UnityEngine
{
	public static class GUILayout
	{
		public static void Space(float pixels) { }

		public static string TextField(string text, int maxLength, params GUILayoutOption[] options) { return text; }
	}
}
