using UnityEngine;

/// <summary>
/// dtm is a DAILYTASKSTATE value.
/// </summary>
[System.Serializable]
public struct OnedayTask
{
    public int dtm;
    public int taskAmount;
    public int rewardAmount;
    public int iscomplete;
}
