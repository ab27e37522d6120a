using UnityEngine;

/// <summary>
/// Changes the scene - (Room to Floor).
/// </summary>
public class ChangeScenes : MonoBehaviour
{
    public void ChangeScene(string name)
    {
        // Loads the scene by name, replacing the current one.
        Application.LoadLevel(name);
    }
}
