/*
 * Shows a font in a preview text and wires a button that sends that font's name to a callback.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class StarFontListEntry : MonoBehaviour
{
    public UnityEngine.UI.Text previewText;
    public Button useButton;

    public void SetFont(UnityEngine.Font f)
    {
        if (previewText != null)
        {
            previewText.font = f;
        }
    }

    /// <summary>
    /// The font name is captured when this is called, so SetFont must come first. Each call adds
    /// another listener, and nothing is wired if the button, callback or preview text is missing.
    /// </summary>
    public void SetUseCallback(UnityAction<string> actionWithFontName)
    {
        if(useButton != null && actionWithFontName != null)
        {
            if(previewText != null)
            {
                string fontName = previewText.font.name;
                useButton.onClick.AddListener(() => { actionWithFontName(fontName); });
            }
        }
    }
}
