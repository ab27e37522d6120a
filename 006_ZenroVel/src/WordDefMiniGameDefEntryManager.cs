/*
 * Collects a typed definition for the word in the word-definition mini game, screens it, and then
 * either notifies BeatBookManager or raises a SetWordDefinition event. Start wires the input
 * field's end-edit, value-change and per-character validation callbacks. OnEndEdit stores the text
 * in lastStringEntered. ValidateLastEnteredName later reads that text, so only text whose edit has
 * ended gets submitted. Text judged restricted destroys the popup's parent object rather than
 * being submitted.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;
using pellaNo;
using System.Linq;
using pellaNo.Manager;
using System.Text.RegularExpressions;

public class WordDefMiniGameDefEntryManager : MonoBehaviour {

	public InputField inputField;
	/// <summary>
	/// Written only by OnEndEdit; cleared after a submit that raises the definition event.
	/// </summary>
	private string lastStringEntered = string.Empty;

	public string lastValidDefinition;

	public Text word;

	public UnityEvent OnGoodNameEntered;

	GameObject objectSelectUI;

	private void Start()
	{
		if(inputField != null)
		{
			inputField.onEndEdit.AddListener(OnEndEdit);
			inputField.onValueChange.AddListener(OnValueChanged);
			// The built-in Name validation and ValidateInput both run, so each typed character
			// must pass both filters.
			inputField.characterValidation = InputField.CharacterValidation.Name;
			inputField.onValidateInput += ValidateInput;
		}
	}

	public void SetWordToDefine(string wordToDefine)
	{
		Safe.SetText(word, wordToDefine);
	}

	public void DestroyPopup()
	{
		Destroy(transform.parent.gameObject);
	}

	public void Show(bool show)
	{
		if(show == true && gameObject.activeSelf == false)
		{
			if(inputField != null)
			{
				// Focus is pushed to the field only when the panel goes from inactive to shown, so
				// the player can type at once.
				EventSystem.current.SetSelectedGameObject(inputField.gameObject, null);
				inputField.OnPointerClick(new PointerEventData(EventSystem.current));
			}
		}
		else if(show == false && gameObject.activeSelf == true)
		{
		}

		gameObject.SetActive(show);
	}

	public void Cancel()
	{
		lastValidDefinition = string.Empty;
		Show(false);
	}

	public void OnValueChanged(string stringEntered)
	{
		// The limit sound plays once the text length reaches characterLimit; with a limit of 20,
		// typing the 20th character triggers it.
		if(stringEntered.Length >= inputField.characterLimit)
		{
			StarSFXManager.TriggerSFX(sfxTriggerEvent.OnTextCharacterLimit, null);
		}
	}

	public void OnEndEdit(string stringEntered)
	{
		lastStringEntered = stringEntered;
	}

	public void ValidateLastEnteredName()
	{
		// Empty stored text does nothing, so the panel stays open.
		if(lastStringEntered.Length > 0)
		{
			if(IsRestrictedName(lastStringEntered) == false)
			{
				// When BeatBookManager exists it is only notified; the stored text is neither
				// raised nor cleared.
				if(BeatBookManager.Instance != null)
				{
					BeatBookManager.Instance.OnValidNameChangeMade();
				}
				else
				{
					// lastValidDefinition holds the text just long enough to raise the event, then
					// both it and the stored text are reset for the next entry.
					lastValidDefinition = lastStringEntered;

					gtGameManager.instance.EventHandler.Raise(new gtEvent(MiniGameManager.WordDefEvent.SetWordDefinition, lastValidDefinition));

					lastValidDefinition = string.Empty;
					lastStringEntered = string.Empty;

					if(inputField != null)
					{
						inputField.text = string.Empty;
					}
				}
			}
			else
			{
				// Restricted text removes the whole popup, which is the parent object.
				DestroyPopup();
			}
		}
	}

	private bool IsRestrictedName(string name)
	{
		// Missing player info or a missing restricted list counts as restricted, so nothing passes
		// without a list.
		if(StarPlayerInfo.Instance == null || string.IsNullOrEmpty(name) || StarPlayerInfo.Instance.restrictedNamesData == null || StarPlayerInfo.Instance.restrictedNamesData.restrictedList == null)
		{
			return true;
		}

		// A name made only of spaces is restricted.
		if(name.Length == name.Count(x => x == ' '))
		{
			return true;
		}
		
		foreach(string word in StarPlayerInfo.Instance.restrictedNamesData.restrictedList)
		{
			string x = Regex.Escape(Regex.Replace(word, @"\s+", "")); //remove spacing from word just in case

			Regex r = new Regex(@"(?<Pre>\s+)(?<Word>" + x + @")(?<Post>\s+|\!\?|\.)", RegexOptions.IgnoreCase);//make the spearator into a group so we have a first element in groups[0].index of the entire matched string rather than just the captured group

			name = Regex.Replace(name, @"\s+", ""); //remove spacing from entered name just in case

			MatchCollection matches = r.Matches(name);

			if(matches == null || matches.Count == 0)//if couldn't match the exact word do a general search
			{
				// The fallback matches any word that starts with the list entry, ignoring case, or
				// any "!?" or "." in the name; with entry "abc", the name "Abcd" matches.
				r = new Regex(@"\b" + x + @"\w*\b|\!\?|\.", RegexOptions.IgnoreCase);

				matches = r.Matches(name);
			}

			if(matches.Count > 0)
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Delegate for onValidateInput; the static form lets other code reuse the same check.
	/// </summary>
	public char ValidateInput(string text, int charIndex, char addedChar)
	{
		return ValidateInputChar(text, charIndex, addedChar);
	}

	public static char ValidateInputChar(string text, int charIndex, char addedChar)
	{
		// The single added character is tested against letters, decimal digits, space separators
		// and the class's remaining members.
		Regex r = new Regex(@"^[\p{L}\p{Nd}\p{Zs}-_$]*$", RegexOptions.Compiled);

		if(r.IsMatch(addedChar.ToString()))
		{
			return addedChar;
		}
		else
		{
			// Returning the null character makes the input field drop the typed character.
			return '\x00'; 
		}
	}
}
