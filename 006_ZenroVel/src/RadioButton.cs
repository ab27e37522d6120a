using UnityEngine;

/// <summary>
/// One button of a RadioButtonGroup, named by buttonId. Tapping it selects it in its group; the
/// selected and unselected looks are switched by the group.
/// </summary>
public class RadioButton : MonoBehaviour
{
    public string buttonId;

    public GameObject selectedState;
    public GameObject unSelectedState;

    /// <summary>
    /// The group this button belongs to; the nearest one above it when not set.
    /// </summary>
    public RadioButtonGroup group;

    public void OnClicked()
    {
        if (group == null)
        {
            group = GetComponentInParent<RadioButtonGroup>();
        }

        if (group != null)
        {
            group.Select(this);
        }
    }

    public void SetSelected(bool selected)
    {
        Safe.SetActive(selectedState, selected);
        Safe.SetActive(unSelectedState, !selected);
    }
}
