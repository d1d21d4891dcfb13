// Stand-in for UnityEngine's Screen: a 1280x720 screen; keeps the sleep timeout.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get; internal set; } = 1280;
		public static int height { get; internal set; } = 720;
		public static int sleepTimeout { get; set; }
	}
}
