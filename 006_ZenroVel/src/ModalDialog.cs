/*
 * Yes/no dialog. RegisterCallbacks removes listeners added from code before adding the new pair,
 * so each button runs only the latest callback.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class ModalDialog : MonoBehaviour
{
    public Button yesButton;
    public Button noButton;
    public Text mainText;

    private void Start()
    {
    
    }

	private void Update () {
	
	}

    public void RegisterCallbacks(UnityAction yesEvent, UnityAction noEvent)
    {
        yesButton.onClick.RemoveAllListeners();
        noButton.onClick.RemoveAllListeners();
        yesButton.onClick.AddListener(yesEvent);
        noButton.onClick.AddListener(noEvent);
    }
}
