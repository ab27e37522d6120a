/*
 * Binds one Data record to a conversation row. SetData fills the texts, switches the unread,
 * sent-by-me and Facebook markers, applies the selection look and sets the fame-rank badge.
 * OnClicked passes the row's player id to the BeatBookManager carried in Data to open the messages
 * tab. The Selected flag belongs to the Data, not the row, so SetData applies it again on every
 * bind.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One conversation in the private messages list: the other player, the last message, when it
/// was sent, the player's fame rank and the unread count. Tapping it opens the conversation.
/// </summary>
public class PrivateMessagePlayersScrollItem : StarScrollListUIEntry
{
    /// <summary>
    /// Implements the scroll list's selectable-data interface through the Selected property.
    /// </summary>
    public class Data : StarScrollListUI.ISelectableData
    {
        public string zenmetorID;
        public string name;
        /// <summary>
        /// The manager OnClicked calls; when it is null, a tap does nothing.
        /// </summary>
        public BeatBookManager beatbookManager;
        public string lastMessage;
        /// <summary>
        /// True when the local player sent the last message.
        /// </summary>
        public bool lastMessageFromLocalPlayer;
        public DateTime timeStamp;
        /// <summary>
        /// Looked up in StarUtilities.FameData; the letter rank of the match is shown.
        /// </summary>
        public int rank;
        public int numUnreadMessages;
        public bool isFacebookFriend;

        public Data(string zenmetorID, string name, BeatBookManager beatbookManager, string lastMessage, bool lastMessageFromLocalPlayer, DateTime timeStamp, int rank, int numUnreadMessages, bool isFacebookFriend, bool selected = false)
        {
            this.zenmetorID = zenmetorID;
            this.name = name;
            this.beatbookManager = beatbookManager;
            this.lastMessage = lastMessage;
            this.lastMessageFromLocalPlayer = lastMessageFromLocalPlayer;
            this.timeStamp = timeStamp;
            this.rank = rank;
            this.numUnreadMessages = numUnreadMessages;
            this.isFacebookFriend = isFacebookFriend;
            this.Selected = selected;
        }

        public bool Selected { get; set; }
    }

    public Text playerName;
    public Text lastMessage;
    public Text timeStamp;
    public Text unreadCount;

    public GameObject unreadGroup;
    public GameObject sentByMeIcon;
    public GameObject facebookIcon;
    public GameObject unSelectedState;
    public GameObject selectedState;

    public DialogRanksView rankIcon;

    private Data entryData;

    public override void SetData(object data)
    {
        // Anything other than a Data leaves entryData null and the widgets as they were, and a
        // later tap then does nothing.
        this.entryData = data as Data;
        if (this.entryData == null)
        {
            return;
        }

        Safe.SetText(playerName, entryData.name);
        Safe.SetText(lastMessage, entryData.lastMessage);
        // "g" gives the current culture's short date with its short time.
        Safe.SetText(timeStamp, entryData.timeStamp.ToString("g"));
        Safe.SetText(unreadCount, entryData.numUnreadMessages.ToString());
        // The count text is set even at zero, but the group is hidden then; for example, 3 shows
        // "3", while 0 hides the group.
        Safe.SetActive(unreadGroup, entryData.numUnreadMessages > 0);
        Safe.SetActive(sentByMeIcon, entryData.lastMessageFromLocalPlayer);
        Safe.SetActive(facebookIcon, entryData.isFacebookFriend);
        OnSelected(entryData.Selected);

        FameRankData.RankInfo fameRankInfo = StarUtilities.FameData.GetRankInfo(entryData.rank);
        // An unknown rank gives no info, and the badge keeps its earlier rank.
        if (fameRankInfo != null && rankIcon != null)
        {
            rankIcon.SetFameRank(fameRankInfo.letterRank);
        }
    }

    public override void OnSelected(bool selected)
    {
        Safe.SetActive(this.selectedState, selected);
        Safe.SetActive(this.unSelectedState, !selected);
    }

    public void OnClicked()
    {
        if (this.entryData != null && this.entryData.beatbookManager != null)
        {
            this.entryData.beatbookManager.ShowTabWithSelectedPlayer(BeatBookManager.messagesPageID, this.entryData.zenmetorID, true);
        }
    }
}
