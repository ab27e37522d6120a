/*
 * Same broadcast selection as SortOptionSelectionColor, but it swaps active and inactive icon
 * objects. Both use the message name HandleSelection, so clicking either kind deselects siblings
 * of the other kind.
 */
using UnityEngine;
using UnityEngine.UI;

public class SortOptionSelectionGameobject : MonoBehaviour
{
    public GameObject selectedIndicator;
    public GameObject activeIcon;
    public GameObject inactiveIcon;

    public void OnClick()
    {
        transform.parent.BroadcastMessage("HandleSelection", this, SendMessageOptions.DontRequireReceiver);
    }

    public void HandleSelection(object comp)
    {
        if(object.ReferenceEquals(comp, this))
        {
            OnSelect();
        }
        else
        {
            OnDeselect();
        }
    }

    public void OnSelect()
    {
        selectedIndicator.SetActive(true);
        activeIcon.SetActive(true);
        inactiveIcon.SetActive(false);
    }

    public void OnDeselect()
    {
        selectedIndicator.SetActive(false);
        activeIcon.SetActive(false);
        inactiveIcon.SetActive(true);
    }
}
