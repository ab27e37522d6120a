using UnityEngine;
using pellaNo;
using UnityEngine.UI;

public class StarShareRapDialogController : MonoBehaviour, ImageGroupDownloader.IDownloadingTexture
{
    [SerializeField]private Text shareRapTitle;
    [SerializeField]private Text shareRapInfo;
    [SerializeField]private RawImage songRawImage;
    [SerializeField]private Button cancelButton;
    [SerializeField]private Text cancelButtonText;
    [SerializeField]private Button shareButton;
    [SerializeField]private Text shareButtonText;
    [SerializeField]private GameObject shareButtonIcon_Share;
    [SerializeField]private GameObject shareButtonIcon_ShareAndPromote;
    [SerializeField]private GameObject isTelrotecPickGroup;
    [SerializeField]private GameObject isTelrotecPickWinnerGroup;
    
    private RapShareData shareData = null;
    private string realRapTempFilename;
    
    public class RapShareData
    {
        public enum EVersion
        {
            WriteOrModifyLyrics,        // Text Raps only
            LyricsShareToPromote,    // Text and Real Raps
            Share,                              // Real Raps only
        };
        
        public bool isRealRap;
        public string feedId;
        public string zenmetorId;
        public string author;
        public string rapTitle;
        public string rapLyrics;
        public string iconImageURL;
        public string shareInfo;
        public bool wasRecorded;
        public EVersion version;
        public System.Action onCloseCallback;
        public bool isTelrotecPick = false;
        public bool isTelrotecPickWinner = false;
    };

    public void Init (RapShareData shareData)
    {
        if (shareData == null)
        {
            return;
        }

        this.shareData = shareData;
        string shareTitle = null;
        if (shareData.isRealRap)
        {
            switch (shareData.version)
            {
                case RapShareData.EVersion.LyricsShareToPromote:
                    shareTitle = gtVariableTable.GetString("songshare_title_realrap_publish_to_beatbook");
                    break;
                case RapShareData.EVersion.Share:
                    shareTitle = gtVariableTable.GetString("songshare_title_realrap_share_this_song");
                    break;
            }
        }
        else
        {

            switch (shareData.version)
            {
                case RapShareData.EVersion.WriteOrModifyLyrics:
                    shareTitle = gtVariableTable.GetString("songshare_title_textrap_edited_text_lyrics");
                    break;
                case RapShareData.EVersion.LyricsShareToPromote:
                    shareTitle = gtVariableTable.GetString("songshare_title_textrap_publish_to_beatbook");
                    break;
                case RapShareData.EVersion.Share:
                    shareTitle = gtVariableTable.GetString("songshare_title_textrap_share_this_song");
                    break;
            }
        }
        if(!string.IsNullOrEmpty(shareTitle))
        {
            shareTitle = string.Format(shareTitle, shareData.rapTitle);
        }
        Safe.SetText(this.shareRapTitle, shareTitle);
        
        //If we're being provided with shareInfo, we don't have to set it
        string shareInfo = shareData.shareInfo;
        if (string.IsNullOrEmpty(shareInfo))
        {
            if (shareData.isRealRap)
            {
                string variableKey = (shareData.zenmetorId == NetworkUserProxy.Instance.ZenmetorId) ?
                    "songshare_info_realrap_ours" :
                    "songshare_info_realrap_theirs";
                shareInfo = string.Format(gtVariableTable.GetString(variableKey), shareData.rapTitle);
            }
            else
            {
                string variableKey = (shareData.zenmetorId == NetworkUserProxy.Instance.ZenmetorId) ?
                    "songshare_info_textrap_ours" :
                    "songshare_info_textrap_theirs";
                shareInfo = string.Format(gtVariableTable.GetString(variableKey), shareData.rapTitle);
            }
        }
        Safe.SetText(this.shareRapInfo, shareInfo);
        
        switch(shareData.version)
        {
            case RapShareData.EVersion.WriteOrModifyLyrics:
                Safe.SetText(cancelButtonText, gtVariableTable.GetString("songshare_button_continue"));
                Safe.SetText(shareButtonText, gtVariableTable.GetString("songshare_button_share"));
                Safe.SetActive(shareButtonIcon_Share, true);
                Safe.SetActive(shareButtonIcon_ShareAndPromote, false);
                break;
            case RapShareData.EVersion.LyricsShareToPromote:
                Safe.SetText(cancelButtonText, gtVariableTable.GetString("songshare_button_continue"));
                Safe.SetText(shareButtonText, gtVariableTable.GetString("songshare_button_shareandpromote"));
                Safe.SetActive(shareButtonIcon_Share, false);
                Safe.SetActive(shareButtonIcon_ShareAndPromote, true);
                break;
            default:
                Safe.SetText(cancelButtonText, gtVariableTable.GetString("songshare_button_cancel"));
                Safe.SetText(shareButtonText, gtVariableTable.GetString("songshare_button_share"));
                Safe.SetActive(shareButtonIcon_Share, true);
                Safe.SetActive(shareButtonIcon_ShareAndPromote, false);
                break;
        }

        if (shareData.isRealRap == false)
        {
            var songImageAsset = Resources.Load(shareData.version == RapShareData.EVersion.WriteOrModifyLyrics
                                                ? "Prefabs/Lyric Sharing/ShareLyrics_Standard"
                                                : "Prefabs/Lyric Sharing/ShareLyrics_Recorded") as GameObject;
            if (songImageAsset != null)
            {
                var songImage = Instantiate(songImageAsset);
                songImage.transform.SetParent(null);
                
                var songImageController = songImage.GetComponent<RapLyricsToSavedImageController>();
                if (songImageController != null)
                {
                    songImageController.SaveToTexture(shareData.rapTitle, shareData.rapLyrics);
                    
                    var texture = songImageController.grabTexture;
                    if (texture != null && songRawImage != null)
                    {
                        songRawImage.texture = texture;
                        songRawImage.color = Color.white;
                    }
                }

                Destroy(songImage);
            }
        }
        else
        {
            Safe.SetInteractable(this.shareButton, false);
            ImageGroupDownloader.Instance.RequestTexture(shareData.iconImageURL, this);
        }

        BackKeyManager.Instance.AddToStack(this.gameObject, OnCancelClicked);
    }

    public bool IsObjectActive { get { return true; } }

    // ImageGroupDownloader.IDownloadingTexture
    public void OnTextureDownloaded (Texture2D texture, string tempCachedFilename)
    {
        if ((this == null) || (texture == null) || string.IsNullOrEmpty(tempCachedFilename))
        {
            return;
        }
        realRapTempFilename = tempCachedFilename;
        
        Safe.SetInteractable(this.shareButton, true);

        if (this.songRawImage != null)
        {
            this.songRawImage.texture = texture;
            this.songRawImage.color = Color.white;
        }
    }

    // UI Triggers
    public void OnCancelClicked ()
    {
        Close();
        BackKeyManager.Instance.RemoveFromStack(this.gameObject);
    }

    public void OnShareClicked ()
    {
        // Set the filepath to the frame of the file we want to share
        string filePath;

        if (shareData.isRealRap)
        {
            filePath = realRapTempFilename;
            StarAnalyticsEvents.RapsSharedEvent ();
            ASocialManager.Instance.OnShareARap();
        }
        else
        {
            string shareImageFilename = "testpng";
            filePath = StarGameManager.Instance.persistentDataPath + "/" + shareImageFilename + ".png";
            StarAnalyticsEvents.LyricSharedEvent ();
        }
        
        string deeplink = string.Empty;
        string deeplinkKey = string.Empty;
        try
        {
            if (string.IsNullOrEmpty(shareData.feedId) ||
                string.IsNullOrEmpty(shareData.zenmetorId))
            {
                deeplinkKey = string.Empty;
                deeplink = string.Empty;
            }
            else if (!shareData.isRealRap)
            {
                deeplinkKey = "textrap_url";
                deeplink = gtVariableTable.GetString(deeplinkKey);
                deeplink = string.Format(deeplink, shareData.zenmetorId, shareData.feedId);
            }
            else
            {
                deeplinkKey = "realrap_url_";
#if STAR_RELEASE_DEV || STAR_RELEASE_QA
                deeplinkKey += "qa";
#else
                deeplinkKey += "prod";
#endif
                deeplink = gtVariableTable.GetString(deeplinkKey);
                deeplink = string.Format(deeplink, shareData.feedId);
            }
        }
        catch(System.Exception e)
        {
            Debug.LogException(e);
            deeplink = string.Empty;
        }
        
        string shareBlock = string.Empty;
        string shareBlockKey;
        if (string.IsNullOrEmpty(deeplink))
        {
            shareBlockKey = "lyric_share_no_deep_link_ios";
        }
        else
        {
            if (shareData.zenmetorId == NetworkUserProxy.Instance.ZenmetorId)
            {
                shareBlockKey = shareData.isRealRap ? "realrap_share_ios" : "textrap_share_ios";
            }
            else
            {
                shareBlockKey = shareData.isRealRap ? "realrap_share_someone_else_ios" : "textrap_share_someone_else_ios";
            }
        }
        shareBlock = gtVariableTable.GetString(shareBlockKey);
        if (string.IsNullOrEmpty(shareBlock))
        {
            shareBlock = "Check out this new rap! ";
        }
        shareBlock += gtVariableTable.GetString("telrotec_hashtag");
        shareBlock += deeplink;
        
        string shareBlockOpenGraph = string.Empty;
        string shareBlockOpenGraphKey;
        if (string.IsNullOrEmpty(deeplink))
        {
            shareBlockOpenGraphKey = "textrap_share_ios_opengraph";
            shareBlockOpenGraph = gtVariableTable.GetString(shareBlockOpenGraphKey);
            shareBlockOpenGraph = string.Format(shareBlockOpenGraph, "\"" + shareData.rapTitle + "\"");
        }
        else
        {
            if (shareData.zenmetorId == NetworkUserProxy.Instance.ZenmetorId)
            {
                shareBlockOpenGraphKey = shareData.isRealRap ? "realrap_share_ios_opengraph" : "textrap_share_ios_opengraph";
                shareBlockOpenGraph = gtVariableTable.GetString(shareBlockOpenGraphKey);
                shareBlockOpenGraph = string.Format(shareBlockOpenGraph, "\"" + shareData.rapTitle + "\"");
            }
            else
            {
                shareBlockOpenGraphKey = shareData.isRealRap ? "realrap_share_someone_else_ios_opengraph" : "textrap_share_someone_else_ios_opengraph";
                shareBlockOpenGraph = gtVariableTable.GetString(shareBlockOpenGraphKey);
                shareBlockOpenGraph = string.Format(shareBlockOpenGraph, "\"" + shareData.rapTitle + "\"");
            }
        }
        if (string.IsNullOrEmpty(shareBlockOpenGraph))
        {
            shareBlockOpenGraph = "Check this rap out in Telrotec Minaj: The Empire! ";
        }
        
        string shareBlockAction = string.Empty;
        string shareBlockActionKey;
        if (string.IsNullOrEmpty(deeplink) && (shareData.zenmetorId != NetworkUserProxy.Instance.ZenmetorId))
        {
            shareBlockActionKey = "opengraph_share";
            shareBlockAction = gtVariableTable.GetString(shareBlockActionKey);
        }
        else
        {
            if (shareData.zenmetorId == NetworkUserProxy.Instance.ZenmetorId)
            {
                shareBlockActionKey = shareData.isRealRap ? "opengraph_record" : "opengraph_write";
            }
            else
            {
                shareBlockActionKey = "opengraph_share";
            }
            shareBlockAction = gtVariableTable.GetString(shareBlockActionKey);
        }
        if (string.IsNullOrEmpty(shareBlockAction))
        {
            shareBlockAction = "nickiminajempire:share";
        }

        StarSocialShareImage.ShareImageToSocial(
            // Standard sharing
            shareBlock,
                                                
            // Open Graph sharing
            shareBlockOpenGraph,
            shareBlockAction,
            shareData.author,                                 // creator
            shareData.rapTitle,                               // Song Title
            filePath,
            deeplink,
                                                
            // Telling the social controller what form of share this is
            shareData.isRealRap);

        Close();
    }

    void Close ()
    {
        Destroy(this.gameObject);

        if ((this.shareData != null) &&
            (this.shareData.onCloseCallback) != null)
        {
            this.shareData.onCloseCallback();
        }
    }
}
