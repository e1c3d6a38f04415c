using UnityEngine;

/// <summary>
/// A behaviour with one shared instance: the first of its kind to wake up, until it is destroyed.
/// </summary>
public class MonoInstance<T> : MonoBehaviour where T : MonoInstance<T>
{
    public static T instance = null;

    protected virtual void Awake()
    {
        if (instance == null)
        {
            instance = (T)this;
        }
    }

    protected virtual void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }
}
