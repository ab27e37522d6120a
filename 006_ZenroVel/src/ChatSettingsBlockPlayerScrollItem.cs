/*
 * Shows one blocked player in the chat settings list and unblocks that player when the row is
 * clicked, passing StarSocialUtil the nearest Canvas found above the row.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChatSettingsBlockPlayerScrollItem : StarScrollListUIEntry 
{

    public class Data
    {
        public string zenmetorID;
        public string userName;
    
        /// <summary>
        /// The arguments come as user name first and then ID, the reverse of the field order.
        /// </summary>
        public Data(string userName, string zenmetorID)
        {            
            this.zenmetorID = zenmetorID;
            this.userName = userName;
        }
    }

    private Data entryData;
    private StarSocialUtil starSocialUtil;

    [SerializeField]
    private Text userName;

    public override void SetData(object data)
    {
        entryData = data as ChatSettingsBlockPlayerScrollItem.Data;
        if (data == null)
            return;
        
        Safe.SetText(userName, entryData.userName);


        // Caches StarSocialUtil from StarGameManager; a click does nothing if it was not found.
        if (StarGameManager.Instance != null)
        {
            starSocialUtil = StarGameManager.Instance.GetComponent<StarSocialUtil>();
        }
    }

    public void ClickedBlockedPlayer()
    {
        if (entryData == null || starSocialUtil == null)
            return;

        // search up the hierarchy for a Canvas
        Transform foundCanvasTransform = transform.parent;
        Canvas foundCanvas = foundCanvasTransform.gameObject.GetComponent<Canvas>();

        while (foundCanvas == null)
        {
            foundCanvasTransform = foundCanvasTransform.parent;
            // If no ancestor has a Canvas, the loop stops with foundCanvasTransform set to null,
            // and UnblockPlayer receives null.
            if (foundCanvasTransform == null)
            {
                break;
            }
            foundCanvas = foundCanvasTransform.gameObject.GetComponent<Canvas>();
        }

        starSocialUtil.UnblockPlayer(entryData.zenmetorID, entryData.userName, true, foundCanvasTransform);
    }


}
