/// <summary>
/// Device tiers; Medium and above are valued over 100, which GlobalInf reads as the high LOD.
/// </summary>
public enum Quality
{
    Worst = 0,
    Low = 100,
    Medium = 200,
    High = 300
}
