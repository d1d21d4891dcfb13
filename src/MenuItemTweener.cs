using System.Collections;
using UnityEngine;

/// <summary>
/// Moves a menu panel between its in and out local positions with NGUI TweenPosition, as
/// CameraTweener moves the camera.
/// </summary>
public class MenuItemTweener : MonoBehaviour
{
	public Vector3 inPosition = Vector3.zero;
	public Vector3 outPosition = Vector3.zero;

	/// <summary>
	/// active is the panel's state once moved: true shows it before it moves in, false hides it
	/// after it has moved out.
	/// </summary>
	public void MoveIn(float delay, bool blockButtons, bool active)
	{
		Move(inPosition, delay, blockButtons, active);
	}

	public void MoveOut(float delay, bool blockButtons, bool active)
	{
		Move(outPosition, delay, blockButtons, active);
	}

	void Move(Vector3 position, float delay, bool blockButtons, bool active)
	{
		if (active)
		{
			gameObject.SetActive(true);
		}
		else if (!gameObject.activeInHierarchy)
		{
			// Already hidden: nothing to watch move.
			transform.localPosition = position;
			return;
		}

		if (blockButtons)
		{
			MenuGlobals.BlockButtons();
		}

		TweenPosition tp = TweenPosition.Begin(gameObject, MenuGlobals.animationDuration, position);
		tp.method = UITweener.Method.EaseInOut;
		tp.delay = delay;
		tp.ignoreTimeScale = (Time.timeScale > 0.9f) ? false : true;

		if (!active)
		{
			StartCoroutine(HideWhenMoved(position, delay + MenuGlobals.animationDuration, tp.ignoreTimeScale));
		}
	}

	IEnumerator HideWhenMoved(Vector3 position, float time, bool realTime)
	{
		if (realTime)
		{
			yield return new WaitForSecondsRealtime(time);
		}
		else
		{
			yield return new WaitForSeconds(time);
		}
		transform.localPosition = position;
		gameObject.SetActive(false);
	}
}
