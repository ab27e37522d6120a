using UnityEngine;

/// <summary>
/// A settings asset that the game holds once: it is loaded from Resources under the type's name on
/// first use, or made with its defaults when there is no such asset.
/// </summary>
public class SingletonAsset<T> : ScriptableObject where T : ScriptableObject
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = Resources.Load<T>(typeof(T).Name);
                if (instance == null)
                {
                    instance = ScriptableObject.CreateInstance<T>();
                }
            }
            return instance;
        }
    }
}
