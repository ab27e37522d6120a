/*
 * Shows or hides every child of this object depending on whether the player's store data has
 * unseen items for the current level. It refreshes on enable, on level load and on each
 * new-clothing check event.
 */
using pellaNo;
using pellaNo.Manager;
using UnityEngine;

public class NewClothingItemFlag : MonoBehaviour
{
    public bool CheckOnUpdate = false;
    
	void Start ()
    {
        // Registered in Start and removed in OnDestroy, so the callback stays active while the
        // object is disabled.
        gtGameManager.instance.EventHandler.AddCallback(EStoreItemUnlock.OnCheckNewClothingItems, OnCheckForClothingUpdate, null, true);
	}

    private void OnDestroy()
    {
        gtGameManager.instance.EventHandler.RemoveCallbacks(EStoreItemUnlock.OnCheckNewClothingItems, OnCheckForClothingUpdate);
    }

    private void OnLevelWasLoaded(int level)
    {
        Refresh();
    }

    private void OnCheckForClothingUpdate(gtEvent pEvent)
    {
        Refresh();
    }

    private void OnEnable()
    {
        Refresh();
    }

    private void Refresh()
    {
        // When player info or store data is missing, the children keep their current state.
        if (StarPlayerInfo.Instance != null && StarPlayerInfo.Instance.storeData != null)
        {
            bool newItem = StarPlayerInfo.Instance.storeData.HaveUnseenItems(StarPlayerInfo.Instance.m_CurLevel);
            foreach (Transform child in transform)
            {
                child.gameObject.SetActive(newItem);
            }
        }
    }
}
