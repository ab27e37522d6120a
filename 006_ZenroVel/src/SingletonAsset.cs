using UnityEngine;

/// <summary>
/// A settings asset read through one shared instance: the asset named after the type in
/// Resources, loaded on first use, or a fresh one holding the defaults when there is none.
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
