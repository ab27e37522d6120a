using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using pellaNo;
using System;

/// <summary>
/// Base for inbox entries. Subclasses supply the button text and the icon; acking removes the entry
/// from the user's inbox.
/// </summary>
public abstract class InboxMessage
{
    protected System.Action AckResponseSuccessCallback;
    protected Dictionary<string, object> extraParams;

    public string msgID = string.Empty;
    public string titleLocTag = string.Empty;
    public string senderID = string.Empty;
    public long DateCreated { get; private set; }
    protected List<string> messageBodyParams = new List<string>();
    protected string messageBodyLocTag = string.Empty;

    public InboxMessage(string messageID, string messageBodyLocTag, List<string> messageBodyParams, string titleLocTag, long dateCreated)
    {
        msgID = messageID;
        this.messageBodyLocTag = messageBodyLocTag;
        this.titleLocTag = titleLocTag;
        DateCreated = dateCreated;
        this.messageBodyParams = messageBodyParams;
    }

    public void AddExtraParam(string key, object value)
    {
        // An empty key or a null value is ignored, so a stored value is never null. The dictionary
        // is created only on the first accepted value.
        if (string.IsNullOrEmpty(key) || value == null)
            return;

        if (extraParams == null)
            extraParams = new Dictionary<string, object>();

		// A repeated key overwrites the earlier value.
		extraParams[key] = value;
    }

    public object GetExtraParam(string key)
    {
        if (string.IsNullOrEmpty(key) || extraParams == null)
            return null;

        object value;
        // A missing key leaves value null, the same result as a null key or no params at all.
        extraParams.TryGetValue(key, out value);
        return value;
    }

	public virtual void AckMessage(AppProtos.AckEntry.AckType ackType, Action ackResponseSuccessCallback)
    {
        // Callbacks accumulate, so acking twice registers the callback twice and both run on
        // success.
        AckResponseSuccessCallback += ackResponseSuccessCallback;
    }
        

    protected virtual void AckSuccess(RestAck restAck)
    {
        // The entry is removed before the callback runs, so the callback already sees the inbox
        // without it.
        NetworkManager.Instance.userInfo.userInbox.Remove(this);
        if (AckResponseSuccessCallback != null)
        {
            AckResponseSuccessCallback();
        }
    }

    protected virtual void AckFailure(AppProtos.Error error)
    {
        string msg = string.Empty;
        if (error != null)
        {
            // With a null error the dialog shows only the "Ack Fail" line.
            msg = error.message.ToString();
        }

        string text = "Ack Fail \n" + msg;

        // With no dialog manager the failure is dropped silently.
        if (StarDialogManager.Instance != null)
        {
            StarDialogManager.Instance.SetupDialog(string.Empty, text, "Okay", 
            (obj) =>
            {
				StarDialogManager.Instance.Hide();
            }, null, null);
        }
    }

    public virtual string LocalizedTitle
    {
        get
        {
            if (!string.IsNullOrEmpty(titleLocTag))
            {
                return gtVariableTable.GetStringWithFailedLoc(titleLocTag);
            }
            return string.Empty;
        }
    }

    public virtual string LocalizedBody
    {
        get
        {
            if (!string.IsNullOrEmpty(messageBodyLocTag))
            {
                string text = gtVariableTable.GetStringWithFailedLoc(messageBodyLocTag);
                if (messageBodyParams != null && messageBodyParams.Count > 0)
                {
                    // Placeholders {0}, {1}… are filled from messageBodyParams in order. A loc
                    // string with more placeholders than params makes string.Format throw
                    // FormatException.
                    text = string.Format(text, messageBodyParams.ToArray());
                }
                return text;
            }
            else
            {
                // A missing body tag yields fixed text instead of throwing.
                return "Error: No Body Loc Tag Provided.";
            }
        }
    }

    public string LocalizedDateCreated()
    {
        //server returns number of ms since unix epoch.
        try
        {
            // DateCreated is milliseconds, so 86,400,000 is exactly one day after the epoch.
            TimeSpan time = TimeSpan.FromMilliseconds(DateCreated);

            // Midnight, January 1st 1970
            DateTime epoch = new DateTime(1970, 1, 1);
            //add the time the message was delivered to get the "time" it was delivered
            DateTime deliveredDate = epoch + time;
            //since we started with epoch time(said to be utc) we need to convert that to the local timezone
            deliveredDate = TimeZone.CurrentTimeZone.ToLocalTime(deliveredDate);

            //get short date "mm/dd" or "dd/mm" and remove the "yyyy" bit.
            string shortDatePattern = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
            // Only a literal "/yyyy" is removed: "M/d/yyyy" becomes "M/d", but "dd.MM.yyyy" keeps
            // its year.
            shortDatePattern = shortDatePattern.Replace("/yyyy", string.Empty);
            string dateStr = deliveredDate.ToString(shortDatePattern);
            //Note: we can't use the localized string manager as to not cause and infinite loop as our String loc manager checks suspicious loc tags using the inbox mesage.

            string cultureInfo = Zenmetor.Localization.Strings.Locale;
            // The time format follows the app locale, while the date pattern above follows
            // CurrentCulture, so the two may come from different cultures.
            System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CreateSpecificCulture(cultureInfo);

            // Contains is case-sensitive: "h" means 12-hour, and a pattern with only "H" counts as
            // 24-hour.
            bool is12HourTimeZone = culture.DateTimeFormat.ShortTimePattern.Contains("h");
            string shortTimeFormat = is12HourTimeZone ? "h:mm tt" : "H:mm";

            dateStr = dateStr + " at " + deliveredDate.ToString(shortTimeFormat, culture);
            return dateStr;
        }
        catch (Exception e)
        {
            // Any failure here, such as an unknown locale name or an out-of-range date, is logged
            // and yields an empty string.
            Debug.LogException(e);
            return string.Empty;
        }
    }

    /// <summary>
    /// With a non-null callback it is called exactly once: with a new instance, or with null if the
    /// bundle is missing, fails to load or lacks the prefab. A null callback skips loading
    /// entirely.
    /// </summary>
    protected IEnumerator InstantiateIcon(string iconPrefabName, System.Action<GameObject> callback)
    {
        if (callback == null)
		{
            yield break;
		}

        string inboxMessageIconBundleName = "inboxmessageicons";
        // need to load from the right bundle
        if (StarAssetBundleManager.Instance.DoesAssetBundleExist(inboxMessageIconBundleName))
        {
            //load the inbox message icon bundle.
            yield return StarGameManager.Instance.StartCoroutine(StarAssetBundleManager.Instance.LoadAssetBundle(inboxMessageIconBundleName, false));

            // check to make sure the inbox bundle with the icon has loaded
            if( StarAssetBundleManager.Instance.IsAssetBundleLoaded( inboxMessageIconBundleName ) )
            {
                // grab this icon from the bundle
                GameObject iconPrefab = StarAssetBundleManager.Instance.LoadAssetFile<GameObject>( inboxMessageIconBundleName, iconPrefabName );
                // The bundle is unloaded with false on both branches, after the instance has
                // already been handed to the caller.
                if( iconPrefab != null )
                {
                    //then instantiate one
                    GameObject iconInstance = MonoBehaviour.Instantiate( iconPrefab );
                    // and give it to the caller
                    callback( iconInstance );

                    // unload the inbox icon bundle
                    StarAssetBundleManager.Instance.unloadAssetBundle( inboxMessageIconBundleName, false );

                    yield break;
                }
                else
                {
                    // unload the inbox icon bundle
                    StarAssetBundleManager.Instance.unloadAssetBundle( inboxMessageIconBundleName, false );
                }
            }
        }
        
        // if we don't have the asset bundle then just go ahead and return a null to the user
        callback( null );
		yield break;
    }

    public virtual bool MoreInfoAvailable()
    {
        return false;
    }

    public abstract string LocalizedButtonText(int index);
    public abstract void InstantiateIcon(Action<GameObject> callback);


    private static StarDialogManager.ButtonClicked asn;
}

public class AlbumFeedMsg
{
    public string albumID { get; set; }
    public string msgID { get; set; }
    public string senderID { get; set; }

    public DeliveryType deliveryType = DeliveryType.Undefined;
    public enum DeliveryType
    {
        Undefined, //0
        ServerMessage, //1
        DeepLinkURL, //2
    }
}
