using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

[RequireComponent(typeof(CanvasGroup))]
public class HudTwitterPanel : MonoBehaviour, IHudTwitterView
{
	/// <summary>
	/// The twitterPanel that will slide out
	/// </summary>
	[SerializeField] 
    private RectTransform twitterRect;

	/// <summary>
	/// The character portrait name.
	/// </summary>
	[SerializeField] 
    private Text characterNameText;

	/// <summary>
	/// The handle of the character twitter account chosen.
	/// </summary>
	[SerializeField] 
    private Text twitterHandleText;

	/// <summary>
	/// The hash tags the current characters is trending for textbox
	/// </summary>
	[SerializeField] 
    private Text hashTagsText;

	/// <summary>
	/// The message text.
	/// </summary>
    [SerializeField] 
    private Text messageText;

	/// <summary>
	/// The fans earned for posting this particular tweet
	/// </summary>
	[SerializeField] 
    private Text fansGainedText;

	/// <summary>
	/// The character portrait of the poster
	/// </summary>
	[SerializeField] 
    private Image characterPortraitImage;

    /// <summary>
    /// THe UI Blocker Panel
    /// </summary>
    [SerializeField] 
    private GameObject blockerPanel;

	/// <summary>
	/// The event callback on opened.
	/// </summary>
    public UnityEvent OnOpened;

	/// <summary>
	/// The event callback on closed.
	/// </summary>
    public UnityEvent OnClosed;

	private Vector2 startingPos;

	/// <summary>
    /// Label from the corresponding StarScriptTwitter component
    /// </summary>
    private string scriptLabel;

	/// <summary>
	/// Name from the corresponding StarScriptTwitter component
	/// </summary>
	private string scriptName;

	/// <summary>
	/// CanvasGroup of the Panel
	/// </summary>
	private CanvasGroup canvasGrp;

	/// <summary>
	/// Event for when OK is clicked.
	/// </summary>
	public event Action OkClicked;

	/// <summary>
	/// Event for when the panel has been closed.
	/// </summary>
	public event Action<string, string> Closed;

	/// <summary>
	/// Awake
	/// </summary>
	private void Awake ()
	{
		// The authored position is kept before the panel is deactivated.
		startingPos = twitterRect.anchoredPosition;                                                                         // Store the off-screen start pos for later use
		// The panel starts hidden; SlideIn is what activates it.
		gameObject.SetActive (false);                                                                                       // Hide the Panel
		// The CanvasGroup is guaranteed by RequireComponent, so this lookup does not return null.
		canvasGrp = GetComponent<CanvasGroup>();	
	}

	public void InvokeTwitterOnClosed()
	{
		// The label and name stored by SetTweet identify which script opened the panel.
		if( Closed != null )
            Closed( scriptLabel, scriptName);
    }

	public void SetPanelInteractable()
	{
		canvasGrp.interactable = true;
	}

	public void SetPanelNonInteractable()
	{
		canvasGrp.interactable = false;
	}

    public void SlideIn()
	{
		gameObject.SetActive( true );                                                                                       // Bring the Panel into the scene hierarchy
		// The blocker is raised along with the panel so input behind it is caught while the post
		// is shown.
		blockerPanel.SetActive( true );                                                                                     // Activate the blocker panel

		OnOpened.Invoke();                                                                                                  // Trigger the opened event
        StarSFXManager.TriggerSFX( sfxTriggerEvent.OnTweeterOpen );															// SFX Trigger
	}

	/// <summary>
	/// Slides the panel out
	/// </summary>
	public void SlideOut()
	{
		// SlideOut does not deactivate the panel itself; it is left to the OnClosed listeners.
		OnClosed.Invoke();                                                                                                  // Invoke the OnClosed event
		blockerPanel.SetActive( false );                                                                                    // Turn off the blocker panel
        StarSFXManager.TriggerSFX( sfxTriggerEvent.OnTweeterClose );														// SFX Trigger
    }

	public void SetTweet(string characterName, string twitterHandle, string message, string hashtags, string fansGained, Sprite characterPortrait, string scriptLabel, string scriptName)
	{
		characterNameText.text = characterName;																				// Set the character name
		twitterHandleText.text = twitterHandle;																				// Set the twitter handle
		messageText.text = message;																							// Set the message
		hashTagsText.text = hashtags;																						// Set the hash tags
		fansGainedText.text = fansGained;																					// Set the fans gained
		characterPortraitImage.sprite = characterPortrait;																	// Set the character image
		    
		this.scriptLabel = scriptLabel;																						// Save the label locally
        this.scriptName = scriptName;																						// Save the name locally

		// Only an exactly empty string hides the fans row, and it hides the text's parent, so the
		// label goes with it.
		fansGainedText.transform.parent.gameObject.SetActive(fansGained != String.Empty);									// Hide the fan gained if it is empty
	}
}
