/*
 * Wraps a Unity InputField as a pop-up text box. Awake hooks a per-character filter plus the
 * change and end-edit listeners, and Show activates and focuses the field with a starting value.
 * Each change updates CurrentString and the remaining-characters counter. Ending the edit stores
 * the final text, fires OnValidStringFinished and then hides the box, which fires OnHide.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class StarRaplibInputBox : MonoBehaviour
{
    public InputField inputField;
    public Text textMaxCharacters;

    public UnityEvent OnShow;
    public UnityEvent OnHide;
    public UnityEvent OnCancel;
    public UnityEvent OnValidStringUpdated;
    public UnityEvent OnValidStringFinished;

    /// <summary>
    /// Zero or less means no length limit, and the counter is hidden in that case.
    /// </summary>
    private int maxCharacters = 0;

    public string CurrentString { get; private set; }
    public int MaxCharacters
    {
        get
        {
            return maxCharacters;
        }
        set
        {
            maxCharacters = value;
        }
    }

    void Awake()
    {
        if (inputField != null)
        {
            // Turns off the built-in filtering so ValidateInput alone decides which characters are
            // kept.
            inputField.characterValidation = InputField.CharacterValidation.None;
            inputField.onValidateInput += ValidateInput;
            inputField.onValueChange.AddListener(OnValueChanged);
            inputField.onEndEdit.AddListener(OnEndEdit);
        }
        if (CurrentString == null)
        {
            CurrentString = string.Empty;
        }
    }

    void Start()
    {
        // reset the value that was in the scene
        MaxCharacters = MaxCharacters;
    }

    public void Show(string initalValue)
    {
        gameObject.SetActive(true);
        if (inputField != null)
        {
            inputField.ActivateInputField();
            inputField.Select();
            inputField.text = initalValue;
        }
        if (textMaxCharacters != null)
        {
            // Shows the remaining characters, based on the last string the field reported; e.g. a
            // limit of 20 with 5 typed shows 15.
            textMaxCharacters.text = (maxCharacters - CurrentString.Length).ToString();
            textMaxCharacters.gameObject.SetActive(maxCharacters > 0);
        }
        OnShow.Invoke();
    }

    public void Hide()
    {
        gameObject.SetActive(false);
        OnHide.Invoke();
    }

    private void OnValueChanged(string stringEntered)
    {
        CurrentString = stringEntered;
        OnValidStringUpdated.Invoke();
        if (textMaxCharacters != null)
        {
            textMaxCharacters.text = (maxCharacters - CurrentString.Length).ToString();
        }
    }

    private void OnEndEdit(string stringEntered)
    {
        CurrentString = stringEntered;
        OnValidStringFinished.Invoke();
        // Hide runs after OnValidStringFinished, so listeners read the final CurrentString before
        // OnHide fires.
        Hide();
    }

    /// <summary>
    /// Returning '\0' makes the InputField drop the character. A character is dropped if it fails
    /// the pattern test, or if a limit is set and the text already has that many characters: with
    /// MaxCharacters 10, the eleventh character is rejected.
    /// </summary>
    private char ValidateInput(string text, int charIndex, char addedChar)
    {
        char finalChar = '\0';
        if (!Regex.IsMatch(addedChar.ToString(), @"^[\p{L}\p{Nd}\p{Zs}\p{P}-_$]*$"))
        {
            return finalChar;
        }

        if (MaxCharacters > 0 && text.Length >= MaxCharacters)
        {
            return finalChar;
        }

        return addedChar;
    }
}
