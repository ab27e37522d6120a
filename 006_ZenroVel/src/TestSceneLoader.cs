/*
 * Entry points for loading scenes through TransitionSceneLoader, for marking ScriptManager as in
 * chat before a chat scene loads, and for showing the ChatOption under "UI Canvas" with its target
 * scene set.
 */
using UnityEngine;


public class TestSceneLoader : MonoBehaviour
{
	public void LoadScene(string sceneName)
	{
		TransitionSceneLoader.LoadScene(sceneName);
	}

	public void LoadChatScene(string sceneName)
	{
        // An empty name loads nothing and leaves InChat unchanged.
        if(string.IsNullOrEmpty(sceneName))
        {
            return;
        }

		if(ScriptManager.Instance != null)
		{
			ScriptManager.Instance.InChat = true;
		}

		LoadScene(sceneName);
	}

	public void ShowChatOption(string sceneName)
	{
		var canvasObject = GameObject.Find("UI Canvas");
		if(canvasObject == null)
		{
			return;
		}
		// If either the canvas or its ChatOption child is missing, the method returns without
		// showing anything.
		var chatOptionTransform = canvasObject.transform.FindChild("ChatOption");
		if(chatOptionTransform == null)
		{
			return;
		}
		var chatController = chatOptionTransform.gameObject.GetComponent<ChatOptionController>();
		if(chatController != null)
		{
			chatController.SceneToEnter = sceneName;
		}
		Safe.SetActive(chatOptionTransform.gameObject, true);
	}
}
