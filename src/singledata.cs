using UnityEngine;

/// <summary>
/// One upgradable stat: the step per upgrade and the highest value it may reach.
/// </summary>
[System.Serializable]
public class singledata
{
    public int addnum;
    public int selfmax;
}
