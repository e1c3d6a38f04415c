using UnityEngine;

/// <summary>
/// A car's current stats, upgrade levels and whether it is still locked.
/// </summary>
[System.Serializable]
public struct CarAttribute
{
    public int maxspeed;
    public int acc;
    public int steerangle;
    public int speedlv;
    public int acclv;
    public int steeranglelv;
    public int isLock;
}
