using UnityEngine;

/// <summary>
/// The curve animation of the achievement screen.
/// </summary>
public class Curvemove : MonoInstance<Curvemove>
{
    /// <summary>
    /// Stops and hides the animation when the achievement screen is left.
    /// </summary>
    public void disablefun()
    {
        enabled = false;
        gameObject.SetActive(false);
    }
}
