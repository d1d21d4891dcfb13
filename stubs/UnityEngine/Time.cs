// Stand-in for UnityEngine.Time, set by the engine loop each frame.
namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }

		public static float time { get; internal set; }

		public static float realtimeSinceStartup { get; internal set; }

		public static float timeScale { get; set; } = 1f;

		internal static float unscaledDeltaTime;

		internal static void Reset()
		{
			deltaTime = time = realtimeSinceStartup = unscaledDeltaTime = 0f;
			timeScale = 1f;
		}
	}
}
