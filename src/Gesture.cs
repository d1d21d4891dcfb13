/*
 * Static event hub: the input source calls one of the raiser methods, and every delegate attached
 * to the matching field runs with the same position or DragInfo. The fields are public, so
 * listeners attach with += and detach with -=, and any code can also replace or clear all
 * listeners at once with =. Each raiser checks for null first, so raising an event with no
 * listeners does nothing.
 */
using System;
using UnityEngine;

/// <summary>
/// Receives General's touch, mouse and drag input and hands it to the field of the same name in
/// lower camel case (OnTouchDown raises onTouchDown) for whoever listens.
/// </summary>
public static class Gesture
{
	public static Action<Vector2> onTouchDown;
	public static Action<Vector2> onTouchUp;
	public static Action<Vector2> onTouch;
	/// <summary>
	/// Mouse events carry Vector3 positions, while touch events carry Vector2.
	/// </summary>
	public static Action<Vector3> onMouse1Down;
	public static Action<Vector3> onMouse1Up;
	public static Action<Vector3> onMouse1;
	public static Action<Vector3> onMouse2Down;
	public static Action<Vector3> onMouse2Up;
	public static Action<Vector3> onMouse2;
	/// <summary>
	/// dragging passes a DragInfo on each call, while draggingEnd passes only the final position.
	/// </summary>
	public static Action<DragInfo> dragging;
	public static Action<Vector2> draggingEnd;

	public static void OnTouchDown(Vector2 pos)
	{
		if (onTouchDown != null)
		{
			onTouchDown(pos);
		}
	}

	public static void OnTouchUp(Vector2 pos)
	{
		if (onTouchUp != null)
		{
			onTouchUp(pos);
		}
	}

	public static void OnTouch(Vector2 pos)
	{
		if (onTouch != null)
		{
			onTouch(pos);
		}
	}

	public static void OnMouse1Down(Vector3 pos)
	{
		if (onMouse1Down != null)
		{
			onMouse1Down(pos);
		}
	}

	public static void OnMouse1Up(Vector3 pos)
	{
		if (onMouse1Up != null)
		{
			onMouse1Up(pos);
		}
	}

	public static void OnMouse1(Vector3 pos)
	{
		if (onMouse1 != null)
		{
			onMouse1(pos);
		}
	}

	public static void OnMouse2Down(Vector3 pos)
	{
		if (onMouse2Down != null)
		{
			onMouse2Down(pos);
		}
	}

	public static void OnMouse2Up(Vector3 pos)
	{
		if (onMouse2Up != null)
		{
			onMouse2Up(pos);
		}
	}

	public static void OnMouse2(Vector3 pos)
	{
		if (onMouse2 != null)
		{
			onMouse2(pos);
		}
	}

	public static void Dragging(DragInfo info)
	{
		if (dragging != null)
		{
			dragging(info);
		}
	}

	public static void DraggingEnd(Vector2 pos)
	{
		if (draggingEnd != null)
		{
			draggingEnd(pos);
		}
	}
}
