/*
 * Chat panel view that fills its emote scroll list once, at Start, from the player's chat emote
 * data, and shows or hides the emotes popup on request.
 */
using UnityEngine;
using System.Collections.Generic;

public class HudChatPanelView : BaseView, IHudChatPanelView
{
    public GameObject emotesPopup;

    public StarScrollListUI emotesScrollList;

    private void Start()
    {
        PopulateEmotesList();
    }

    public override BaseView.ValidationViewInfo Validate()
    {
        return new BaseView.ValidationViewInfo();
    }

    public void ShowEmotesPopup(bool b)
    {
        Safe.SetActive(emotesPopup, b);
    }

    void PopulateEmotesList()
    {
        // With no scroll list assigned, no emote items are built.
        if(emotesScrollList == null)
        {
            return;
        }

        List<ChatEmoteScrollItem.Data> allData = new List<ChatEmoteScrollItem.Data>();

        for (int i = 0; i < StarPlayerInfo.Instance.chatEmoteData.chatEmotes.Count; i++)
        {
            // Each item gets one emote, this panel and the player's m_isBoy flag, in the same
            // order as chatEmotes.
            ChatEmoteScrollItem.Data newData = new ChatEmoteScrollItem.Data(
                    StarPlayerInfo.Instance.chatEmoteData.chatEmotes[i]
                    , this
                    , StarPlayerInfo.Instance.m_isBoy
                    );

            allData.Add(newData);
        }
        emotesScrollList.SetData(allData.ToArray(), true);
    }
}
