/*
 * Runs a popup panel where the player types a name. Start hooks the input field so each typed
 * character is filtered, the text is stored when editing ends, and a sound effect event fires once
 * the length reaches the field's limit. ValidateLastEnteredName must be called after editing ends.
 * It checks the stored text against the restricted names list, then either hands off to a
 * BeatBookManager if one exists or saves the name and fires the good or bad name events itself.
 * Show toggles the panel and fires OnShow or OnHide only when the active state actually changes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

using System;
using System.Text.RegularExpressions;
using System.Linq;


using pellaNo;
using pellaNo.Collections;
using pellaNo.GameSystems;
using pellaNo.Objects;

public class StarPlayerNameInputBox : MonoBehaviour {

    /// <summary>
    /// Optional; when null, Start adds no listeners and Show skips focusing the field.
    /// </summary>
    public UnityEngine.UI.InputField inputField = null;
    /// <summary>
    /// Set only on the path with no BeatBookManager, when an accepted name is saved; Cancel resets
    /// it to empty.
    /// </summary>
    public string lastValidName = "";

    ///// events /////
    public UnityEvent OnShow = null;
    public UnityEvent OnHide = null;

    public UnityEvent OnGoodNameEntered = null;
    public UnityEvent OnBadNameEntered = null;
    public UnityEvent OnCancel = null;

    GameObject objectSelectUI = null;
    /// <summary>
    /// Filled by OnEndEdit and read by ValidateLastEnteredName, so validation sees the text as of
    /// the last end of editing, not the live field contents.
    /// </summary>
    string lastStringEntered = string.Empty;



    void Start() {
        if ( inputField != null ) {
            inputField.onEndEdit.AddListener( OnEndEdit );
            inputField.onValueChange.AddListener( OnValueChanged );
            // CustomValidator makes the field pass every typed character through onValidateInput,
            // where ValidateInput keeps or drops it.
            inputField.characterValidation = InputField.CharacterValidation.CustomValidator;
            inputField.onValidateInput += ValidateInput;
        }
    }

    void Update() {
    }

    public void DestroyPopup() {
        // Destroys the parent object, so the whole popup this box sits in goes away; the box must
        // have a parent transform.
        GameObject.Destroy( transform.parent.gameObject );
    }

    public void Show( bool show ) {

        // show panel
        if ( show && gameObject.activeSelf == false ) {
            if ( inputField != null ) {
                // Focus is forced only on a hidden-to-shown change; the simulated pointer click
                // activates the field so typing can start at once.
                EventSystem.current.SetSelectedGameObject( inputField.gameObject, null );
                inputField.OnPointerClick( new PointerEventData( EventSystem.current ) );
            }
            OnShow.Invoke();
        }
        // hide panel
        else if ( !show && gameObject.activeSelf == true ) {
            OnHide.Invoke();
        }

        // SetActive runs after the events, so OnShow and OnHide handlers see the panel in its old
        // state; calling Show with the current state fires neither event.
        gameObject.SetActive( show );

    }

    public void Cancel() {
        // Cleared before hiding, so OnHide handlers already see an empty lastValidName.
        lastValidName = string.Empty;
        Show( false );
    }

    public void OnValueChanged( String stringEntered ) {
        // Fires on each change while the length is at or over the limit: with a limit of 12,
        // reaching 12 characters fires it, and so does any later edit that leaves 12.
        if ( stringEntered.Length >= inputField.characterLimit ) {
            StarSFXManager.TriggerSFX( sfxTriggerEvent.OnTextCharacterLimit, null );
        }
    }

    public void OnEndEdit( string stringEntered ) {
        lastStringEntered = stringEntered;
    }

    public void ValidateLastEnteredName() {
        // Empty input does nothing here: no event fires and the popup stays open.
        if ( lastStringEntered.Length > 0 ) {
            // good name entered
            if ( !IsRestrictedName( lastStringEntered ) ) {
                // When a BeatBookManager exists, it takes over an accepted name, and
                // lastValidName, SetName and OnGoodNameEntered are not used on that path.
                if( BeatBookManager.Instance != null ) {
                    BeatBookManager.Instance.OnValidNameChangeMade();
                }
                else {
                    lastValidName = lastStringEntered;
                    StarPlayerInfo.Instance.SetName( lastValidName, string.Empty );
                    OnGoodNameEntered.Invoke();
                }
            }
            // name is restricted
            else {
                // With a BeatBookManager, a refused name only shows a dialog and the popup stays;
                // without one, OnBadNameEntered fires and the popup is destroyed.
                if ( BeatBookManager.Instance != null ) {
                    if ( gtStaticComponent<StarDialogManager>.Instance != null ) {
                        gtStaticComponent<StarDialogManager>.Instance.SetupDialog( "Invalid Name", "That name is taken. Please choose another", "Okay", null, null, null, -1, -1  );
                    }
                }
                else {
                    OnBadNameEntered.Invoke();
                    DestroyPopup();
                }
            }
        }
    }

    /// <summary>
    /// Returns true, which refuses the name, when player info, the list or the name is missing,
    /// when the name is only spaces, or when any list entry matches.
    /// </summary>
    private bool IsRestrictedName( string name ) {
        if ( StarPlayerInfo.Instance == null || string.IsNullOrEmpty( name ) || StarPlayerInfo.Instance.restrictedNamesData == null || StarPlayerInfo.Instance.restrictedNamesData.restrictedList == null ) {
            return true;
        }

        int length = name.Length;
        // Counts only the ASCII space, so "   " (3 spaces of 3 characters) is refused here.
        if ( length == name.Count<char>( ( char x ) => x.Equals( ' ' ) ) ) {
            return true;
        }

        Regex regex;
        string testName = name;
        
        string[] namelist = StarPlayerInfo.Instance.restrictedNamesData.restrictedList.ToArray();
        for( int i = 0; i < namelist.Length; ++i ) {
            // List entries are matched as plain text after their whitespace is removed.
            string testValue = Regex.Escape( Regex.Replace( namelist[i], @"\s+", "" ) );
            regex = new Regex( @"(?<Pre>\s+)(?<Word>" + testValue + @")(?<Post>\s+|\!\?|\.)", RegexOptions.IgnoreCase );
            // All whitespace is stripped from the name before matching, so "ab cd" is tested as
            // "abcd".
            name = Regex.Replace( name, @"\s+", "" );

            MatchCollection matchCollection = regex.Matches( name );

            if ( matchCollection == null || matchCollection.Count == 0 ) {
                // Fallback: \b, the entry, then \w* matches the entry at the start of a word,
                // ignoring case. With entry "abc", "abcde" matches, but "xx abcde" (tested as
                // "xxabcde") does not. The separate alternatives \!\? and \. also match any name
                // containing "!?" or a period whenever the list has an entry.
                regex = new Regex( @"\b" + testValue + @"\w*\b|\!\?|\.", RegexOptions.IgnoreCase );
                matchCollection = regex.Matches( name );
            }

            if ( matchCollection.Count > 0 ) {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Forwards to the static ValidateInputChar, which can also filter characters without an
    /// instance.
    /// </summary>
    public char ValidateInput( String text, int charIndex, char addedChar ) {
        return ValidateInputChar( text, charIndex, addedChar );
    }

    public static char ValidateInputChar( String text, int charIndex, char addedChar ) {
        // Tests only the added character against letters, decimal digits, space separators and the
        // listed symbols; any other character becomes '\0', which InputField treats as dropping
        // it.
        if ( Regex.IsMatch( addedChar.ToString(), @"^[\p{L}\p{Nd}\p{Zs}-_$]*$" ) ) {
            return addedChar;
        }
        return '\0';
    }
}
