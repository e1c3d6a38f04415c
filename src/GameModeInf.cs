using UnityEngine;

/// <summary>
/// One quest board slot: its task, state and cost.
/// </summary>
[System.Serializable]
public struct GameModeInf
{
    public int isComplete;
    public int isLock;
    public int tasklistindex;
    public GAMEMODE rgm;
    public string modename;
    public int needenergy;
    public int time;
    public int level;
}
