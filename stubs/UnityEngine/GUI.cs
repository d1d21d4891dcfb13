// Stand-in for UnityEngine's GUI (no drawing): keeps depth, colour and the last texture drawn.
namespace UnityEngine
{
	public static class GUI
	{
		internal static Texture lastTexture;
		internal static Rect lastPosition;

		public static int depth { get; set; }
		public static Color color { get; set; } = Color.white;

		public static void DrawTexture(Rect position, Texture image)
		{
			lastPosition = position;
			lastTexture = image;
		}
	}
}
