/// <summary>
/// Two popup ad kinds: EndlessAd is 0 and InGameAd is 1.
/// </summary>
public enum PopupAddType
{
	EndlessAd,
	InGameAd
}
