using System.Collections.Generic;

public class MotorManager : SingleMonoBehaviour<MotorManager>
{
	/// <summary>
	/// Which bikes are owned, by index, as of the last UpdateMotorOwningStates.
	/// </summary>
	public static List<bool> motorOwningStates = new List<bool>();

	public List<MotorProperties> motorProperties = new List<MotorProperties>();

	public static int GetMotorCount()
	{
		return Instance.motorProperties.Count;
	}

	/// <summary>
	/// Call after a bike's isOwned changes.
	/// </summary>
	public static void UpdateMotorOwningStates()
	{
		motorOwningStates.Clear();
		for (int i = 0; i < Instance.motorProperties.Count; i++)
		{
			motorOwningStates.Add(Instance.motorProperties[i].isOwned);
		}
	}
}
