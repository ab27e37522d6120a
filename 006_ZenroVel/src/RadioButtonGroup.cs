using System;
using UnityEngine;

/// <summary>
/// A set of RadioButtons of which one is selected at a time; listeners hear which button was
/// picked.
/// </summary>
public class RadioButtonGroup : MonoBehaviour
{
    public RadioButton[] buttons = new RadioButton[0];

    public event Action<RadioButton> OnButtonSelected;

    /// <summary>
    /// Selects the button and raises OnButtonSelected, also when it was already selected.
    /// </summary>
    public void Select(RadioButton button)
    {
        for (int i = 0; i < buttons.Length; i++)
        {
            if (buttons[i] != null)
            {
                buttons[i].SetSelected(buttons[i] == button);
            }
        }

        if (OnButtonSelected != null)
        {
            OnButtonSelected(button);
        }
    }
}
