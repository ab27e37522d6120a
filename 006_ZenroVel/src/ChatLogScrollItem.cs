/*
 * Binds one chat log row from a Data entry. SetData first hides and blanks every part of all three
 * layouts. It then shows exactly one: the self layout when the sender's zenmetorID matches the
 * local player's, the status layout for status messages, or the other-player layout. Admin tags
 * mark messages whose sender is the chat room host. Rank icons are derived from the entry's fame.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class ChatLogScrollItem : StarScrollListUIEntry
{
    /// <summary>
    /// isMyChat and ViewPlayerProfile read this as well as SetData; it is null when the bound
    /// object is not a Data.
    /// </summary>
    private Data entryData = null;

    public class Data
    {
        public String zenmetorID; // don't display zenmetorID for other player's chats as per requirements.
        public String chatHandle;
        public String chatText;
        public Boolean isStatus; // if the chat message is a status message (e.g. player joined/left the chat room)
        public Boolean isWhisper;
        public float fame;
        /// <summary>
        /// Only changes the text colour of status rows.
        /// </summary>
        public bool isDebug;

        public Data(String zenmetorID, String chatHandle, String chatText, Boolean isStatus, Boolean isWhisper, float fame, bool isDebug = false)
        {
            this.zenmetorID = zenmetorID;
            this.chatHandle = chatHandle;
            this.chatText = chatText;
            this.isStatus = isStatus;
            this.isWhisper = isWhisper;
            this.fame = fame;
            this.isDebug = isDebug;
        }
    }

    public GameObject groupSelfChat;
    public GameObject groupOtherChat;
    public GameObject groupStatusInfo;
    public GameObject groupSelected;

    public Text selfName;
    public Text selfChatText;
    public GameObject selfAdminTag;
    public GameObject selfRankIcon;

    public Text otherName;
    public Text otherChatText;
    public GameObject otherAdminTag;
    public GameObject otherRankIcon;

    public Text statusName;
    public Text statusText;
    public GameObject statusRankIcon;

    public DialogRanksView playerRankIcon;
    public DialogRanksView otherPlayerRankIcon;
    public DialogRanksView statusPlayerRankIcon;
    public GameObject otherPlayerMiniDialogIcon;

    public override void SetData(object data)
    {
        this.entryData = data as Data;

        if (data == null)
        {
            return;
        }

        // initialize all entries to be inactive by default
        Safe.SetActive(this.groupSelfChat, false);
        Safe.SetActive(this.groupStatusInfo, false);
        Safe.SetActive(this.groupOtherChat, false);

        Safe.SetActive(this.selfRankIcon, false);
        Safe.SetActive(this.otherRankIcon, false);
        Safe.SetActive(this.statusRankIcon, false);

        Safe.SetActive(this.selfAdminTag, false);
        Safe.SetActive(this.otherAdminTag, false);

        Safe.SetActive(this.playerRankIcon, false);
        Safe.SetActive(this.otherPlayerRankIcon, false);
        Safe.SetActive(this.statusPlayerRankIcon, false);

        Safe.SetActive(this.otherPlayerMiniDialogIcon, false);

        // Texts are blanked too, so a row bound earlier to another message keeps none of that
        // message's text.
        Safe.SetText(this.selfName, string.Empty);
        Safe.SetText(this.selfChatText, string.Empty);

        Safe.SetText(this.otherName, string.Empty);
        Safe.SetText(this.otherChatText, string.Empty);

        Safe.SetText(this.statusName, string.Empty);
        Safe.SetText(this.statusText, string.Empty);

		// The sender counts as admin when its zenmetorID equals the chat room host's; without a
		// ChatWrapper, no row is marked admin.
		bool isAdmin = ChatWrapper.Instance != null && ChatWrapper.Instance.GetZenmetorIDOfChatRoomHost() == entryData.zenmetorID;

		// 1) my chat: show self tag, rank icon, admin if admin
		if (isMyChat())
		{
			// The own-message check comes first, so a status entry sent by the local player still
			// uses the self layout.
			Safe.SetActive(this.groupSelfChat, true);
			Safe.SetText(this.selfName, entryData.chatHandle);
			Safe.SetText(this.selfChatText, entryData.chatText);
            Safe.SetActive(this.selfAdminTag, isAdmin);
            ShowRankIcon(this.playerRankIcon);
		}
		// 2) status?: show status name and text with rank icon
		else if (entryData.isStatus)
		{
			Safe.SetActive(this.groupStatusInfo, true);

            Safe.SetText(this.statusName, entryData.chatHandle);
			Safe.SetText(this.statusText, entryData.chatText);

            ShowRankIcon(this.statusPlayerRankIcon);

            // Both colours are set explicitly, so a row that showed a red debug line turns black
            // when it is rebound to a normal status.
            if (this.statusText != null && entryData.isDebug)
            {
                this.statusText.color = Color.red;
            }
            else if (this.statusText != null)
            {
                this.statusText.color = Color.black;
            }
		}
        // 3) else other tag, show rank icon, show admin if admin
        else
        {
			Safe.SetActive(this.groupOtherChat, true);

			Safe.SetText(this.otherName, entryData.chatHandle);
			Safe.SetText(this.otherChatText, entryData.chatText);
			Safe.SetActive(this.otherAdminTag, isAdmin);
            ShowRankIcon(this.otherPlayerRankIcon);

			// The mini-profile icon shows only while ChatWrapper still knows the sender as a
			// remote player.
			if (ChatWrapper.Instance != null && ChatWrapper.Instance.GetRemotePlayerFromZenmetorID(entryData.zenmetorID) != null){
				Safe.SetActive(this.otherPlayerMiniDialogIcon, true);
			}
		}
    }

    private void ShowRankIcon(DialogRanksView rankIcon)
    {
        if (rankIcon != null)
        {
            // A fame of 0 is ranked as 1. If no rank info is found, the icon keeps its previous
            // letter but is still shown.
            float fame = entryData.fame == 0 ? 1f : entryData.fame;
            int rankIndex = StarUtilities.GetPreviousFameRankIndex(fame);

            FameRankData.RankInfo rankInfo = StarUtilities.FameData.GetRankInfo(rankIndex);
            if (rankInfo != null)
            {
                rankIcon.SetFameRank(rankInfo.letterRank);
            }

            Safe.SetActive(rankIcon, true);
        }
    }
		
	private bool isMyChat()
	{
		if (entryData == null)
		{
			return false;
		}

		// Compares the sender's ID with the signed-in user's ID from NetworkUserProxy.
		return entryData.zenmetorID == NetworkUserProxy.Instance.ZenmetorId;
	}

	public void ViewPlayerProfile()
	{
		if (ChatWrapper.Instance != null && entryData != null)
		{
			// Passes true here, where ChatBubble.ShowMiniProfile passes false.
			ChatWrapper.Instance.ShowMiniProfile(entryData.zenmetorID, true);
		}
	}
}
