using System;

using UnityEngine;
using UnityEngine.UI;


// parts of this are borrowed from the HealthBar script to show chat text above players

public class ChatBubble : MonoBehaviour
{
    /// <summary>
    /// None makes sure that the first SetState call in Awake, or the one after a layout switch, is
    /// never skipped by the same-state check.
    /// </summary>
    private enum ShowState
    {
        None,
        ShowNothing,
        JustShowProfileIcon,
        JustShowChatMessage,
        ShowAll
    }

    private ShowState state = ShowState.None;
    private Canvas myCanvas;
    [HideInInspector] public StarCharacterMover characterMover;
    public GameObject myTextBoxObject;
    public Image textBackground;
    public Text myText;
    public GameObject myWhisperTextBoxObject;

    public Image textWhisperBackground;
    public Text myWhisperText;
    public GameObject textPointer;
    public GameObject headerObjectSmall;
    public GameObject headerObjectMuted;
    public GameObject headerObjectBlocked;
    public GameObject headerNormal;
    public GameObject headerObject;
    public GameObject headerNameBackground;
    public Text headerPlayerName;
    public GameObject headerObjectLarge;
    private RectTransform textBoxRectTransform;
    private RectTransform textBackgroundRectTransform;
    private RectTransform pointerRectTransform;

    private float visibleTime = 10.0f;
    /// <summary>
    /// The camera's orthographic size at Init; later zoom is measured relative to it to scale the
    /// vertical offset.
    /// </summary>
    private float referenceSize;    // used to fix chat bubbles going off screen
    private float currentTime;

    public int numCharacters = 50;
    private bool isWhisperChat;

    public float pointerOffset = 0.2f; // 20% padding between pointer and background of chat text.

    private bool mSpawned = false;

    public Sprite muteSprite;
    public Sprite unmuteSprite;

    public GameObject bubbleParent;
    private ChatWrapper.RemotePlayer remotePlayer;

    private Vector2 screenScale;

    private bool isExtraLoggingEnabled = false;
    public void EnableExtraLogging(bool b) { this.isExtraLoggingEnabled = b; }

    /**
     * Indicates if this ChatBubble displays the text for the local player (used to differentiate popups that persist until dismissed from the transient text on other players)
     */
    public bool isLocalPlayerChat { get; set; }

    [HideInInspector]
    public ChatWrapper myChatWrapper;

    public bool IsSpawned()
    {
        return this.mSpawned;
    }

    public void SetBubbleParentObject(GameObject parent)
    {
        this.bubbleParent = parent;
    }

    private GameObject GetAppropriateTextBoxObject()
    {
        return isWhisperChat ? this.myWhisperTextBoxObject : this.myTextBoxObject;
    }

    private Text GetAppropriateChatText()
    {
        return isWhisperChat ? this.myWhisperText : this.myText;
    }

    private Image GetAppropriateChatBackground()
    {
        return isWhisperChat ? this.textWhisperBackground : this.textBackground;
    }

    /// <summary>
    /// Hides all three header variants and then activates only the chosen one. Priority order:
    /// local player, then blocked, then muted, then default.
    /// </summary>
    private GameObject GetAppropriateHeaderObject()
    {
    	Safe.SetActive(this.headerObjectSmall, false);
    	Safe.SetActive(this.headerObjectBlocked, false);
    	Safe.SetActive(this.headerObjectMuted, false);

    	// use local player's small default header
	    if (this.remotePlayer == null)
	    {
			Safe.SetActive(this.headerObjectSmall, true);
		    return this.headerObjectSmall;
	    }

		// use blocked header
		if (StarPlayerInfo.Instance.IsBlockedPlayerId(this.remotePlayer.ZenmetorID))
	    {
			Safe.SetActive(this.headerObjectBlocked, true);
			return this.headerObjectBlocked;
	    }

		// use muted header
		if (StarChatManager.Instance.IsMuted(this.remotePlayer.ZenmetorID))
		{
			Safe.SetActive(this.headerObjectMuted, true);
			return this.headerObjectMuted;
		}

		// use default header
		Safe.SetActive(this.headerObjectSmall, true);
		return this.headerObjectSmall;
    }


    /// <summary>
    /// Restarts the visible timer. Remote players show the header and text; the local player shows
    /// text only.
    /// </summary>
    public void SetText(string chatText, bool isWhisper = false)
    {
        if (this.isWhisperChat != isWhisper)
        {
            Safe.SetActive(this.GetAppropriateTextBoxObject(), false);
            this.state = ShowState.None;
        }
        this.isWhisperChat = isWhisper;

        Safe.SetText(this.GetAppropriateChatText(), chatText);
        // The rect transforms are re-fetched because the whisper and normal layouts use different
        // objects.
        this.textBoxRectTransform = this.GetAppropriateTextBoxObject().GetComponent<RectTransform>();
        this.textBackgroundRectTransform = GetAppropriateChatBackground().GetComponent<RectTransform>();

        if (!this.isLocalPlayerChat)
        {
			this.SetState(ShowState.ShowAll);
		}
		else{
			// always show local player's chat as a chat bubble no matter what
			this.SetState(ShowState.JustShowChatMessage);
		}

        gameObject.transform.SetAsLastSibling(); // set the UI newest object to show on top

        this.currentTime = 0.0f;
    }

    public void Init(StarCharacterMover character, ChatWrapper.RemotePlayer player = null)
    {
    	this.remotePlayer = player;
		this.mSpawned = true;

        this.characterMover = character;
        gameObject.transform.localScale = new Vector3(1, 1, 1); // set bubble scale (somehow not reset in prefab)
        gameObject.transform.localRotation = Quaternion.identity;
        
    	if (!this.isLocalPlayerChat)
    	{
			// Just show a placeholder header for now. we'll fill in header name when we get confirmation from the server that the player exists.
			Safe.SetText(this.headerPlayerName, "Other Player's Name");
            
			// Starting at visibleTime stops the timer in UpdateChatBubble from counting until
			// SetText resets it to zero.
			this.currentTime = this.visibleTime;

			this.SetState(ShowState.JustShowProfileIcon);
		}
		else
		{
			this.SetState(ShowState.ShowNothing);
		}

		if (this.textPointer != null)
		{
			this.pointerRectTransform = this.textPointer.GetComponent<RectTransform>();
		}

        if (Camera.main != null)
            this.referenceSize = Camera.main.orthographicSize;
    }
    
    public void SetPlayerName(string name)
    {
		// don't override the popup with SetPlayerName(null)
		if (String.IsNullOrEmpty(name))
		{
			return;
		}

		Safe.SetText(this.headerPlayerName, name);
    }

    public void ShowMiniProfile()
    {
		if (ChatWrapper.Instance != null && this.remotePlayer != null)
    	{
    		ChatWrapper.Instance.ShowMiniProfile(this.remotePlayer.ZenmetorID, false); // false so profile isn't 'open'ed
    	}
    }

    /// <summary>
    /// Returns early when the state is unchanged, so the per-frame calls don't toggle objects
    /// again.
    /// </summary>
    private void SetState(ShowState newState)
    {
        if (this.state == newState)
            return;

        this.state = newState;

        switch (this.state)
        {
                
            case ShowState.ShowNothing:
 				Safe.SetActive(this.headerObject, false);
				Safe.SetActive(this.GetAppropriateTextBoxObject(), false);

				Safe.SetActive(this.textPointer, false);
				break;

            case ShowState.JustShowProfileIcon:
				Safe.SetActive(this.headerNameBackground, false);
				Safe.SetActive(this.textPointer, false);

				Safe.SetActive(this.GetAppropriateHeaderObject(), true);
				Safe.SetActive(this.GetAppropriateTextBoxObject(), false);
                break;

            case ShowState.JustShowChatMessage:
                Safe.SetActive(this.headerObject, false);
                Safe.SetActive(this.GetAppropriateTextBoxObject(), true);
				// Whisper bubbles never show the pointer.
				Safe.SetActive(this.textPointer, !this.isWhisperChat);
                break;

	        case ShowState.ShowAll:
				Safe.SetActive(this.headerNameBackground, true);
				Safe.SetActive(this.GetAppropriateHeaderObject(), true);
				Safe.SetActive(this.GetAppropriateTextBoxObject(), true);
                Safe.SetActive(this.textPointer, !this.isWhisperChat);
	            break;
        }
    }

    private bool IsChatTextShowing()
    {
        return (this.state == ShowState.ShowAll || this.state == ShowState.JustShowChatMessage);
    }

	private void UpdateChatBubble()
	{
        if (this.remotePlayer != null)
        {
            // The remote player's IsShown overrides the header visibility every frame, whatever
            // the state set.
            Safe.SetActive(this.headerObject, this.remotePlayer.IsShown);
        }

        if (state == ShowState.ShowNothing)
        {
            return; // no need to update since we won't be showing any canvas items
        }

        Vector3 charPos = this.characterMover.transform.position;

        // offset bubble higher above the head or player
        float yOffset = 17.7f;
        if (state == ShowState.JustShowProfileIcon)
        {
        	yOffset = 15f;
        }

        // The ratio is clamped so zoom changes the offset only slightly. For example, zooming out
        // from 10 to 20 gives 2.0, clamped to 1.05 for text or 1.02 for the icon alone.
        if (Camera.main != null && referenceSize > 0f && Camera.main.orthographicSize > 0f)
        {
            float newScale = Camera.main.orthographicSize / referenceSize;
            // the lower the max value, the closer the chat bubble font matches playing character scale.
            newScale = Mathf.Clamp(newScale, state == ShowState.JustShowProfileIcon ? 0.98f : 0.95f, state == ShowState.JustShowProfileIcon ? 1.02f : 1.05f);

            yOffset *= newScale;
        }

        charPos.y += yOffset;

        Vector3 newText = new Vector3();

        Vector2 screenPoint = RectTransformUtility.WorldToScreenPoint(Camera.main, charPos);

        // A multi-line message grows the bubble, so it is lifted by half a line per extra line.
        // For example, 3 lines at 60 px preferred height gives 20 * 0.5 * 2 = 20 px.
        if (this.IsChatTextShowing() && this.GetAppropriateChatText().cachedTextGenerator.lineCount > 1)
        {
            screenPoint.y += (GetAppropriateChatText().preferredHeight / this.GetAppropriateChatText().cachedTextGenerator.lineCount) * 0.5f * (this.GetAppropriateChatText().cachedTextGenerator.lineCount - 1);
        }

        switch (this.state)
        {
            case ShowState.JustShowProfileIcon:
                if (RectTransformUtility.ScreenPointToWorldPointInRectangle(GetAppropriateChatText().rectTransform, screenPoint, this.myCanvas.worldCamera, out newText))
                {
                    newText.z = 0;
                    gameObject.transform.position = newText;
                    this.GetAppropriateHeaderObject().gameObject.transform.position = newText;
                }

                // The icon-only state returns here, so the visibility timer never runs while only
                // the icon shows.
                return;
            case ShowState.JustShowChatMessage:
            case ShowState.ShowAll:
                // need to recalc text position each new frame to place above player's head
                if (gameObject.transform.parent != null)
                {
                    if (RectTransformUtility.ScreenPointToWorldPointInRectangle(GetAppropriateChatText().rectTransform, screenPoint, this.myCanvas.worldCamera, out newText))
                    {
                        newText.z = 0;
                        gameObject.transform.position = newText;
                        // Puts the pointer under the text box, with a gap of pointerOffset times
                        // its own height. This relies on textPointer having been set in Init.
                        this.pointerRectTransform.anchoredPosition = new Vector2(this.textBackgroundRectTransform.anchoredPosition.x, this.textBoxRectTransform.anchoredPosition.y - textBoxRectTransform.rect.height - this.pointerRectTransform.rect.height * pointerOffset);
                    }

                    // use this logic for the original chat bubble layout
                    textBoxRectTransform.anchoredPosition = new Vector2(-textBackgroundRectTransform.rect.width * 0.5f, textBoxRectTransform.anchoredPosition.y);
                }

                break;
        }

		// Once the time runs out, local bubbles hide completely and remote ones fall back to the
		// icon. Only a new SetText restarts the timer.
		if (this.currentTime < this.visibleTime)
        {
            this.currentTime += Time.deltaTime;

            if (this.currentTime >= this.visibleTime)
            {
                if (this.isLocalPlayerChat)
                {
                    this.SetState(ShowState.ShowNothing);
                }
                else
                {
					this.SetState(ShowState.JustShowProfileIcon);
                }
                
                // must get a new chat message / new chat bubble to show chat text again.
            }
        }

        // need to reset the position of the girl icon based on name length
        if (this.state == ShowState.ShowAll)
        {
			// need to do this every frame to correctly show ljretty name with up to 7 long variable character count names...
            RectTransform headerNameBackgroundRectTransform = this.headerNameBackground.GetComponent<RectTransform>();

			// reposition text background since it's centered at 0
			headerNameBackgroundRectTransform.anchoredPosition = new Vector2(0, headerNameBackgroundRectTransform.anchoredPosition.y);

			// reposition the normal header background, which will hide the girl head icon when they get long naems that reach the edge of the header background or escape the header background
			RectTransform headerNormalRectTransform = this.headerNormal.GetComponent<RectTransform>();
			headerNormalRectTransform.anchoredPosition = new Vector2(0, headerNormalRectTransform.anchoredPosition.y);

			// prepared to move the entire girl icon left as the name gets longer to keep the headnormal's representation up as the text gets longer.
			RectTransform headerRectTransform = this.headerObject.GetComponent<RectTransform>();
			// Anchors the header at the top left of the text box, offset by half the normal header
			// size.
			headerRectTransform.anchoredPosition = new Vector2(this.textBoxRectTransform.anchoredPosition.x + headerNormalRectTransform.rect.width * 0.5f, this.textBoxRectTransform.anchoredPosition.y + headerNormalRectTransform.rect.height * 0.5f);

			if (this.GetAppropriateHeaderObject() != null && this.headerNameBackground != null){

				// move the player's header for local player from dead center so it's centered at the left edge of the text back ground.
				RectTransform headerRectTransformNew = this.GetAppropriateHeaderObject().GetComponent<RectTransform>();
				RectTransform headerPlayerNameRectTransform = this.headerPlayerName.GetComponent<RectTransform>();
                RectTransform headerPlayerImageRectTransform = this.GetAppropriateHeaderObject().transform.GetChild(0).GetComponent<RectTransform>();
				if (headerRectTransformNew != null && headerNameBackgroundRectTransform != null){
					// Moves the header left by half the image width plus half the name width, so
					// longer names push the icon further left.
					headerRectTransformNew.anchoredPosition = new Vector2(headerNameBackgroundRectTransform.anchoredPosition.x - headerPlayerImageRectTransform.rect.width * 0.5f - headerPlayerNameRectTransform.rect.width * 0.5f, headerRectTransformNew.anchoredPosition.y);
				}
			}
		}
	}

	// Use this for initialization
	void Awake()
    {
        // Get reference to canvas this object is a part of
		Canvas[] canvases = FindObjectsOfType<Canvas>();
		// Picks the canvas named "UI Canvas". If none matches, the last canvas found is kept.
		for (int i = 0;  i < canvases.Length; i++)
        {
            this.myCanvas = canvases[i];
			if (this.myCanvas.name == "UI Canvas")
				break;
        }

		gameObject.transform.localScale = new Vector3(1, 1, 1); // set bubble scale (somehow not reset in prefab)
		gameObject.transform.localRotation = Quaternion.identity;

        // Default display state is none
        this.textBoxRectTransform = GetAppropriateTextBoxObject().GetComponent<RectTransform>();
        this.textBackgroundRectTransform = GetAppropriateChatBackground().GetComponent<RectTransform>();

        this.SetState(ShowState.ShowNothing);
    }

	// Update is called once per frame
	void Update()
	{
		// Nothing updates until Init has run with a character.
		if (this.mSpawned && this.characterMover != null && this.GetAppropriateChatText() != null){
			this.UpdateChatBubble();
		}
	}
}
