/*
 * One row of a ranking list. Show fills the rank, score and a name, and shows the highlight
 * background and the money label only for the player's row. SetColor later tints the row by win or
 * loss. Opponent names are random strings, so they change on every Show.
 */
using UnityEngine;

public class RankPlayerManager : MonoBehaviour
{
	public UILabel name;
	public UILabel namePlayer;
	public UILabel ranklabel;
	public UILabel score;

	public GameObject bg;
	bool isWin;
	bool isPlayer;

	static string nameCase = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";
	public Color winColor;
	public Color failColor;


	public UILabel moneyText;
	public TweenPosition tweenpos;

	public string playerName
	{
		get
		{
			return PlayerPrefs.GetString("_playerName", string.Empty);
		}
		set
		{
			PlayerPrefs.SetString("_playerName", value);
		}
	}

	public void Show(int id,bool _isWin,bool _player, int _score)
	{
		ranklabel.text = id.ToString();
		gameObject.SetActive(true);
		isWin = _isWin;
		isPlayer = _player;
		score.text = _score.ToString();
		// A score of zero or less always counts as a loss for SetColor, whatever was passed as
		// _isWin.
		if (_score <= 0)
		{
			isWin = false;
		}
		bg.SetActive(isPlayer);

		if (_player)
		{
			// The player's score always starts in the win colour here; a later SetColor call
			// overrides it.
			score.color = winColor;
			name.gameObject.SetActive(false);
			namePlayer.gameObject.SetActive(true);
			namePlayer.text = GetRandomName(_player);
			moneyText.gameObject.SetActive(true);
		}
		else
		{
			score.color = Color.white;
			name.gameObject.SetActive(true);
			namePlayer.gameObject.SetActive(false);
			name.text = GetRandomName(_player);
			moneyText.gameObject.SetActive(false);
		}
	}

	public void SetColor()
	{
		Color col;
		if (isWin)
		{
			col = winColor;
		}
		else
		{
			col = failColor;
		}
		ranklabel.color = col;
		// Only recolours the opponent name label, not namePlayer.
		name.color = col;
		score.color = col;
	}

	public string GetRandomName(bool isplayer)
	{
		if (isplayer)
		{
			return "YOU";
		}
		string result = string.Empty;
		// The int overload of Range excludes the top value, so names are 6 to 9 characters long.
		int count = Random.Range(6, 10);
		// Leaving out the last 10 characters, the digits, keeps the first character a letter.
		result += nameCase[Random.Range(0, nameCase.Length - 10)];
		for (int i = 1; i < count; i++)
		{
			result += nameCase[Random.Range(0, nameCase.Length)];
		}
		return result;
	}
}
