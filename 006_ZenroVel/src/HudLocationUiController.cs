/*
 * Shows where the player is on the HUD and handles its exit button. Location data is looked up
 * from the loaded Unity scene name through gtGameScenes, and each location names the scene it
 * exits to. CheckScene builds the location and exit labels; it runs from Initialize and again from
 * Unity's OnLevelWasLoaded message after each scene load. The exit handler follows the same lookup
 * chain to pick the scene that TransitionSceneLoader loads.
 */
using pellaNo.GameSystems;
using UnityEngine;
using pellaNo;

public class HudLocationUiController : BaseUiController
{
    private IHudLocationView view;

    public HudLocationUiController()
    {
        
    }

	public void Initialize(IHudLocationView view)
    {
        this.view = view;

        view.ExitButtonClicked += OnExitButtonClicked;

        CheckScene();
    }

    private void OnExitButtonClicked(string overrideScene)
    {
        // A non-empty override scene from the view takes priority over the location data.
        if (!string.IsNullOrEmpty(overrideScene))
        {
            TransitionSceneLoader.LoadScene(overrideScene);
            return;
        }

        // Load the exit scene
        string level = Application.loadedLevelName;
        LocationData pData = gtGameScenes.GetLocationDataFromSceneName(level);
        LocationData exitLocation = null;
        if (pData != null)
        {
            exitLocation = gtGameScenes.GetLocationDataFromSceneName(pData.exitToScene);
        }
        // If the current scene or its exit scene has no location data, the click does nothing.
        if (exitLocation != null)
        {
            TransitionSceneLoader.LoadScene(exitLocation.GetUnitySceneName());
        }
    }

    private void CheckScene()
    {
        // Need to show the name of the location and if you're in an interior/exterior
        bool isInterior = false;

        string level = Application.loadedLevelName;
        LocationData pCurrentLocation = gtGameScenes.GetLocationDataFromSceneName(level);
        LocationData pExitLocation = null;
        if (pCurrentLocation != null)
        {
            string exit = pCurrentLocation.exitToScene;

            // A check to determine we're exiting into the chat room or not
            bool hasStartedStoryMode = StarPlayerInfo.Instance.HasStartedStoryMode();
            // Before story mode starts, any player who is not a chat room admin gets the default
            // exit instead of the location's own exitToScene. This includes the case where no
            // ChatWrapper exists.
            if (!hasStartedStoryMode)
            {
                if(ChatWrapper.Instance == null || !ChatWrapper.Instance.IsChatRoomAdmin())
                {
                    exit = StarGameManager.Instance.DefaultExitLocationFromChatOrRapsFromHub();
                }
            }

            pExitLocation = gtGameScenes.GetLocationDataFromSceneName(exit);
        }

        StarIsoScene isoScene = (StarIsoScene)UnityEngine.Object.FindObjectOfType(typeof(StarIsoScene));
        StarIsoScene.LevelType level_type = StarIsoScene.LevelType.Exterior;
        // The interior label needs both an iso scene and known location data; otherwise the level
        // is treated as an exterior.
        if (isoScene != null && pCurrentLocation != null)
        {
            level_type = isoScene.Type;
            isInterior = true;
        }

        // Skipping the directory check needs story mode to have started plus one of the three chat
        // conditions. In that case the exit label is always "Chat Room" instead of a real exit
        // location.
        bool skipDirectoryCheck = StarPlayerInfo.Instance.HasStartedStoryMode() &&
                           ( ( ChatWrapper.Instance != null && ChatWrapper.Instance.ShouldOnlyExitRoomToPreviousRoom() ) ||
                             StarChatManager.Instance.justUsedQuickChatToEnterChatRoom ||
                             StarChatManager.Instance.justEnteredOwnRoomFromCribVisit );

        // If visiting a friend's chat room, show the friend's name as the location
        string friendsName = "Friend's Crib";
        bool isVisitingChatRoom = false;
        if(ChatWrapper.Instance != null && ChatWrapper.Instance.IsVisitingRemotePlayerChatRoom())
        {
            isVisitingChatRoom = true;
            AppProtos.UserBaseInfo ubi = StarFindUserBaseInfoProcess.GetUserBaseInfo(StarChatManager.Instance.RemoteCribChatHostID);
            // The placeholder name stays when the user info is missing or its username is empty.
            if (null != ubi && !string.IsNullOrEmpty(ubi.username))
            {
                friendsName = ubi.username;
            }
        }

        if (isInterior && level_type != StarIsoScene.LevelType.Exterior)
        {
            if (skipDirectoryCheck)
            {
                // Here a missing location shows as an empty name, unlike the "Missing in CSV" text
                // used when the check is not skipped.
                string locationname = pCurrentLocation != null ? pCurrentLocation.LocationName : string.Empty;
                if (isVisitingChatRoom)
                {
                    locationname = friendsName;
                }
                view.SetInteriorInfo(locationname, "Chat Room");                
            }
            else
            {
                string exit = pExitLocation != null ? pExitLocation.LocationName : "Missing in CSV";
                string location = pCurrentLocation != null ? pCurrentLocation.LocationName : "Missing in CSV";
                if (isVisitingChatRoom)
                {
                    location = friendsName;
                    exit = "Chat Room";
                }
                view.SetInteriorInfo(location, exit);
            }
        }
        else
        {
            // Even an exterior uses SetInteriorInfo when the directory check is skipped, pairing
            // the location with the "Chat Room" exit.
            if (skipDirectoryCheck)
            {
                string locationname = pCurrentLocation != null ? pCurrentLocation.LocationName : string.Empty;
                if (isVisitingChatRoom)
                {
                    locationname = friendsName;
                }

                view.SetInteriorInfo(locationname, "Chat Room"); 
            }
            else
            {
                view.SetExteriorInfo(pCurrentLocation != null ? pCurrentLocation.LocationName : "Missing in CSV");
            }
        }
    }

    private void OnLevelWasLoaded(int sceneNum)
    {
        CheckScene();
    }
}
