/*
 * Shares a rap image on Android. ShareImageToSocial stores its arguments in static fields, then
 * either shows a native three-button alert when Facebook is logged in or goes straight to the
 * local image share. The alert's answer comes back later through OnShare, which reads those
 * fields, so they must stay set until then. A second share call replaces them.
 */
using System.IO;
using UnityEngine;
using pellaNo.Manager;
using Zenmetor.Plugins.ASocial;
using static Zenmetor.Plugins.ASocial.Facebook;
using System.Collections.Generic;
using AppProtos;
using Zenmetor.Plugins;


public class StarSocialShareImage : MonoBehaviour
{
    private static string android_caption;
    private static string android_imagePath;
    private static string android_imageURL;
    private static string android_opengraphBody;
    private static string android_opengraphAction;
    private static string android_author;
    private static string android_rapTitle;
    private static string android_contentLink;
    private static bool android_isRealRap;

    public static void ShareImageToSocial(string localizedCaption, string opengraphBody, string opengraphAction, string author, string rapTitle, string imagePath, string contentLink, bool isRealRap)
    {
        // A missing image file stops the method before any state is stored, so the fields from an
        // earlier share remain.
        if (!File.Exists(imagePath))
        {
            return;
        }

        // An empty link falls back to a fixed default link.
        if (string.IsNullOrEmpty(contentLink))
        {
            contentLink = "https://link.example/playgame?0:0";
        }
        string rap = string.Empty;
        if (isRealRap)
        {
            rap = "realrap";
        }
        else
        {
            rap = "textrap";
        }

        string imageURL = "https://cdn.example/share/Share_" + rap + ".png";

        // The hosted preview URL depends on the rap kind and on whether this is a debug build.
        imageURL = "https://cdn.example/share/Android/GOOGLE/" + (Debug.isDebugBuild ? "Debug" : "Prod") + "/Share_" + rap + ".png";


        android_imageURL = imageURL;
        android_imagePath = imagePath;
        android_caption = localizedCaption;
        android_opengraphBody = opengraphBody;
        android_opengraphAction = opengraphAction;
        android_author = author;
        android_rapTitle = rapTitle;
        android_contentLink = contentLink;
        android_isRealRap = isRealRap;

        if (ASocialManager.Instance.IsFacebookLoggedIn())
        {
            // The alert sends its answer to the ShareCustomAction handler on the GameManager
            // object.
            AJavaTools.UI.ShowAlert("GameManager", "ShareCustomAction", "Share This " + (isRealRap ? "Rap!" : "Lyrics!"), "What would you like to share to?", "Facebook", "Others", "Cancel");
        }
        else
        {
            OnShareToOthers(null);
        }
    }

    public static void OnShare(string info)
    {
        // The answer arrives as a numeric string, and int.Parse throws on anything else. -1 posts
        // to Facebook, -2 opens the local image share and -3 does nothing.
        int result = int.Parse(info);
        if (result == -1)
        {
            OnShareToFacebook(null);
        }
        else if (result == -2)
        {
            OnShareToOthers(null);
        }
        else if (result == -3)
        {
        }
    }

    private static void OnShareToOthers(object unused)
    {
        if (string.IsNullOrEmpty(android_imagePath))
        {
            return;
        }

        AJavaTools.Util.ShareLocalImage(android_imagePath, android_caption, string.Empty);
    }

    private static void OnShareToFacebook(object unused)
    {
        // Real raps are posted as a feed entry built from the stored text, author, link and hosted
        // image URL. Text raps upload the local image file as a photo instead.
        if (android_isRealRap)
        {
            Dictionary<FeedType, string> data = new Dictionary<FeedType, string>();
            data[FeedType.Message] = android_opengraphBody;
            data[FeedType.Caption] = "Telrotec Zalrafen: The Empire";
            data[FeedType.Link] = android_author;
            data[FeedType.PictureLink] = android_imageURL;
            data[FeedType.Name] = android_contentLink;
            ASocialManager.Instance.Post(data, true);
        }
        else
        {
            ASocialManager.Instance.PostPhotoToFacebook(android_imagePath);
        }
    }
}
