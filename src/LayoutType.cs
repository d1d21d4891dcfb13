/// <summary>
/// Declares no values, so a default LayoutType has no named member.
/// </summary>
public enum LayoutType
{
}
