/*
 * Wraps the Facebook and Play Games plugins behind one lazily created instance and keeps
 * achievement progress in step with game counters. Init binds the Facebook login and user-info
 * results, which go to the StarFacebookManager response callback. It also binds the Play Games
 * connection events, which drive the options-menu button and an achievement replay. Game events
 * registered in AddEventHandlers, together with the like, create and share calls, update counters
 * persisted in gtVariableTable. They then push tiered progress through UpdateIncrementalProgress
 * or direct unlocks. Each tier set is a pair of parallel arrays of achievement IDs and thresholds,
 * read by the same index.
 */
using System.Collections.Generic;
using UnityEngine;

public class ASocialManager
{
    private static ASocialManager mInstance;
    
    private IList<Zenmetor.Plugins.ASocial.FacebookUser> fbFriendsList;
    
    public bool isPGSLoggedInFromButton;
    
    public TelrotecOptionsMenu mOptionsMenu;
    
    /// <summary>
    /// Paired by index with achieveLevelValues: ID i unlocks once the level reaches value i. Both
    /// arrays must keep the same length and order, and the other ID/value pairs below follow the
    /// same rule.
    /// </summary>
    private readonly string[] achieveLevelIds = new string[] {
            "TELROTEC_ACHIEVE_REACH_LEVEL_5", 
            "TELROTEC_ACHIEVE_REACH_LEVEL_10", 
            "TELROTEC_ACHIEVE_LEVEL_20"};
    
    private readonly int[] achieveLevelValues = new int[] {
            5, 
            10, 
            20};
    
    /// <summary>
    /// Variable-table key holding the like count as an int value.
    /// </summary>
    private readonly string achieveLikeRapsString = "achieve_like_raps";
    
    private readonly string[] achieveLikeRapsIds = new string[] {
            "TELROTEC_ACHIEVE_LIKE_5_RAPS", 
            "TELROTEC_ACHIEVE_LIKE_20_RAPS", 
            "TELROTEC_ACHIEVE_LIKE_100_RAPS"};
    
    private readonly int[] achieveLikeRapsValues = new int[] {
            5, 
            20, 
            100};
    
    /// <summary>
    /// Key whose presence alone marks that a rap was created. UpdateAllAchievements checks only
    /// that the key exists, not its value.
    /// </summary>
    private readonly string achieveCreateARapString = "achieve_create_a_rap";
    
    private readonly string achieveCreateARapId = "TELROTEC_ACHIEVE_CREATE_A_RAP";
    
    private readonly string achieveShareARapString = "achieve_share_a_rap";
    
    private readonly string achieveShareARapId = "TELROTEC_ACHIEVE_SHARE_A_RAP";
    
    /// <summary>
    /// Key holding the running cash total as a decimal string. It is parsed with long.Parse, so
    /// totals beyond the int range still fit.
    /// </summary>
    private readonly string achieveSpendCashString = "achieve_spend_cash";
    
    private readonly string[] achieveSpendCashIds = new string[] {
            "TELROTEC_ACHIEVE_SPEND_10K_CASH", 
            "TELROTEC_ACHIEVE_SPEND_100K_CASH", 
            "TELROTEC_ACHIEVE_SPEND_500K_CASH"};
    
    private readonly int[] achieveSpendCashValues = new int[] {
            10000, 
            100000, 
            500000};
    
    /// <summary>
    /// Key holding the highest song-sales total seen so far, also stored as a decimal string.
    /// </summary>
    private readonly string achieveReachSalesString = "achieve_reach_sales";
    
    private readonly string[] achieveReachSalesIds = new string[] {
            "TELROTEC_ACHIEVE_REACH_1K_SALES", 
            "TELROTEC_ACHIEVE_REACH_100K_SALES", 
            "TELROTEC_ACHIEVE_REACH_1M_SALES"};
    
    private readonly int[] achieveReachSalesValues = new int[] {
            1000, 
            100000, 
            1000000};
    
    /// <summary>
    /// Debug builds prepend this many fake friends, read by index from kFakeFbFriends, so it must
    /// not exceed that array's length. With 0, none are added.
    /// </summary>
    private static int numFakeFriends = 0;
    
    private static readonly string[] kFakeFbFriends = new string[0];
    
    public static ASocialManager Instance
    {
        get
        {
            if ((ASocialManager.Exists == false))
            {
                ASocialManager.Init();
            }
            return ASocialManager.mInstance;
        }
    }
    
    public static bool Exists
    {
        get
        {
            return (ASocialManager.mInstance != null);
        }
    }
    
    public static void Init()
    {
        if ((ASocialManager.mInstance == null))
        {
            // Stored before the handlers are bound, because each handler is bound to this
            // instance.
            ASocialManager.mInstance = new ASocialManager();
            Zenmetor.Plugins.ASocial.Facebook.Init();
            Zenmetor.Plugins.ASocial.Facebook.FacebookLoginHandler += new System.EventHandler<Zenmetor.Plugins.ASocial.FacebookEventArgs>(ASocialManager.mInstance.FacebookLoginHandler);
            Zenmetor.Plugins.ASocial.Facebook.FacebookUserInfoRetrievalSuccessHandler += new System.EventHandler<System.EventArgs>(ASocialManager.mInstance.FacebookInfoRetrievalSuccessHandler);
            Zenmetor.Plugins.ASocial.Facebook.FacebookUserInfoRetrievalFailedHandler += new System.EventHandler<System.EventArgs>(ASocialManager.mInstance.FacebookInfoRetrievalFailedHandler);
            Zenmetor.Plugins.ASocial.PlayGameServices.Init(
                    false, 
                    true, 
                    1);
            Zenmetor.Plugins.ASocial.PlayGameServices.onConnectedToPGSHandler += new System.EventHandler<System.EventArgs>(ASocialManager.mInstance.OnPGSSignInSuccess);
            Zenmetor.Plugins.ASocial.PlayGameServices.onConnectionToPGSFailed += new System.EventHandler<System.EventArgs>(ASocialManager.mInstance.OnPGSSignInFailed);
            Zenmetor.Plugins.ASocial.PlayGameServices.onDisconnectedFromPGSHandler += new System.EventHandler<System.EventArgs>(ASocialManager.mInstance.OnDisconnectedFromPGS);
        }
    }
    
    public bool IsFacebookLoggedIn()
    {
        return Zenmetor.Plugins.ASocial.Facebook.IsLoggedIn();
    }
    
    /// <summary>
    /// When logged out this returns an empty string, whereas GetPGSPlayerId returns null when not
    /// signed in.
    /// </summary>
    public string getFacebookId()
    {
        return (IsFacebookLoggedIn() == false) ? string.Empty : Zenmetor.Plugins.ASocial.Facebook.GetID();
    }
    
    public string getFacebookAccessToken()
    {
        return (IsFacebookLoggedIn() == false) ? string.Empty : Zenmetor.Plugins.ASocial.Facebook.GetAccessToken();
    }
    
    public string GetUserBusinessToken()
    {
        return (IsFacebookLoggedIn() == false) ? string.Empty : Zenmetor.Plugins.ASocial.Facebook.GetUserBusinessToken();
    }
    
    public void FacebookLogin()
    {
        Zenmetor.Plugins.ASocial.Facebook.Login();
    }
    
    public void FacebookLogout()
    {
        Zenmetor.Plugins.ASocial.Facebook.Logout();
    }
    
    public void GetFriendsWithApp(pellaNo.Social.gtFacebook.FriendResponse m_friendCallback)
    {
        // The friend list is fetched synchronously and handed straight to OnFindFriendComplete. If
        // the list is null, the callback is never called.
        this.fbFriendsList = Zenmetor.Plugins.ASocial.Facebook.GetFriendsWithApp();
        this.OnFindFriendComplete(m_friendCallback);
    }
    
    public void PostPhotoToFacebook(string photoLocalPath)
    {
        Zenmetor.Plugins.ASocial.Facebook.PostPhoto(photoLocalPath);
    }
    
    public void PostPhotoToFacebook(string path, string linkURL, string caption = "", bool showDialog = true)
    {
        Zenmetor.Plugins.ASocial.Facebook.PostPhoto(path, linkURL, caption, showDialog);
    }
    
    public void Post(Dictionary<Zenmetor.Plugins.ASocial.Facebook.FeedType, string> dict, bool showDialog = true)
    {
        Zenmetor.Plugins.ASocial.Facebook.Post(dict, showDialog);
    }
    
    public void FacebookLoginHandler(System.Object sender, Zenmetor.Plugins.ASocial.FacebookEventArgs e)
    {
        // Failure and cancellation are reported at once. Success is reported later by
        // FacebookInfoRetrievalSuccessHandler after the user info arrives, and pending does
        // nothing.
        switch (e.GetStatus())
        {
            case Zenmetor.Plugins.ASocial.FacebookEventArgs.FaceBookLoginStatus.LoginSuccess:
                break;
            case Zenmetor.Plugins.ASocial.FacebookEventArgs.FaceBookLoginStatus.LoginFailed:
                StarGameManager.Instance.GetComponent<StarFacebookManager>().fbResponseCb(pellaNo.Social.gtFacebook.EFBResponseType.LoginFailure, null, null, null);
                break;
            case Zenmetor.Plugins.ASocial.FacebookEventArgs.FaceBookLoginStatus.LoginCancelled:
                StarGameManager.Instance.GetComponent<StarFacebookManager>().fbResponseCb(pellaNo.Social.gtFacebook.EFBResponseType.LoginCancel, null, null, null);
                break;
            case Zenmetor.Plugins.ASocial.FacebookEventArgs.FaceBookLoginStatus.LoginPending:
                break;
        }
    }
    
    private void FacebookInfoRetrievalSuccessHandler(System.Object sender, System.EventArgs e)
    {
        // User data is refreshed first. The success response is then sent only outside the
        // loadscene scene and only once NetworkUserProxy exists, so a login that finishes during
        // loading reaches no callback.
        if (ACSManager.Exists)
        {
            ACSManager.Instance.SetUserData();
        }
        if ((NetworkUserProxy.Instance != null))
        {
            if ((UnityEngine.SceneManagement.SceneManager.GetActiveScene().name.Equals("loadscene") == false))
            {
                StarGameManager.Instance.GetComponent<StarFacebookManager>().fbResponseCb(pellaNo.Social.gtFacebook.EFBResponseType.LoginSuccess, null, null, null);
            }
        }
    }
    
    private void FacebookInfoRetrievalFailedHandler(System.Object sender, System.EventArgs e)
    {
        StarGameManager.Instance.GetComponent<StarFacebookManager>().fbResponseCb(pellaNo.Social.gtFacebook.EFBResponseType.LoginFailure, null, null, null);
    }
    
    private void OnFindFriendComplete(pellaNo.Social.gtFacebook.FriendResponse m_friendCallback)
    {
        if ((this.fbFriendsList == null))
        {
            return;
        }
        List<pellaNo.Social.gtFacebook.SFacebookUser> list_fakeAndReal = new List<pellaNo.Social.gtFacebook.SFacebookUser>();
        List<AppProtos.SocialId> socialIDs = new List<AppProtos.SocialId>();
        // Fake friends come first and only in debug builds. If the callback is null while fakes
        // are due, the method returns before any ID lookup.
        if (Debug.isDebugBuild)
        {
            int i = 0;
            for (
            ; (i < ASocialManager.numFakeFriends); 
            i = (i + 1))
            {
                if ((m_friendCallback != null))
                {
                    pellaNo.Social.gtFacebook.SFacebookUser newFriend = new pellaNo.Social.gtFacebook.SFacebookUser(("Fake FB " + i), ASocialManager.kFakeFbFriends[i]);
                    list_fakeAndReal.Add(newFriend);
                }
                else
                {
                    return;
                }
            }
        }
        // Each real friend becomes both a Facebook social ID for the ID lookup and a display
        // entry, keeping the order the plugin returned.
        int j = 0;
        for (
        ; (j < this.fbFriendsList.Count); 
        j = (j + 1))
        {
            string friendID = this.fbFriendsList[j].id;
            string friendName = this.fbFriendsList[j].name;
            AppProtos.SocialId socialID = new AppProtos.SocialId();
            socialID.id = friendID;
            socialID.type = AppProtos.SocialId.SocialIdTypeEnum.FACEBOOK;
            socialIDs.Add(socialID);
            pellaNo.Social.gtFacebook.SFacebookUser newFriend = new pellaNo.Social.gtFacebook.SFacebookUser(friendName, friendID);
            list_fakeAndReal.Add(newFriend);
        }
        StarFindIDProcess.FindFacebookFriendsZenmetorIDs(socialIDs, null, null);
        // The callback receives fakes followed by real friends. The ID lookup is started just
        // before it, with no completion callbacks.
        m_friendCallback(list_fakeAndReal);
    }
    
    public bool IsSignedInGPGS()
    {
        return Zenmetor.Plugins.ASocial.PlayGameServices.IsSignedIn;
    }
    
    /// <summary>
    /// Logs the sign-in through the analytics integration before asking the plugin, so
    /// InitPluginsInStart must already have run.
    /// </summary>
    public void SignInPGS()
    {
        APluginManager.mASocialZenmetorAnalyticsIntegration.LogSignIn();
        Zenmetor.Plugins.ASocial.PlayGameServices.SignIn();
    }
    
    public void SignOutPGS()
    {
        APluginManager.mASocialZenmetorAnalyticsIntegration.LogSignOut();
        Zenmetor.Plugins.ASocial.PlayGameServices.SignOut();
    }
    
    public string GetPGSPlayerId()
    {
        return IsSignedInGPGS() ? Zenmetor.Plugins.ASocial.PlayGameServices.GetPlayerID() : null;
    }
    
    public void OnPGSSignInSuccess(System.Object sender, System.EventArgs e)
    {
        // Acts only when isPGSLoggedInFromButton is set, and clears it, so the data refresh,
        // achievement replay, button change and achievements screen happen once per such sign-in.
        if (this.isPGSLoggedInFromButton)
        {
            this.isPGSLoggedInFromButton = false;
            if (ACSManager.Exists)
            {
                ACSManager.Instance.SetUserData();
            }
            this.UpdateAllAchievements();
            this.TogglePGSButtonImage(true);
            this.ShowDialogGPGS();
        }
    }
    
    public void OnPGSSignInFailed(System.Object sender, System.EventArgs e)
    {
    }
    
    /// <summary>
    /// Any disconnect switches the options button to its signed-out image.
    /// </summary>
    public void OnDisconnectedFromPGS(System.Object sender, System.EventArgs e)
    {
        this.TogglePGSButtonImage(false);
    }
    
    public void ShowDialogGPGS()
    {
        // Showing the Play Games dialog means opening the achievements screen.
        this.OnAchievementsClicked(null);
    }
    
    public void OnLeaderBoardsClicked(object unused)
    {
    }
    
    public void OnAchievementsClicked(object unused)
    {
        ASocialManager.Instance.ShowAchievements();
    }
    
    private void TogglePGSButtonImage(bool isLoggedIn)
    {
        // With no menu attached there is nothing to toggle. Exceptions thrown by the menu are
        // swallowed, so the sign-in or disconnect handler still completes.
        if ((this.mOptionsMenu == null))
        {
            return;
        }
        try
        {
            this.mOptionsMenu.ToggleGPGSButton(isLoggedIn);
        }
        catch (System.Exception)
        {
        }
    }
    
    private void ShowAchievements()
    {
        Zenmetor.Plugins.ASocial.PlayGameServices.ShowAchievements();
    }
    
    private void UpdateProgress(string achievementId, float progress)
    {
        Zenmetor.Plugins.ASocial.PlayGameServices.UpdateProgress(achievementId, progress);
    }
    
    private void UnlockAchievement(string achievementId)
    {
        Zenmetor.Plugins.ASocial.PlayGameServices.UnlockAchievement(achievementId);
    }
    
    private float GetAchievementProgress(string achievementId)
    {
        return Zenmetor.Plugins.ASocial.PlayGameServices.GetAchievementProgress(achievementId);
    }
    
    /// <summary>
    /// Each tier's progress is the value over its threshold as a percentage, capped at 100. Example
    /// with the like tiers 5, 20 and 100 and a value of 12: progress becomes 100, 60 and 12.
    /// </summary>
    private void UpdateIncrementalProgress(string[] achievementsId, int[] achievementsValues, long value)
    {
        for (int i = 0; (i < achievementsId.Length); i++)
        {
            // Tiers whose progress is exactly 100 are skipped, so completed tiers are not
            // rewritten.
            if ((this.GetAchievementProgress(achievementsId[i]) == 100F))
            {
                continue;
            }
            if ((value >= achievementsValues[i]))
            {
                this.UpdateProgress(achievementsId[i], 100F);
            }
            else
            {
                this.UpdateProgress(achievementsId[i], ((((float)(value)) 
                                / ((float)(achievementsValues[i]))) 
                            * 100F));
            }
        }
    }
    
    public void AddEventHandlers()
    {
        // Hooks level-ups, cash spending and song sales to the achievement handlers.
        // APluginManager.UpdatePluginsInfo calls this method.
        pellaNo.Manager.gtGameManager.instance.EventHandler.AddCallback(
            pellaNo.ECurrencyUpdate_Type.Level, 
            new pellaNo.gtEventHandler.CallbackFunction(this.OnLevel), 
            null, 
            true);
        pellaNo.Manager.gtGameManager.instance.EventHandler.AddCallback(
            pellaNo.CashSpendEvent.OnCashSpend, 
            new pellaNo.gtEventHandler.CallbackFunction(this.OnCashSpend), 
            null, 
            true);
        pellaNo.Manager.gtGameManager.instance.EventHandler.AddCallback(
            pellaNo.ESong_Loop.SalesGained, 
            new pellaNo.gtEventHandler.CallbackFunction(this.OnSongSalesGained), 
            null, 
            true);
    }
    
    /// <summary>
    /// Replays every stored counter after a button sign-in, pushing progress earned while signed
    /// out. A level of 0 or less unlocks nothing.
    /// </summary>
    private void UpdateAllAchievements()
    {
        if (((StarPlayerInfo.Instance != null) 
                    && (StarPlayerInfo.Instance.m_CurLevel > 0)))
        {
            this.UnlockLevelAchievement(StarPlayerInfo.Instance.m_CurLevel);
        }
        if (pellaNo.gtVariableTable.ValueExists(this.achieveLikeRapsString))
        {
            this.UpdateIncrementalProgress(this.achieveLikeRapsIds, this.achieveLikeRapsValues, pellaNo.gtVariableTable.GetValue(this.achieveLikeRapsString));
        }
        if (pellaNo.gtVariableTable.ValueExists(this.achieveCreateARapString))
        {
            // OnCreateARap rewrites its flag as 1 and unlocks again. The share case below works
            // the same way.
            this.OnCreateARap();
        }
        if (pellaNo.gtVariableTable.ValueExists(this.achieveShareARapString))
        {
            this.OnShareARap();
        }
        if (pellaNo.gtVariableTable.StringExists(this.achieveSpendCashString))
        {
            // long.Parse throws FormatException if the stored string is not a whole number.
            this.UpdateIncrementalProgress(this.achieveSpendCashIds, this.achieveSpendCashValues, long.Parse(pellaNo.gtVariableTable.GetString(this.achieveSpendCashString)));
        }
        if (pellaNo.gtVariableTable.StringExists(this.achieveReachSalesString))
        {
            this.UpdateIncrementalProgress(this.achieveReachSalesIds, this.achieveReachSalesValues, long.Parse(pellaNo.gtVariableTable.GetString(this.achieveReachSalesString)));
        }
    }
    
    private void OnLevel(pellaNo.gtEvent pEvent)
    {
        // UserData must box an int; any other boxed type throws InvalidCastException on this
        // unboxing.
        this.UnlockLevelAchievement(((int)(pEvent.UserData)));
    }
    
    private void UnlockLevelAchievement(int curLevel)
    {
        // Unlocks every tier at or below the level, so level 12 unlocks the 5 and 10 tiers but not
        // 20. Lower tiers are unlocked again on each call.
        int i = 0;
        for (
        ; (i < this.achieveLevelIds.Length); 
        i = (i + 1))
        {
            if ((curLevel >= this.achieveLevelValues[i]))
            {
                this.UnlockAchievement(this.achieveLevelIds[i]);
            }
        }
    }
    
    public void OnLikeRapClicked()
    {
        int achieve_like_countinue;
        // The counter starts at 1 when missing and otherwise grows by one. The new count drives
        // the like tiers.
        if ((pellaNo.gtVariableTable.ValueExists(this.achieveLikeRapsString) == false))
        {
            achieve_like_countinue = 1;
        }
        else
        {
            achieve_like_countinue = (pellaNo.gtVariableTable.GetValue(this.achieveLikeRapsString) + 1);
        }
        pellaNo.gtVariableTable.SetValue(this.achieveLikeRapsString, achieve_like_countinue);
        this.UpdateIncrementalProgress(this.achieveLikeRapsIds, this.achieveLikeRapsValues, achieve_like_countinue);
    }
    
    public void OnCreateARap()
    {
        pellaNo.gtVariableTable.SetValue(this.achieveCreateARapString, 1);
        this.UnlockAchievement(this.achieveCreateARapId);
    }
    
    public void OnShareARap()
    {
        pellaNo.gtVariableTable.SetValue(this.achieveShareARapString, 1);
        this.UnlockAchievement(this.achieveShareARapId);
    }
    
    private void OnCashSpend(pellaNo.gtEvent pEvent)
    {
        // Adds the spent amount to the stored total. A stored "9500" plus 700 gives 10200, which
        // sets the 10K tier to 100 and the others to 10.2 and 2.04.
        int inputAmount = ((int)(pEvent.UserData));
        long totalCashSpend = 0;
        if ((pellaNo.gtVariableTable.StringExists(this.achieveSpendCashString) == false))
        {
            totalCashSpend = inputAmount;
        }
        else
        {
            totalCashSpend = (long.Parse(pellaNo.gtVariableTable.GetString(this.achieveSpendCashString)) 
                        + inputAmount);
        }
        pellaNo.gtVariableTable.SetString(this.achieveSpendCashString, totalCashSpend.ToString());
        this.UpdateIncrementalProgress(this.achieveSpendCashIds, this.achieveSpendCashValues, totalCashSpend);
    }
    
    private void OnSongSalesGained(pellaNo.gtEvent pEvent)
    {
        // UserData is taken as a total, not an increment, and must box a long.
        long totalSongSales = ((long)(pEvent.UserData));
        if ((pellaNo.gtVariableTable.StringExists(this.achieveReachSalesString) == false))
        {
            pellaNo.gtVariableTable.SetString(this.achieveReachSalesString, totalSongSales.ToString());
        }
        else
        {
            long storedTotalSongSales = long.Parse(pellaNo.gtVariableTable.GetString(this.achieveReachSalesString));
            // The stored value only rises, but the progress update below uses this event's total.
            // A stored 5000 with an event of 3000 keeps 5000 stored and reports 3000.
            if ((totalSongSales > storedTotalSongSales))
            {
                pellaNo.gtVariableTable.SetString(this.achieveReachSalesString, totalSongSales.ToString());
            }
        }
        this.UpdateIncrementalProgress(this.achieveReachSalesIds, this.achieveReachSalesValues, totalSongSales);
    }
}
