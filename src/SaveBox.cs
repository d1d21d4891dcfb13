/*
 * Serializable containers for a list of boxes, each holding a type, a state and a time string.
 */
using System.Collections.Generic;

[System.Serializable]
public class SaveBox
{
    public List<Box> boxList = new List<Box>();
}

[System.Serializable]
public class Box
{
    public int type;
    public int state;
    public string time;
}
