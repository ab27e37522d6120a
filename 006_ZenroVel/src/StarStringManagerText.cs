using UnityEngine;
using UnityEngine.UI;
using static pellaNo.gtVariableTable;

/// <summary>
/// Star string manager text behavior
/// </summary>
public class StarStringManagerText : MonoBehaviour
{
	
    /// <summary>
    /// The String Tag.
    /// </summary>
    public string m_StringTag = string.Empty;

    private void Start()
    {
        // The text is filled at Start, so a tag set in the inspector shows without any call.
        SetText();
    }

	/// <summary>
	/// Sets the string Tag.
	/// </summary>
	/// <param name="p_Tag">String tag.</param>
    public void SetStringTag(string p_Tag)
    {
        m_StringTag = p_Tag;
        SetText();
    }

    private void SetText()
    {
        // A null or empty tag leaves the existing text unchanged.
        if (m_StringTag == null)
            return;
        // Both an InputField and a Text on the same object receive the filled-in text.
        if (GetComponent<InputField>() && !m_StringTag.Equals(string.Empty))
            GetComponent<InputField>().text = m_StringTag.FillInString();
        if (GetComponent<Text>() && !m_StringTag.Equals(string.Empty))
            GetComponent<Text>().text = m_StringTag.FillInString();
    }
}
