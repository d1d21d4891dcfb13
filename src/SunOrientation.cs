public enum SunOrientation
{
	Right
}
