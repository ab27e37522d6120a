using pellaNo;
using pellaNo.Manager;
using UnityEngine;

/// <summary>
/// Modifies the player's lock canvas when the player changes their lock state
/// </summary>
public class PlayerLockCanvasController : MonoBehaviour
{
    [SerializeField]
    private CanvasGroup group;

    private void Start()
    {
        // Callback registration is paired with the removal in OnDestroy, so a destroyed canvas no
        // longer receives lock events.
        gtGameManager.instance.AddCallback(EPlayer_Type.LockStateChange, OnLockChange);
    }

    private void OnDestroy()
    {
        gtGameManager.instance.RemoveCallbacks(EPlayer_Type.LockStateChange, OnLockChange);
    }

    private void OnLockChange(gtEvent e)
    {
        // UserData must be a bool for this event. Locking blocks both interaction and raycasts on
        // the whole group.
        var locked = (bool)e.UserData;
        if (group != null)
        {
            group.interactable = !locked;
            group.blocksRaycasts = !locked;
        }
    }
}
