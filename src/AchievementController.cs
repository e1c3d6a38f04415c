using UnityEngine;

/// <summary>
/// Player level goals. goals[i] is the level to reach; a reached goal stays claimable until
/// "achievement{i}" is saved as 1.
/// </summary>
public class AchievementController : MonoInstance<AchievementController>
{
    public int[] goals;
    public UILabel[] goallabels;
    public UISprite[] progressbars;
    /// <summary>
    /// True when a goal is reached and not claimed yet.
    /// </summary>
    public bool ishavenotclaim = false;

    /// <summary>
    /// Shows each goal's progress against the player's level, for example "Reach Lv.5  3/5", and
    /// works out ishavenotclaim.
    /// </summary>
    public void showAchievement()
    {
        ishavenotclaim = false;
        if (goals == null)
        {
            return;
        }
        int level = ModeUIcontroller.instance.GetLevelnum();
        for (int i = 0; i < goals.Length; i++)
        {
            int goal = goals[i];
            int reached = Mathf.Clamp(level, 0, goal);
            bool claimed = PlayerPrefs.GetInt("achievement" + i, 0) == 1;
            if (goallabels != null && i < goallabels.Length && goallabels[i] != null)
            {
                goallabels[i].text = "Reach Lv." + goal + "  " + reached + "/" + goal;
            }
            if (progressbars != null && i < progressbars.Length && progressbars[i] != null)
            {
                progressbars[i].fillAmount = goal > 0 ? (float)reached / goal : 1f;
            }
            if (level >= goal && !claimed)
            {
                ishavenotclaim = true;
            }
        }
    }
}
