/*
 * Scene singleton exposing the Weather it was created with through GetActiveWeather.
 */
using UnityEngine;

public class WeatherManager : SingleMonoBehaviour<WeatherManager>
{
	public Weather activeWeather = new Weather();

	public Weather GetActiveWeather()
	{
		return activeWeather;
	}
}
