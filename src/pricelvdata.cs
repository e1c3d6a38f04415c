using UnityEngine;

/// <summary>
/// Upgrade prices indexed by the current upgrade level; buytype 1 is coins, otherwise gems.
/// </summary>
[System.Serializable]
public class pricelvdata
{
    public int[] buytype;
    public int[] coin;
    public int[] gem;
}
