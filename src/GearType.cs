/// <summary>
/// Empty; SaveManager stores ControllerStates.gearType as its int value anyway.
/// </summary>
public enum GearType
{
}
