// Stand-in for NGUI's UITweener: eases a factor from 0 to 1 over its duration after its delay, then disables itself.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Method
	{
		Linear,
		EaseIn,
		EaseOut,
		EaseInOut,
	}

	public Method method = Method.Linear;
	public float delay = 0f;
	public float duration = 1f;
	public bool ignoreTimeScale = true;

	private bool mStarted = false;
	private float mWait = 0f;
	private float mFactor = 0f;

	void Update()
	{
		float delta = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
		if (!mStarted)
		{
			delta = 0f;
			mStarted = true;
			mWait = delay;
		}
		mWait -= delta;
		if (mWait > 0f)
		{
			return;
		}
		mFactor += (duration == 0f) ? 1f : delta / duration;
		if (mFactor >= 1f)
		{
			mFactor = 1f;
			Sample(1f, true);
			// Unlike NGUI, a tween here always plays once and has no onFinished callbacks to
			// notify when it ends.
			enabled = false;
		}
		else
		{
			Sample(mFactor, false);
		}
	}

	void Sample(float factor, bool isFinished)
	{
		float val = Mathf.Clamp01(factor);
		if (method == Method.EaseIn)
		{
			val = 1f - Mathf.Sin(0.5f * Mathf.PI * (1f - val));
		}
		else if (method == Method.EaseOut)
		{
			val = Mathf.Sin(0.5f * Mathf.PI * val);
		}
		else if (method == Method.EaseInOut)
		{
			const float pi2 = Mathf.PI * 2f;
			val = val - Mathf.Sin(val * pi2) / pi2;
		}
		OnUpdate(val, isFinished);
	}

	protected abstract void OnUpdate(float factor, bool isFinished);

	public void PlayForward()
	{
		mStarted = false;
		enabled = true;
		Update();
	}

	public void ResetToBeginning()
	{
		mStarted = false;
		mFactor = 0f;
		Sample(mFactor, false);
	}
}
