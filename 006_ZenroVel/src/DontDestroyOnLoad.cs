/*
 * Keeps the whole GameObject alive across scene loads as soon as it wakes.
 */
using UnityEngine;

public class DontDestroyOnLoad : MonoBehaviour 
{

    void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
    }
}
