/*
 * Shows a short text notice that removes itself. ShowQuickNotice raises a QuickNotice event
 * carrying the text, duration and transform, and Init sets the text and countdown on the view.
 */
using pellaNo;
using pellaNo.Manager;
using UnityEngine;
using UnityEngine.UI;

public class DialogQuickNoticeView : MonoBehaviour 
{
    public class QuickNoticeData
    {
        public string notice;
        public float secondsVisible;
        public Transform noticeTransform;
    }

    [SerializeField] private Text noticeText;
    private float delay;

    public static void ShowQuickNotice(string notice, float secondsVisible = 4f, Transform noticeTransform = null)
    {
        var data = new QuickNoticeData()
        {
            notice = notice,
            secondsVisible = secondsVisible,
            noticeTransform = noticeTransform
        };

        gtGameManager.instance.EventHandler.Raise(new pellaNo.gtEvent(EDialogPopups.QuickNotice, data));
    }

    public void Init(string noticeString, float secondsVisible = 4f)
    {
        Safe.SetText(noticeText, noticeString);
        delay = secondsVisible;
    }
    
	void Update () 
    {
        // Counts down by frame time and destroys the object once delay is zero or below. If Init
        // never ran, delay is 0 and the notice is gone on the first Update.
        if (delay > 0f)
        {
            delay -= Time.deltaTime;
        }
        else
        {
            Destroy(gameObject);
        }
	}
}
