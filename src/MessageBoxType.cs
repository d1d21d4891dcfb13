/// <summary>
/// Three message box kinds: info, purchase request and purchase result.
/// </summary>
public enum MessageBoxType
{
	Info,
	PopupIAPRequest,
	PopupIAPResult
}
