// Stand-in for UnityEngine.Input: the host sets touches, mouse buttons and the mouse position between frames.
namespace UnityEngine
{
	public static class Input
	{
		static readonly bool[] held = new bool[3];
		static readonly bool[] heldLastFrame = new bool[3];

		public static Vector3 mousePosition { get; set; }

		public static Touch[] touches { get; set; } = new Touch[0];

		public static int touchCount => touches.Length;

		public static bool GetMouseButton(int button) => held[button];

		public static bool GetMouseButtonDown(int button) => held[button] && !heldLastFrame[button];

		public static bool GetMouseButtonUp(int button) => !held[button] && heldLastFrame[button];

		/// <summary>Host side: presses or releases a mouse button before the next frame.</summary>
		public static void SetMouseButton(int button, bool down) => held[button] = down;

		internal static void EndFrame() => held.CopyTo(heldLastFrame, 0);

		internal static void Reset()
		{
			System.Array.Clear(held, 0, 3);
			System.Array.Clear(heldLastFrame, 0, 3);
			mousePosition = Vector3.zero;
			touches = new Touch[0];
		}
	}

	public struct Touch
	{
		public TouchPhase phase { get; set; }

		public Vector2 position { get; set; }
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}
}
