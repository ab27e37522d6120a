// Stands in for the social sign-in plug-in (namespace Zenmetor.Plugins.ASocial): Facebook and
// Google Play Games. Sign-in is not rebuilt: neither is ever signed in, a sign-in attempt is
// answered with a failure, and nothing is posted.

using System;
using System.Collections.Generic;
using UnityEngine;

namespace Zenmetor.Plugins.ASocial
{
    public class FacebookUser
    {
        public string id;
        public string name;
    }

    public class FacebookEventArgs : EventArgs
    {
        public enum FaceBookLoginStatus
        {
            LoginSuccess,
            LoginFailed,
            LoginCancelled,
            LoginPending
        }

        private readonly FaceBookLoginStatus status;

        public FacebookEventArgs(FaceBookLoginStatus status)
        {
            this.status = status;
        }

        public FaceBookLoginStatus GetStatus()
        {
            return status;
        }
    }

    public static class Facebook
    {
        public enum FeedType
        {
            Message,
            Caption,
            Link,
            PictureLink,
            Name
        }

        public static event EventHandler<FacebookEventArgs> FacebookLoginHandler;

        /// <summary>
        /// Never raised: no user is ever signed in, so there is no user info to fetch.
        /// </summary>
        public static event EventHandler<EventArgs> FacebookUserInfoRetrievalSuccessHandler;

        public static event EventHandler<EventArgs> FacebookUserInfoRetrievalFailedHandler;

        public static void Init()
        {
        }

        public static bool IsLoggedIn()
        {
            return false;
        }

        public static string GetID()
        {
            return string.Empty;
        }

        public static string GetAccessToken()
        {
            return string.Empty;
        }

        public static string GetUserBusinessToken()
        {
            return string.Empty;
        }

        public static void Login()
        {
            if (FacebookLoginHandler != null)
            {
                FacebookLoginHandler(null, new FacebookEventArgs(FacebookEventArgs.FaceBookLoginStatus.LoginFailed));
            }
        }

        public static void Logout()
        {
        }

        /// <summary>
        /// Nobody is signed in, so nobody has friends.
        /// </summary>
        public static IList<FacebookUser> GetFriendsWithApp()
        {
            return new List<FacebookUser>();
        }

        public static void PostPhoto(string path)
        {
            Debug.Log("Facebook: not signed in, photo not posted: " + path);
        }

        public static void PostPhoto(string path, string linkURL, string caption, bool showDialog)
        {
            PostPhoto(path);
        }

        public static void Post(Dictionary<FeedType, string> feed, bool showDialog)
        {
            Debug.Log("Facebook: not signed in, nothing posted");
        }
    }

    public static class PlayGameServices
    {
        /// <summary>
        /// Never raised: sign-in always fails.
        /// </summary>
        public static event EventHandler<EventArgs> onConnectedToPGSHandler;

        public static event EventHandler<EventArgs> onConnectionToPGSFailed;

        /// <summary>
        /// Never raised: nobody is signed in to be signed out.
        /// </summary>
        public static event EventHandler<EventArgs> onDisconnectedFromPGSHandler;

        public static bool IsSignedIn
        {
            get { return false; }
        }

        public static void Init(bool enableSavedGames, bool autoSignIn, int logLevel)
        {
        }

        public static void SignIn()
        {
            if (onConnectionToPGSFailed != null)
            {
                onConnectionToPGSFailed(null, EventArgs.Empty);
            }
        }

        public static void SignOut()
        {
        }

        public static string GetPlayerID()
        {
            return null;
        }

        public static void ShowAchievements()
        {
        }

        public static void UpdateProgress(string achievementId, float progress)
        {
        }

        public static void UnlockAchievement(string achievementId)
        {
        }

        /// <summary>
        /// Nobody is signed in, so no achievement has progress.
        /// </summary>
        public static float GetAchievementProgress(string achievementId)
        {
            return 0F;
        }
    }
}
