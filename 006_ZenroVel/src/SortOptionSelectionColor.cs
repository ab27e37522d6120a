/*
 * Marks one sort option as chosen among its siblings. OnClick broadcasts HandleSelection with
 * itself to the parent's subtree, and each receiver compares the sender by reference. Only the
 * clicked one darkens its icon and shows its indicator.
 */
using UnityEngine;
using UnityEngine.UI;

public class SortOptionSelectionColor : MonoBehaviour
{
    public Image sortIcon;
    public GameObject selectedIndicator;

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
        sortIcon.color = Color.black;
        selectedIndicator.SetActive(true);
    }

    public void OnDeselect()
    {
        sortIcon.color = Color.white;
        selectedIndicator.SetActive(false);
    }
}
