/// <summary>
/// None is 0, then five cash and five gold sizes, then Key is 11.
/// </summary>
public enum MessageBoxImage
{
	None,
	Cash1x,
	Cash2x,
	Cash3x,
	Cash4x,
	Cash5x,
	Gold1x,
	Gold2x,
	Gold3x,
	Gold4x,
	Gold5x,
	Key
}
