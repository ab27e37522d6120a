/*
 * Loads the scene named in SceneToEnter through the assigned loader and does nothing when the name
 * is null or empty; EnterSceneForChat first sets ScriptManager's InChat flag when a ScriptManager
 * exists.
 */
using UnityEngine;

public class ChatOptionController : MonoBehaviour
{
    public TestSceneLoader transitionSceneLoader;

    [HideInInspector]
    public string SceneToEnter { get; set; }

    public void EnterSceneForChat()
    {
        if (string.IsNullOrEmpty(SceneToEnter))
            return;

        if (ScriptManager.Instance != null)
		{
			ScriptManager.Instance.InChat = true;
		}
        transitionSceneLoader.LoadScene(SceneToEnter);
    }

    public void EnterScene()
    {
        if (string.IsNullOrEmpty(SceneToEnter))
            return;

        transitionSceneLoader.LoadScene(SceneToEnter);
    }
}
