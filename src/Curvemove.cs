using UnityEngine;

/// <summary>
/// The curve animation of the achievement screen.
/// </summary>
public class Curvemove : MonoBehaviour
{
    public static Curvemove instance = null;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }

    /// <summary>
    /// Stops and hides the animation when the achievement screen is left.
    /// </summary>
    public void disablefun()
    {
        enabled = false;
        gameObject.SetActive(false);
    }
}
