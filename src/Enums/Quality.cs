/// <summary>
/// Device tiers, lowest first; GlobalInf gives the tiers above Low the high LOD.
/// </summary>
public enum Quality
{
    Worst = 0,
    Low = 100,
    Medium = 200,
    High = 300
}
