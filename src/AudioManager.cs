using UnityEngine;

/// <summary>
/// Names the game's sounds. There is no audio output here, so each sound is logged.
/// </summary>
public class AudioManager : SingleMonoBehaviour<AudioManager>
{
	public bool MusicMute { get; set; }

	void Play(string sound)
	{
		Debug.Log("+++ AudioManager: " + sound);
	}

	public void PlayButtonClick()
	{
		Play("ButtonClick");
	}

	public void PlayBuyMotorMusic()
	{
		Play("BuyMotorMusic");
	}

	public void PlayBuyGiftMusic()
	{
		Play("BuyGiftMusic");
	}

	public void PlayUpgradeMotorMusic()
	{
		Play("UpgradeMotorMusic");
	}

	public void PlayRain()
	{
		Play("Rain");
	}

	public void StopRain()
	{
		Play("Rain stopped");
	}

	public void PlayThunder()
	{
		Play("Thunder");
	}

	public void PlayTrafficPass()
	{
		Play("TrafficPass");
	}
}
