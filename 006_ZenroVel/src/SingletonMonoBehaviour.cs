using UnityEngine;

/// <summary>
/// A component of which one is live at a time: Awake makes the newest one Instance, and it stops
/// being Instance when it is destroyed. Subclasses with their own Awake call base.Awake().
/// </summary>
public class SingletonMonoBehaviour<T> : MonoBehaviour where T : SingletonMonoBehaviour<T>
{
    public static T Instance { get; private set; }

    public static bool Exists { get { return Instance != null; } }

    protected virtual void Awake()
    {
        Instance = (T)this;
    }

    protected virtual void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
    }
}
