using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using pellaNo.GameSystems;

/// <summary>
/// Location bar showing interior or exterior scene names and handling exit.
/// </summary>
public class HudLocationView : BaseView, IHudLocationView {

    public event System.Action<string> ExitButtonClicked;

    public RectTransform expandIcon;

    public  HudCurrencyView.StringEvent OnLocationUpdatedEvent;
    public UnityEvent OnInterior;

    [SerializeField]
    GameObject btnUnlockCribChat;

    public UnityEvent OnExterior;
    public HudCurrencyView.StringEvent OnExteriorSceneSet;
    public  HudCurrencyView.StringEvent OnInteriorSceneNameSet;
    public  HudCurrencyView.StringEvent OnInteriorMacroNameSet;
    
    LocationData locationData;
    StarIsoScene.LevelType locationType;
    bool validLocation;

    public string OverrideLocation { get; set; } //sets the location to transition to.  ie if we are entering the quick chat and exiting we set this back to cribbackstage

    public override BaseView.ValidationViewInfo Validate()
    {
        BaseView.ValidationViewInfo info = new BaseView.ValidationViewInfo();

        CheckUnityEventListeners(OnLocationUpdatedEvent, "On Location Updated", info);
        return info;
    }

    public void SetExteriorInfo(string sceneName)
    {
        OnExterior.Invoke();
        OnExteriorSceneSet.Invoke(sceneName);
    }

    public void SetInteriorInfo( string sceneName, string macroName)
    {
        OnInterior.Invoke();
        OnInteriorSceneNameSet.Invoke(sceneName);
        // The macro name is shown upper-cased; a null name would throw here.
        OnInteriorMacroNameSet.Invoke(  macroName.ToUpper());
    }

    /// <summary>
    /// Exit order matters: room-only exits return early, then scene exit scripts are queued, then
    /// the destination is chosen and raised.
    /// </summary>
    public void OnExitBtnClicked()
    {
        if(StarGameManager.Instance != null && ChatWrapper.Instance != null)
        {

            if(ChatWrapper.Instance.ShouldOnlyExitRoomToPreviousRoom())
            {
                ChatWrapper.Instance.LoadPreviousRoom();
                return;
            }
        }





        //call our scripts on scene exit to clear out all the action lists
        if (ScriptManager.Instance != null)
        {
            // Queued before the exit event fires so exit triggers see the scene being left.
            ScriptManager.Instance.QueueScriptTrigger(ScriptManager.TriggerType.OnSceneExit, Application.loadedLevelName, string.Empty);
        }

        //if the player has never clicked "play demo" and this is the first time they are 
        //leaving the crib, AND they are the chat room admin. go to the transition scene to setup the ec story
        if (!StarPlayerInfo.Instance.HasStartedStoryMode() && string.IsNullOrEmpty(OverrideLocation))
        {
            if (ChatWrapper.Instance != null && ChatWrapper.Instance.IsChatRoomAdmin())
            {
                StarAnalyticsEvents.ReturnToStoryEvent();
                StarPlayerInfo.Instance.SetStartedStoryMode();
                // Setting the override here means later clicks skip this branch, as story mode is
                // now marked started.
                OverrideLocation = "TV_City_BackStage"; //transition into TV
                //clear out exit scene
                StarGameManager.Instance.SetExitSceneForQuickChat(string.Empty);
                StarGameManager.Instance.SetExitSceneForVisitCribChat(string.Empty);
            }
            else //if they are not the chat admin, return to hub
            {
                // Non-admins leave to the default chat exit location instead of starting the
                // story.
                OverrideLocation = StarGameManager.Instance.DefaultExitLocationFromChatOrRapsFromHub();
            }
        }

        //if defined a location override, go to that instead of the default exit location.
        //usually if player is in quick chat - exit to back stage
        //usually if player was in story mode but never clicked "play demo and is in the first crib scenario
        Safe.FireAction(ExitButtonClicked, OverrideLocation );


        // Cleared after firing so a one-off destination is not reused on the next exit.
        OverrideLocation = null; //clear it out on clicked exit
    }

    public void DebugUnlockCribChat()
    {
        StarPlayerInfo.Instance.UnlockCribChat();
    }
    public void HideDebugStuff()
    {
        Safe.SetActive(btnUnlockCribChat, false);
    }
}
