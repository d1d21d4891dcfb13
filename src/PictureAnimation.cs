/*
 * Cycles a UISprite through the names in pictureName, advancing one frame every 0.5 / speed
 * seconds and wrapping back to the first; SetAnimationPlay pauses and resumes the cycle.
 */
using UnityEngine;

[RequireComponent(typeof(UISprite))]
public class PictureAnimation : MonoBehaviour
{
	private void Start()
	{
		this.hasAnimation = false;
		if (this.pictureName != null && this.pictureName.Length > 0)
		{
			this.target.spriteName = this.pictureName[0];
			this.id = 0;
			this.time = 0f;
			this.hasAnimation = true;
		}
		this.play = this.startPlay;
		// A speed of zero or less becomes 0.01, one frame per 50 seconds, which keeps 0.5 / speed
		// finite.
		if (this.speed <= 0f)
		{
			this.speed = 0.01f;
		}
	}
	private void Update()
	{
		if (this.hasAnimation && this.play)
		{
			this.time += MainManager.SmartRealTime;
			// Speed 1 gives half a second per frame and speed 2 a quarter second. The timer
			// restarts at 0 after each step.
			if (this.time >= 0.5 / this.speed)
			{
				this.id = ((this.id == this.pictureName.Length - 1) ? 0 : (this.id + 1));
				this.target.spriteName = this.pictureName[this.id];
				this.time = 0f;
			}
		}
	}
	public void SetAnimationPlay(bool _play)
	{
		this.play = _play;
	}
	[SerializeField]
	public float speed = 1f;
	public UISprite target;
	public bool startPlay;
	public string[] pictureName;
	private int id;
	private bool hasAnimation;
	private float time;
	private bool play;
}
