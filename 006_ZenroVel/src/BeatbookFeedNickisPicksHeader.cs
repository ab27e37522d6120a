/*
 * Fills a week header for the picks feed from one row's data. It shows a localized week label, and
 * either an end date or, when the row has no end time, hides the expiry text.
 */
using UnityEngine;
using UnityEngine.UI;
using AppProtos;
using DG.Tweening;
using pellaNo;
using pellaNo.Collections;

public class BeatbookFeedNickisPicksHeader : MonoBehaviour
{
    public Text headerText;
    public Text weekExpireTimeText;

    public BeatbookFeedNickisPicksHeader()
    {
        
    }

    public void SetData(BeatBookSongScrollItem.Data feedData)
    {
        string headerMessage = gtVariableTable.GetString("beatbook_nickis_picks_week_header_text");
        if (string.IsNullOrEmpty(headerMessage))
        {
            headerMessage = "Week: {0}";
        }
        // Falls back to a fixed pattern when the localized string is empty; week 12 then reads
        // "Week: 12".
        headerMessage = string.Format(headerMessage, feedData.feed.telrotecPickedWeek);
        Safe.SetText(headerText, headerMessage);

        // An end time of zero or less hides the expiry text instead of filling it.
        if (feedData.feed.endTime > 0)
        {
            var dt = gtHelpers.FromUnixTime(feedData.feed.endTime);
            headerMessage = gtVariableTable.GetString("beatbook_nickis_picks_week_header_ended_text");
            if (string.IsNullOrEmpty(headerMessage))
            {
                headerMessage = "ENDED {0}";
            }
            // Only month and day are shown, without padding; an end date of 7 March with the
            // fallback reads "ENDED 3/7".
            headerMessage = string.Format(headerMessage, (dt.Month.ToString() + "/" + dt.Day.ToString()));
            Safe.SetText(weekExpireTimeText,  headerMessage);
        }
        else
        {
            // Disable the expire time.
            if (this.weekExpireTimeText != null)
            {
                this.weekExpireTimeText.gameObject.SetActive(false);
            }
        }
    }

}
