using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using pellaNo.Manager;
using pellaNo;

/// <summary>
/// Shows either the lock or the unlock control for the current crib, and routes lock requests
/// through a confirmation event before applying them.
/// </summary>
public class ChatAdminPanelController : MonoBehaviour
{
    
    [SerializeField] private Button btnLock;
    [SerializeField] private Button btnUnlock;
    [SerializeField] private GameObject lockObject;
    [SerializeField] private GameObject unlockObject;

    private StarSocialUtil starSocialUtil;
    /// <summary>
    /// Stays -1 when StarSocialUtil can't be found; the click handlers check for -1 and then do
    /// nothing.
    /// </summary>
    private int curCribID = -1;

    private void Awake()
    {
        if (StarGameManager.Instance != null)
        {
            starSocialUtil = StarGameManager.Instance.GetComponent<StarSocialUtil>();
        }

        if (starSocialUtil == null)
        {
	        // With no StarSocialUtil the crib ID stays -1, so the lock and unlock clicks are
	        // ignored.
	        return;
        }

		// cache the crib ID for the current crib scene
		this.curCribID = this.starSocialUtil.GetCribID(Application.loadedLevelName);
    }

    private void OnEnable()
    {
    	// always update button states anytime this object is enabled (should be when the hud chat panel activates)
        this.UpdateButtonStates();
    }

    /// <summary>
    /// Exactly one of the lock and unlock buttons is interactable and visible at a time. A locked
    /// crib offers only Unlock, an unlocked one only Lock.
    /// </summary>
    private void UpdateButtonStates()
    {
        // Display the lock button if playerdata.lockedCribList doesn't contain the current crib
	    // disable lock button if locked already
        if (StarPlayerInfo.Instance.IsCribLocked(curCribID))
        {
        	// lock or unlock depending on if current crib is locked or not
            if(btnLock != null)
            {
                btnLock.interactable = false;
                Safe.SetActive(lockObject, false);
            }

            if(btnUnlock != null)
            {
                btnUnlock.interactable = true;
                Safe.SetActive(unlockObject, true);
            }
        }
        // within your own house
        //  unlocked, displays Lock button
        else
        {
            if(btnLock != null)
            {
                btnLock.interactable = true;
                Safe.SetActive(lockObject, true);
            }

            if(btnUnlock != null)
            {
                btnUnlock.interactable = false;
                Safe.SetActive(unlockObject, false);
            }
        }
    }
    
    // show confirm lock popup, kick players, lock the room
    public void ClickedLockButton()
    {
	    if (StarPlayerInfo.Instance == null || this.curCribID == -1)
	    {
		    return;
	    }

		// Locking is not applied here. The confirm popup calls OnLockCribResult through
		// onRequestResult, and only a success there locks the crib and kicks everyone.
		LockCribRequestUserData data = new LockCribRequestUserData();
	    data.onRequestResult += this.OnLockCribResult;
	    data.bodyText = "Locking will kick out any players visiting this crib. Is this ok?";
		gtGameManager.instance.EventHandler.Raise(new gtEvent(EChat_Type.LockCrib, data));
    }

    public void ClickedUnlockButton()
    {
        if (StarPlayerInfo.Instance == null || this.curCribID == -1)
        {
	        return;
        }

        // The local state is updated first so the buttons flip at once, before the chat side is
        // told about the unlock.
        StarPlayerInfo.Instance.UnlockCrib(this.curCribID);
        this.UpdateButtonStates();

		if (ChatWrapper.Instance != null)
    	{
			ChatWrapper.Instance.HandleCribUnlocked();
    	}
    }

    /// <summary>
    /// Does nothing on failure or cancel, so the crib stays unlocked and nobody is kicked.
    /// </summary>
    public void OnLockCribResult(bool success)
    {
	    if (success)
	    {
			StarPlayerInfo.Instance.LockCrib(this.curCribID);
			this.UpdateButtonStates();

			if (ChatWrapper.Instance != null)
			{
				ChatWrapper.Instance.KickAllAndEndChat();
			}
		}
    }

	/// <summary>
	/// The payload for the LockCrib event: the confirm text and a callback that receives whether
	/// the lock was accepted.
	/// </summary>
	public class LockCribRequestUserData
	{
		public String bodyText;
		public Action<bool> onRequestResult;
	}
}
