/*
 * Forces a Text, and an InputField if one is set, to uppercase. Awake hooks the Text's
 * dirty-layout callback, and each time that callback fires both strings are uppercased; nothing is
 * hooked when text is unset.
 */
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.Events;

public class StarTextForceCaps : MonoBehaviour
{
    public InputField inputField;
    public Text text;

    void Awake()
    {
        if ( text != null )
        {
            text.RegisterDirtyLayoutCallback( OnTextChanged );
        }
    }

    void OnTextChanged()
    {
        if ( inputField != null )
        {
            string newInput = inputField.text.ToUpper();

            // The value is written back only when it differs, so text that is already uppercase is
            // left alone.
            if ( inputField.text != newInput)
            {
                inputField.text = newInput;
            }
        }

        if ( text != null )
        {
            string newInput = text.text.ToUpper();

            if ( text.text != newInput )
            {
                text.text = newInput;
            }
        }
    }
}
