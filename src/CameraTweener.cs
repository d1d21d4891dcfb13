/*
 * Moves this object's local position to one of three preset points with an ease-in-out tween
 * lasting MenuGlobals.animationDuration. A move requested before the first Update is stored and
 * replayed there, after the object is first snapped to farPosition. Only one stored request is
 * replayed, with close preferred over normal and normal over far, and it uses the most recently
 * given delay and block flag.
 */
using UnityEngine;

public class CameraTweener : MonoBehaviour
{

	public Vector3 closePosition = Vector3.zero;
	public Vector3 normalPosition = Vector3.zero;
	public Vector3 farPosition = Vector3.zero;

	private Transform trans;
	
	private bool isInitialied = false;
	private bool toBeMovedToClose = false;
	private bool toBeMovedToNormal = false;
	private bool toBeMovedToFar = false;
	private float _toBeDelay = 0;
	private bool _toBeBlockButtons = false;
	
	void Start()
	{

        // Cached here and first used in Update, which Unity runs after Start.
        trans = transform;

    }
	
	void Update()
	{
		if (!isInitialied)
		{
			// The first Update always snaps to the far point, so a stored move tweens from there.
			trans.localPosition = farPosition;
			isInitialied = true;
			
			if (toBeMovedToClose)
			{
				MoveToClose(_toBeDelay, _toBeBlockButtons);
				toBeMovedToClose = false;
			}
			else if (toBeMovedToNormal)
			{
				MoveToNormal(_toBeDelay, _toBeBlockButtons);
				toBeMovedToNormal = false;
			}
			else if (toBeMovedToFar)
			{
				MoveToFar(_toBeDelay, _toBeBlockButtons);
				toBeMovedToFar = false;
			}
		}
	}
	
	public void MoveToClose(float delay, bool blockButtons)
	{
		if (!isInitialied)
		{
			toBeMovedToClose = true;
			_toBeDelay = delay;
			_toBeBlockButtons = blockButtons;
			return;
		}
		
		// If asked, blocks the menu buttons through MenuGlobals before the tween starts.
		if (blockButtons)
		{
			MenuGlobals.BlockButtons();
		}
		
		TweenPosition tp = TweenPosition.Begin(gameObject, MenuGlobals.animationDuration, closePosition);

		tp.method = UITweener.Method.EaseInOut;

		tp.delay = delay;

		// Below a time scale of 0.9 the tween ignores it, so it still plays while the game is
		// slowed or paused.
		tp.ignoreTimeScale =  (Time.timeScale > 0.9f) ? false : true;
	}

	public void MoveToNormal(float delay, bool blockButtons)
	{
		if (!isInitialied)
		{
			toBeMovedToNormal = true;
			_toBeDelay = delay;
			_toBeBlockButtons = blockButtons;
			return;
		}
		
		if (blockButtons)
		{
			MenuGlobals.BlockButtons();
		}
		
		TweenPosition tp = TweenPosition.Begin(gameObject, MenuGlobals.animationDuration, normalPosition);
		
		tp.method = UITweener.Method.EaseInOut;

		tp.delay = delay;

		tp.ignoreTimeScale =  (Time.timeScale > 0.9f) ? false : true;
    }
	
	public void MoveToFar(float delay, bool blockButtons)
	{
		if (!isInitialied)
		{
			toBeMovedToFar = true;
			_toBeDelay = delay;
			_toBeBlockButtons = blockButtons;
			return;
		}
		
		if (blockButtons)
		{
			MenuGlobals.BlockButtons();
		}
		
		TweenPosition tp = TweenPosition.Begin(gameObject, MenuGlobals.animationDuration, farPosition);

		tp.method = UITweener.Method.EaseInOut;

		tp.delay = delay;

		tp.ignoreTimeScale =  (Time.timeScale > 0.9f) ? false : true;
	}
}
