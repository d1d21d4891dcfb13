using System;
using UnityEngine;

/// <summary>
/// Receives General's touch, mouse and drag input and raises it as the event of the same name in
/// lower camel case (OnTouchDown raises onTouchDown) for whoever listens.
/// </summary>
public static class Gesture
{
	public static event Action<Vector2> onTouchDown;
	public static event Action<Vector2> onTouchUp;
	public static event Action<Vector2> onTouch;
	public static event Action<Vector3> onMouse1Down;
	public static event Action<Vector3> onMouse1Up;
	public static event Action<Vector3> onMouse1;
	public static event Action<Vector3> onMouse2Down;
	public static event Action<Vector3> onMouse2Up;
	public static event Action<Vector3> onMouse2;
	public static event Action<DragInfo> dragging;
	public static event Action<Vector2> draggingEnd;

	public static void OnTouchDown(Vector2 pos)
	{
		onTouchDown?.Invoke(pos);
	}

	public static void OnTouchUp(Vector2 pos)
	{
		onTouchUp?.Invoke(pos);
	}

	public static void OnTouch(Vector2 pos)
	{
		onTouch?.Invoke(pos);
	}

	public static void OnMouse1Down(Vector3 pos)
	{
		onMouse1Down?.Invoke(pos);
	}

	public static void OnMouse1Up(Vector3 pos)
	{
		onMouse1Up?.Invoke(pos);
	}

	public static void OnMouse1(Vector3 pos)
	{
		onMouse1?.Invoke(pos);
	}

	public static void OnMouse2Down(Vector3 pos)
	{
		onMouse2Down?.Invoke(pos);
	}

	public static void OnMouse2Up(Vector3 pos)
	{
		onMouse2Up?.Invoke(pos);
	}

	public static void OnMouse2(Vector3 pos)
	{
		onMouse2?.Invoke(pos);
	}

	public static void Dragging(DragInfo info)
	{
		dragging?.Invoke(info);
	}

	public static void DraggingEnd(Vector2 pos)
	{
		draggingEnd?.Invoke(pos);
	}
}
