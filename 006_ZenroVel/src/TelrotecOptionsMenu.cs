/*
 * Runs the options screen. Start sets the toggle buttons from the current notification, mute and
 * chat-filter state, registers back-key entries, adds a sign-in button loaded from resources and
 * fills in the about text. Each button handler flips a setting in a manager or in the player
 * record, then redraws the matching pair of on/off objects. Update rewrites the login and id
 * labels every frame. A static Instance points to the first menu created and is cleared when that
 * menu is destroyed. The nested Event's CloseMenu is raised on exit.
 */
using UnityEngine;
using UnityEngine.UI;
using pellaNo;
using pellaNo.Manager;
using Zenmetor.Plugins;

public class TelrotecOptionsMenu : MonoBehaviour
{
    /// <summary>
    /// This is the about text used when the server's aboutString is empty. The app version is read
    /// once, while the static field is initialised.
    /// </summary>
    private static readonly string hardcodedLegalText = "Telrotec Zalrafen: The Empire \n\n" + gtApplication.GetAppVersion() + "\nTelrotec Zalrafen: The Empire © 2017 Zenmetor Mobile Inc. All rights reserved.\n\nZENMETOR and the “g-Man” logo are the trademarks or registered trademarks of Zenmetor Mobile Inc. in the United States and/or in other jurisdictions.\n\nElements related to Telrotec Zalrafen, © 2017 Example Talent Holdings, LLC and/or its affiliates. All rights reserved.\n\nTELROTEC ZALRAFEN: THE EMPIRE and TELROTEC ZALRAFEN are trademarks of Sample Brand Group, LLC\n\nCreated with Unity 5.3.5p6. Portions of this program © 2005-2017 Unity Technologies.\n\nSubscriptions:\n– Payment will be charged to Google Play Account at confirmation of purchase\n– Subscription automatically renews unless auto-renew is turned off at least 24-hours before the end of the current period\n– Account will be charged for renewal within 24-hours prior to the end of the current period, and identify the cost of the renewal\n– Subscriptions may be managed by the user and auto-renewal may be turned off by going to the user's Account Settings after purchase\n– Any unused portion of a free trial period, if offered, will be forfeited when the user purchases a subscription to that publication, where applicable"; //just a redudant emergency legal text in case it can't connect to pull it dynamically.

    public Text starIdText;
    public Text buildText;
    public Text aboutText;
    public Text facebookLoginText;

    public GameObject notificationsOn;
    public GameObject notificationsOff;

    public GameObject soundOn;
    public GameObject soundOff;

    public GameObject chatFilterOn;
    public GameObject chatFilterOff;

    public GameObject creditsPopup;

    /// <summary>
    /// Assigned by CreateGPGSButton during Start. Until then, ToggleGPGSButton returns without
    /// doing anything.
    /// </summary>
    private Transform GPGSButton;

    public static TelrotecOptionsMenu Instance
    {
        get;
        private set;
    }
    public static bool Exists
    {
        get { return Instance != null; }
    }

    private void Awake()
    {
        // Only the first menu claims Instance. Later copies still run, but Instance does not point
        // to them.
        if (Instance == null)
        {
            Instance = this;
        }
    }

    private void Start()
    {
        UpdateNotificationsButtonState();
        UpdateMuteButtonState(StarSFXManager.isMuted);
        UpdateChatFilterButtonState();

        // The back key invokes the handlers of btn_close's click, so it acts the same as tapping
        // close.
        BackKeyManager.Instance.AddToStack(this.gameObject, delegate { transform.FindChild("btn_close").GetComponent<Button>().onClick.Invoke(); });

        //add GPGS Button
        CreateGPGSButton();

        ASocialManager.Instance.mOptionsMenu = this;

        CreateBackKeysForSettingButtons();

        if (buildText != null)
        {
            string text = gtApplication.GetBuildInfoString();
            buildText.text = text;

            // The overlay Opened event is raised only when buildText is assigned.
            gtGameManager.instance.EventHandler.RaiseEvent(EOverlayMenu.Opened);
        }

        // A non-empty aboutString from the server config takes precedence over the built-in text.
        if(StarServerEndpoint.GetServerConfigValue("aboutString") != string.Empty)
        {
            Safe.SetText(aboutText, StarServerEndpoint.GetServerConfigValue("aboutString"));
        }
        else
        {
            Safe.SetText(aboutText, hardcodedLegalText);
        }
    }

    private void CreateBackKeysForSettingButtons()
    {
        Transform GridButtons = transform.FindChild("buttons");
        Transform AboutButton = GridButtons.FindChild("btn_About");
        Button AboutButtonClose = AboutButton.GetComponent<Button>();
        Transform AboutDialog = transform.FindChild("About");
        Button AboutCloseButton = AboutDialog.Find("popup/btn_close").GetComponent<Button>();

        // Each tap on About pushes the dialog onto the back stack, with the dialog's close button
        // as the handler. The close button removes that entry again, which keeps the stack and the
        // dialog in step.
        AboutButtonClose.onClick.AddListener(() => BackKeyManager.Instance.AddToStack(AboutDialog.gameObject, () => AboutCloseButton.onClick.Invoke()));
        AboutCloseButton.onClick.AddListener(() => BackKeyManager.Instance.RemoveFromStack(AboutDialog.gameObject));
    }

    private void OnDestroy()
    {
        // Clears Instance only when this object holds it, so destroying a later copy leaves the
        // first menu registered.
        if (Instance == this)
        {
            Instance = null;
        }
    }

    #region Button Events
    public void OnExitOptionsMenuClicked()
    {
        BackKeyManager.Instance.RemoveFromStack(this.gameObject);
        // The back-stack entry is always removed, but both events are raised only when
        // StarGameManager.Instance exists.
        if (StarGameManager.Instance != null)
        {
            StarGameManager.Instance.EventHandler.RaiseEvent(Event.CloseMenu);
            gtGameManager.instance.EventHandler.RaiseEvent(EOverlayMenu.Closed);
        }
    }

    public void OnRestartButtonClicked()
    {
        StarGameManager.Instance.WipeSave(true);
    }

    public void OnPrivacyClicked()
    {
        Application.OpenURL(pellaNo.gtVariableTable.GetString("url_privacy"));
    }
    public void OnLicenseClicked()
    {
        Application.OpenURL(pellaNo.gtVariableTable.GetString("url_license"));
    }
    public void OnForumClicked()
    {
        Application.OpenURL(pellaNo.gtVariableTable.GetString("url_forum"));
    }

    public void OnCreditsClicked()
    {
        Safe.SetActive(creditsPopup, true);
        // Pressing back calls OnCreditsCloseClicked, which hides the popup and takes it off the
        // stack.
        BackKeyManager.Instance.AddToStack(creditsPopup, OnCreditsCloseClicked); 
    }
    public void OnCreditsCloseClicked()
    {
        Safe.SetActive(creditsPopup, false);
        BackKeyManager.Instance.RemoveFromStack(creditsPopup);
    }


    public void OnVideoClicked()
    {
    }

    public void OnSoundClicked()
    {
        // Flips the static mute flag. The local holds the new muted state, which is then sent to
        // the SFX manager, the music manager and the button pair.
        bool wasMuted = !StarSFXManager.isMuted;
        StarSFXManager.isMuted = wasMuted;

        // The SFX and music managers are each optional. A missing one is skipped, but the flag and
        // the buttons still change.
        if (StarSFXManager.Instance != null)
        {
            StarSFXManager.Instance.MuteAll(wasMuted);
        }

        if (StarGameManager.Instance != null)
        {
            StarMusicManager musicManager = StarGameManager.Instance.GetComponent<StarMusicManager>();
            if (musicManager != null)
            {
                musicManager.muted = wasMuted;
            }
        }

        UpdateMuteButtonState(wasMuted);
    }

    public void OnNotificationsClicked()
    {
        #region Zenmetor.PlayHavenInterface
        Zenmetor.PlayHavenInterface.RegisterForPushNotifications();
        #endregion
        #region Zenmetor.PlayHavenInterface

        // UpdateNotificationsButtonState below overwrites this value with the notification
        // manager's state.
        StarPlayerInfo.Instance.m_sendPushNotifications = !StarPlayerInfo.Instance.m_sendPushNotifications;

        // Flips the notification manager's state and reports the new value to the stats manager.
        ANotificationManager.SetEnabled(!ANotificationManager.IsEnabled());
        AStatsManager.Instance.NotificationToggleEvent(ANotificationManager.IsEnabled());
        #endregion
        UpdateNotificationsButtonState();
    }

    private void UpdateNotificationsButtonState()
    {
        bool isNotificationOn = false;
        #region Zenmetor.PlayHavenInterface
        isNotificationOn = ANotificationManager.IsEnabled();
        // Keeps the player's flag in step with the notification manager whenever the buttons are
        // redrawn.
        StarPlayerInfo.Instance.m_sendPushNotifications = ANotificationManager.IsEnabled();
        #endregion

        Safe.SetActive(notificationsOn, isNotificationOn);
        Safe.SetActive(notificationsOff, !isNotificationOn);
    }

    private void UpdateMuteButtonState(bool isMutedNow)
    {
        Safe.SetActive(soundOn, !isMutedNow);
        Safe.SetActive(soundOff, isMutedNow);
    }

    private void UpdateChatFilterButtonState()
    {
        Safe.SetActive(chatFilterOn, StarPlayerInfo.Instance.m_filterChat);
        Safe.SetActive(chatFilterOff, !StarPlayerInfo.Instance.m_filterChat);
    }

    public void OnChatFilterClicked()
    {
        StarPlayerInfo.Instance.m_filterChat = !StarPlayerInfo.Instance.m_filterChat;
        UpdateChatFilterButtonState();
    }
    #endregion

    private void Update()
    {
        // Both labels are rewritten every frame, so sign-in changes made elsewhere appear while
        // the menu stays open.
        if (facebookLoginText != null)
        {
            if (!string.IsNullOrEmpty(NetworkUserProxy.Instance.FacebookLoginId))
            {
                facebookLoginText.text = "Logged in as " + NetworkUserProxy.Instance.FacebookLoginId;
            }
            else
            {
                facebookLoginText.text = string.Empty;
            }
        }

        if (starIdText != null)
        {
            string starId = string.Empty;
            // If there is no proxy, the id label is left blank.
            if (NetworkUserProxy.Instance != null)
            {
                starId = NetworkUserProxy.Instance.ZenmetorId;
            }
            starIdText.text = starId;
        }
    }

    #region Google Game Services Button

    private void CreateGPGSButton()
    {
        Transform GridButtons = transform.FindChild("buttons");
        Transform creditsButton = GridButtons.FindChild("Zenmetor Forum");
        Transform quitGameButton = GridButtons.FindChild("Credits");
        
        //change FaceBookSettingButton
        Transform FacebookButton = transform.Find("rightside/btn_Facebook");
        // Gives the existing login button a fixed position and a size of 360 by 80, the same size
        // the new button gets below.
        FacebookButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(-1121, -134);
        FacebookButton.GetComponent<RectTransform>().sizeDelta = new Vector2(360, 80);



        // SetParent keeps the world transform by default, which can change the local scale. That
        // is why position, size and scale are set again after parenting.
        GameObject GPGSButtonRes = Instantiate(Resources.Load("XPlatform/GPGSButton")) as GameObject;
        GPGSButton = GPGSButtonRes.transform;
        GPGSButton.SetParent(GridButtons);
        GPGSButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(-222, 204);
        GPGSButton.GetComponent<RectTransform>().sizeDelta = new Vector2(360, 80);
        GPGSButton.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);

        // The new button's initial face shows the current sign-in state.
        ToggleGPGSButton(ASocialManager.Instance.IsSignedInGPGS());

        GPGSButton.GetComponent<Button>().onClick.AddListener(new UnityEngine.Events.UnityAction(OnGPGSClicked));
    }

    public void ToggleGPGSButton(bool isSignedIn)
    {
        if (GPGSButton == null)
            return;

        // Expects child objects named BeforeSignIn and SignedIn, and shows only one of them.
        Transform beforeSignIn = GPGSButton.FindChild("BeforeSignIn");
        Transform afterSignIn = GPGSButton.FindChild("SignedIn");

        beforeSignIn.gameObject.SetActive(!isSignedIn);
        afterSignIn.gameObject.SetActive(isSignedIn);
    }
    private void OnApplicationPause(bool isPaused)
    {
        // When the app resumes, sign-in is checked again, since it may have changed while the app
        // was paused.
        if (!isPaused)
        {
            ToggleGPGSButton(ASocialManager.Instance.IsSignedInGPGS());
        }
    }

    public void OnGPGSClicked()
    {
        // Marks the request as coming from this button. It then shows the services dialog if the
        // player is signed in, or starts sign-in if not.
        ASocialManager.Instance.isPGSLoggedInFromButton = true;
        if (ASocialManager.Instance.IsSignedInGPGS())
            ASocialManager.Instance.ShowDialogGPGS();
        else
            ASocialManager.Instance.SignInPGS();
    }
    #endregion

    public enum Event
    {
        OpenMenu,
        CloseMenu
    }
}
