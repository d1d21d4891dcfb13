// Stand-in for NGUI's TweenPosition: moves localPosition from 'from' to 'to'.
using UnityEngine;

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		transform.localPosition = from * (1f - factor) + to * factor;
	}

	/// <summary>
	/// A zero duration reaches pos at the next Update, not at once as in NGUI.
	/// </summary>
	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition comp = go.GetComponent<TweenPosition>();
		if (comp == null)
		{
			comp = go.AddComponent<TweenPosition>();
		}
		comp.duration = duration;
		comp.from = go.transform.localPosition;
		comp.to = pos;
		comp.ResetToBeginning();
		comp.enabled = true;
		return comp;
	}
}
