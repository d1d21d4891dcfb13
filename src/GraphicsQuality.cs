/// <summary>
/// Four quality levels, VeryLow 0 up to High 3, saved as ints.
/// </summary>
public enum GraphicsQuality
{
	VeryLow,
	Low,
	Medium,
	High
}
