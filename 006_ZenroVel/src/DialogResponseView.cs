/*
 * Displays one dialogue response option, setting its response and cost labels and exposing its
 * click button.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogResponseView : MonoBehaviour 
{
    [SerializeField] private Text responseTxt;
    [SerializeField] private Text costTxt;

    public Button clickBtn; 
    
    private Animator animator;
    public float heightOffsetBetweenOptions = 6f;
    public float heightInitialOffset = 20f;
    public float horizontalOffset = -0.33f;
    public float horizontalOffsetBetweenOptions = 50f;
    public float activeDelayInSeconds = 0.1f;

	/// <summary>
	/// Caches the Animator and plays the response-spawn sound effect once, when the component
	/// awakes.
	/// </summary>
	void Awake () 
    {
        animator = GetComponent<Animator>();
        StarSFXManager.TriggerSFX(sfxTriggerEvent.OnDialogueResponseSpawn);
    }

    public void SetResponseText(string text)
    {
        Safe.SetText(responseTxt, text);
    }

    public void SetCostText(string text)
    {
        Safe.SetText(costTxt, text);
    }
}
