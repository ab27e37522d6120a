/*
 * Sets up the chat input and keeps the whisper target display in step with ChatWrapper. Start caps
 * the field at 80 characters and installs a per-character filter, OnChatTextChanged turns the
 * length into a remaining-count, and the whisper handlers show, fill or clear the whisper-target
 * UI. OnEnable hides the whisper name and close button when no target is set, and Update rewrites
 * the target's name every frame.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class ChatEntryController : MonoBehaviour
{

    public Text textCharacterLimit;
    public InputField myField;
    public StarScrollListUI scrollList;
    public GameObject toolTip;

    public GameObject whisperNameObject;
    public Text whisperToPlayerName;
    public GameObject whisperCloseButton;

    /// <summary>
    /// A single static limit serves three places: the field's cap, the counter label and the sound
    /// check in OnChatTextChanged.
    /// </summary>
    private static int characterLimit = 80;

    void Start()
    {
        if(myField != null)
        {
            myField.characterLimit = characterLimit;
            // Validates incoming text.

            myField.characterValidation = InputField.CharacterValidation.Alphanumeric;
            // Once onValidateInput is assigned, Unity's InputField calls it in place of the
            // built-in characterValidation check.
            myField.onValidateInput += ValidateInput;
        }
        Safe.SetText(textCharacterLimit, characterLimit.ToString());
    }

    public char ValidateInput(string text, int charIndex, char addedChar)
    {
        String s = addedChar.ToString();

        // Only the one typed character is tested, never the whole text, so pasted text is not
        // checked as a block.
        if (System.Text.RegularExpressions.Regex.IsMatch(s, "^[\\p{L}\\p{Nd}\\p{P}\\p{S}\\p{Zs}-_$]*$"))
        {
            return addedChar;
        }

        // Unity's InputField drops a character when the handler returns '\0'.
        return '\0';
    }

    void OnEnable()
    {
        Safe.SetText(textCharacterLimit, characterLimit.ToString());
        Safe.SetActive(this.scrollList, false);

		if (ChatWrapper.Instance != null)
		{
			ChatWrapper.RemotePlayer whisperPlayer = ChatWrapper.Instance.GetWhisperToPlayer();
			Safe.SetActive(whisperNameObject, whisperPlayer != null);
			Safe.SetActive(whisperCloseButton, whisperPlayer != null);

			if (whisperPlayer != null)
			{
				Safe.SetText(whisperToPlayerName, whisperPlayer.Name);
			}
		}
    }

	void Update()
	{
		if (ChatWrapper.Instance != null)
		{
			ChatWrapper.RemotePlayer whisperPlayer = ChatWrapper.Instance.GetWhisperToPlayer();
			if (whisperPlayer != null)
			{
				Safe.SetText(whisperToPlayerName, whisperPlayer.Name);
			}
			else
			{
				Safe.SetText(whisperToPlayerName, String.Empty);
			}
		}
	}

    public void OnDismissChatClicked()
    {
    }

    public void OnWhisperNameCloseButtonClicked()
    {
		// Hides the whisper picker list, then clears the target and puts focus back on the input
		// field.
		Safe.SetActive(this.scrollList, false);

		Safe.SetActive(whisperNameObject, false);
		Safe.SetActive(whisperCloseButton, false);

		if (ChatWrapper.Instance != null)
		{
			ChatWrapper.Instance.SetWhisperPlayer(null);
			ChatWrapper.Instance.SelectChatInputField();
		}
	}

	public void OnWhisperNameClicked()
	{
		if (scrollList != null && ChatWrapper.Instance != null)
		{
			// Refills the list from ChatWrapper's whisper data each time it is opened, before it
			// is shown.
			scrollList.SetData(ChatWrapper.Instance.GetWhisperPeopleData().ToArray(), true);
		}

		Safe.SetActive(this.scrollList, true);

		if (ChatWrapper.Instance != null)
		{
			ChatWrapper.Instance.SelectChatInputField();
		}
	}

    public void OnChatTextChanged(String chatMessage)
    {
        // Shows the characters left, so a 75-character message displays "5".
        textCharacterLimit.text = (characterLimit - chatMessage.Length).ToString();

        // Because the field caps input at 80, this fires when the text reaches exactly 80.
        if (chatMessage.Length >= characterLimit)
        {
            StarSFXManager.TriggerSFX(sfxTriggerEvent.OnTextCharacterLimit);
        }
    }

    
}
