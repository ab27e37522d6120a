/*
 * Shows one player row in the chat player list, with handle, ID and a fame rank icon taken from
 * the row's Data. Tapping the row opens that player's mini profile through ChatWrapper.
 */
using UnityEngine;
using UnityEngine.UI;
using PlayerSaveSerializers;

public class ChatPlayerScrollItem : StarScrollListUIEntry 
{
    
    /// <summary>
    /// The row payload passed to SetData; the fame value is used as stored.
    /// </summary>
    public class Data
    {
        public string zenmetorID;
        public string chatHandle;
        public float fame;

        public Data(string zenmetorID, string chatHandle, float fame)
        {
            this.zenmetorID = zenmetorID;
            this.chatHandle = chatHandle;
            this.fame = fame;
        }        
    }

    private Data entryData;
    public Text playerName;
    public Text zenmetorIDText;
    public GameObject playerPortrait;
    public DialogRanksView rankIcon;
   
    public override void SetData(object data)
    {    
        entryData = data as ChatPlayerScrollItem.Data;
        if (data == null)
            return;


        Safe.SetText(playerName, entryData.chatHandle);
        Safe.SetText(zenmetorIDText, entryData.zenmetorID);
        ShowRankIcon(rankIcon);
    }

    void ShowRankIcon(DialogRanksView rankIcon)
    {
        if(rankIcon != null)
        {
            // Zero fame counts as 1 and any other value is used unscaled, e.g. 25 stays 25 for the
            // rank lookup.
            float fame = entryData.fame == 0 ? 1 : entryData.fame;
            int fameRankIndex = StarUtilities.GetPreviousFameRankIndex(fame);
            FameRankData.RankInfo rankInfo = StarUtilities.FameData.GetRankInfo(fameRankIndex);           

            if (rankInfo != null)
            {
                rankIcon.SetFameRank(rankInfo.letterRank);
            }
            // The icon is shown even when no rank info matched, in which case SetFameRank is
            // skipped.
            Safe.SetActive(rankIcon, true);
        }
    }

    public void ViewPlayerProfile()
    {
        if (ChatWrapper.Instance != null && entryData != null)
        {
            ChatWrapper.Instance.ShowMiniProfile(entryData.zenmetorID, true);
        }
    }

}
