// Stand-in for UnityEngine's GUILayout (no drawing): keeps the texts of this frame's text fields.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUILayout
	{
		internal static readonly List<string> texts = new List<string>();

		public static void Space(float pixels) { }

		public static string TextField(string text, int maxLength, params GUILayoutOption[] options)
		{
			texts.Add(text);
			return text;
		}
	}
}
