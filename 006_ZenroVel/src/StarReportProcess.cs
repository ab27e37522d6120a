/*
 * Reports a user, or one of their raps, to the server and confirms it on screen. ReportID stores
 * the caller's transform in a static field. The success handler reads that field to show a
 * localized two-second notice there. Both handlers clear InProgress and the stored transform.
 */
using AppProtos;
using UnityEngine;

using pellaNo;
using pellaNo.Objects;

public class StarReportProcess
{
	public static bool InProgress = false;
    public static Transform noticeTransform;

    static public void ReportID(string zenmetorID, string realRapID = "", ReportRequest.ReportType reportType = ReportRequest.ReportType.SONG, Transform transform = null)
    {
        InProgress = true;
        // A second report sent before the first returns replaces this value, so the first success
        // shows its notice at the newer transform and the second gets null.
        noticeTransform = transform;
        RestReport restReportRequest = new RestReport(
            zenmetorID,
            realRapID,
            reportType,
            new RestReport.Success(SuccessReportZenmetorID),
            new RestReport.Failure(FailureReportZenmetorID)
            );
        StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(restReportRequest));
    }
    
    static public void SuccessReportZenmetorID(RestReport restFindID)
    {
        InProgress = false;
        DialogQuickNoticeView.ShowQuickNotice(gtVariableTable.GetStringWithFailedLoc("report_sent"), 2.0f, noticeTransform);
        noticeTransform = null;
    }

    static public void FailureReportZenmetorID(Error error)
    {
        InProgress = false;
        noticeTransform = null;
        string errorString = string.Empty;

        if (error != null)
        {
            errorString = error.message.ToString();
        }
    }
}
