/// <summary>
/// One weather setting of a race; the sun's side places the traffic shadows.
/// </summary>
[System.Serializable]
public class Weather
{
	public SunOrientation sunOrientation;
}
