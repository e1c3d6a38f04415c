using UnityEngine;

/// <summary>
/// One of the 15 quest tasks (index = mode * 5 + level): its energy cost and the player level it needs.
/// </summary>
[System.Serializable]
public class tasktextinfo
{
    public int energy;
    public int unlocklevel;
}
