using UnityEngine;

/// <summary>
/// Scene 0's object: loads the scene loadlevel names (1 the menu, 2 the game scene).
/// </summary>
public class Loading : MonoBehaviour
{
    /// <summary>
    /// The scene scene 0 goes on to: the menu, until the menu sets 2 to start a game.
    /// </summary>
    public static int loadlevel = 1;

    void Start()
    {
        Application.LoadLevel(loadlevel);
    }
}
