/*
 * Holds the player, and optionally the rap, shown on screen, and files reports through the social
 * utility on the game manager. SetReportData must be called first: the click handlers return early
 * while the stored ID is null or empty. The report button appears only when that ID differs from
 * the logged-in user's.
 */
using UnityEngine;
using System;
using AppProtos;
using pellaNo.Objects;

public class PlayerReporting : MonoBehaviour
{
    public GameObject reportButton;
    private string zenmetorIDToReport;
    private string rapIDToReport;
	private string userName;
	private string rapName;
    public void SetReportData(string zenmetorID, string userName = "", string rapID = "", string rapName = "")
    {
        zenmetorIDToReport = zenmetorID;
        rapIDToReport = rapID;
		this.userName = userName;
		this.rapName = rapName;
        bool shouldReport = (zenmetorID != NetworkUserProxy.Instance.ZenmetorId);
        Safe.SetActive(reportButton, shouldReport);
    }
    public void ClickedReportPlayer()
    {
        var socialUtil = StarGameManager.Instance.GetComponent<StarSocialUtil>();
        if (socialUtil == null || string.IsNullOrEmpty(zenmetorIDToReport))
            return;

        socialUtil.ReportPlayer(zenmetorIDToReport, userName, String.Empty, String.Empty, ReportRequest.ReportType.PROFILE, gameObject.transform, null);
        StarAnalyticsEvents.PlayerReportEvent();
    }

    public void ClickedReportRap()
    {
        var socialUtil = StarGameManager.Instance.GetComponent<StarSocialUtil>();
        if (socialUtil == null || string.IsNullOrEmpty(zenmetorIDToReport))
            return;

        // The callback runs once the report request finishes. On success the rap is blocked for
        // this player and the feed, if one exists, is flagged to refresh. The analytics event
        // below fires right away, whatever the outcome.
        socialUtil.ReportPlayer(zenmetorIDToReport, userName, rapIDToReport, rapName, ReportRequest.ReportType.PERFORMANCE, gameObject.transform, (success) => {
            if(success) {
                StarPlayerInfo.Instance.BlockRap(rapIDToReport);
                if (BeatbookFeed.Exists) {
                    BeatbookFeed.Instance.SetDoRefresh();
                }
            }
        });
        StarAnalyticsEvents.RapReportEvent();
    }
}
