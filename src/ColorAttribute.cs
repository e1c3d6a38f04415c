using UnityEngine;

/// <summary>
/// colorLock[i] is 1 while colour i is not owned.
/// </summary>
[System.Serializable]
public struct ColorAttribute
{
    public int[] colorLock;
    public int currentColor;
}
