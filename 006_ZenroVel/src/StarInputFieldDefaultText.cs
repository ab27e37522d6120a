/*
 * Treats the field's text as placeholder text. While focused, placeholder text is cleared and
 * drawn black. When unfocused, with no touch keyboard shown and empty or placeholder text, the
 * placeholder is restored in gray.
 */
using pellaNo.Objects;
using UnityEngine;
using UnityEngine.UI;

public class StarInputFieldDefaultText : MonoBehaviour
{
	public InputField t_input;

	private string defaultText = string.Empty;

	private void Start()
	{
		// Needs a StarStringManagerText on the same object; its tag is resolved through the
		// variable table.
		defaultText = pellaNo.gtVariableTable.FillInString(base.gameObject.GetComponent<StarStringManagerText>().m_StringTag);
	}

	private void Update()
	{
		if (t_input.isFocused)
		{
			if (t_input.text.Equals(defaultText))
			{
				t_input.text = string.Empty;
				t_input.textComponent.color = Color.black;
			}
		}
		else if (!TouchScreenKeyboard.visible && (t_input.text.Equals(defaultText) || t_input.text.Equals(string.Empty)))
		{
			t_input.text = defaultText;
			t_input.textComponent.color = Color.gray;
		}
	}
}
