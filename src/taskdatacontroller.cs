using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The 15 quest tasks (3 modes x 5 levels, index = mode * 5 + level) and the draw of a new one.
/// </summary>
public class taskdatacontroller : MonoInstance<taskdatacontroller>
{
    public tasktextinfo[] tasktextdata;

    static System.Random random = new System.Random();

    /// <summary>
    /// A random task index among the tasks whose unlocklevel the player's level reaches. Index 0
    /// when none does.
    /// </summary>
    public int produceOneTask(int playerLevel)
    {
        List<int> allowed = new List<int>();
        if (tasktextdata != null)
        {
            for (int i = 0; i < tasktextdata.Length; i++)
            {
                if (tasktextdata[i] != null && tasktextdata[i].unlocklevel <= playerLevel)
                {
                    allowed.Add(i);
                }
            }
        }
        if (allowed.Count == 0)
        {
            return 0;
        }
        return allowed[random.Next(allowed.Count)];
    }
}
