/*
 * Builds and animates a popup list of destination buttons for a navigation button.
 * SetupLocationChoices discards the previous buttons, then creates hidden options for reachable
 * locations or for the active projects at them, plus a half-width Cancel. All of them go under the
 * first child canvas and are kept in locationOptions. OpenLocationChoices pans the camera and
 * tweens the options into a column; CloseLocationChoices tweens them back, and RemoveOptionButton
 * hides each one as its tween ends. Opening and closing do nothing while the main SceneCamera is
 * zoomed, and isShowingOptions stops either from running twice.
 */
using UnityEngine;
using System.Collections.Generic;

using pellaNo;
using pellaNo.Objects;
using pellaNo.GameSystems;
using pellaNo.UI;
using pellaNo.Manager;

public class StarNavBtnOptions : NavButtonOptions
{

    /// <summary>
    /// Colour table shared by every instance and indexed by the integer value of a ChatOptionType;
    /// InitializeOptionsPatches refills it before each option is built.
    /// </summary>
    public static Color[] chatOptionColours;

    public StarNavLocationOption locationObject;

    private List<ChatOption> locationOptions = new List<ChatOption>();

    public override void SetupLocationChoices()
    {
        if (locationObject == null)
            return;

        // Release options from an earlier call before the list is cleared, so running setup again
        // does not leave the old buttons behind.
        for (int i = 0; i < locationOptions.Count; ++i)
        {
            if (locationOptions[i] != null)
                locationOptions[i].Cleanup();
        }
        locationOptions.Clear();

        //find canvas
        gtCanvas canvas = null;
        // Only direct children are searched and the first gtCanvas found wins; every option,
        // Cancel included, is reparented to it.
        for (int i = 0; i < transform.childCount; ++i)
        {
            gtCanvas tempCanvas = transform.GetChild(i).gameObject.GetComponent<gtCanvas>();
            if (tempCanvas != null)
            {
                canvas = tempCanvas;
                break;
            }
        }
       
        string[] locationNames = navButton.targetLocationNames;
        // Running index handed to each CreateOption; it advances by 10 only when an option is
        // actually made, so three created options get 1, 11 and 21, and Cancel gets 31.
        int currentIndex = 1;
        List<List<int>> projectIDs = navButton.GetProjectIDs();
        
        // projectIDs[i] is read for every name, so it needs one list per name in the same order. A
        // location with projects gets one option per project id, plus a plain entry (k = -1) when
        // allowNonProjectEntry[i] is set; a location with no projects gets only the plain entry.
        for (int i = 0; i < locationNames.Length; ++i)
        {
            if (projectIDs[i].Count > 0)
            {
                for (int k = 0; k < projectIDs[i].Count; k++)
                {
                    CreateOption(canvas, locationNames, projectIDs, i, k, ref currentIndex);
                }
                if (navButton.allowNonProjectEntry[i])
                {
                    CreateOption(canvas, locationNames, projectIDs, i, -1, ref currentIndex);
                }
            }
            else
            {
                CreateOption(canvas, locationNames, projectIDs, i, -1, ref currentIndex);
            }
        }

        ChatOption cancel = CreateOption("Cancel", 350, ChatOption.ChatOptionType.kChatOption_Cobalt, ChatOption.ChatOptionBouns.kChatBonus_None, 0, currentIndex, 0, "Hud");
        cancel.option.gameObject.transform.parent = canvas.transform;
        cancel.option.transform.localScale = Vector3.one;
        cancel.option.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(cancel.option.gameObject.GetComponent<RectTransform>().sizeDelta.x / 2.0f, cancel.option.GetComponent<RectTransform>().sizeDelta.y);
        cancel.option.AddCallback(ETouchEvent_Type.Click, CloseLocationChoices);
        locationOptions.Add(cancel);
        cancel.option.gameObject.SetActive(false);
    }

    /// <summary>
    /// Adds one option for location i; k indexes ids[i] for a project entry, or is -1 for a plain
    /// entry. When alwaysShowLocationList is off and the location is locked or above the player's
    /// level, it adds nothing and leaves index unchanged.
    /// </summary>
    private void CreateOption(pellaNo.UI.gtCanvas canvas,string[] targetLocationNames, List<List<int>> ids, int i, int k, ref int index)
    {
        pellaNo.GameSystems.LocationData loc = pellaNo.Manager.gtGameManager.GetLocationDataFromSceneName(targetLocationNames[i]);
        NavOptionsData data = new NavOptionsData();
        data.location = loc;
        if (k != -1)
        {
            data.projectID = ids[i][k];
        }
        else
        {
            data.projectID = 0;
        }
        if (!navButton.alwaysShowLocationList)
        {
            if (loc.locked || loc.levelReq > StarGameManager.Instance.m_Player.m_CurLevel)
            {
                return;
            }
        }

        // Only the first entrance cost of type "cash" is used, and only locked options show it;
        // unlocked options pass 0.
        int cost = 0;
        for (int l = 0; l < loc.locationEntranceCosts.Length; l++)
        {
            if (loc.locationEntranceCosts[l].costType == "cash")
            {
                cost = loc.locationEntranceCosts[l].amount;
                break;
            }
        }
        string title = loc.LocationName;
        if (k != -1)
            title = GetLocationProjectName(data.projectID);
        ChatOption newOption;

        // An option is locked when the level requirement exceeds the player's level, the location
        // is locked, or its varLock variable reads 0. With alwaysShowLocationList off, only the
        // varLock case reaches here.
        if (loc.levelReq > StarGameManager.Instance.m_Player.m_CurLevel || loc.locked || (!string.IsNullOrEmpty(loc.varLock) && gtVariableTable.GetValue(gtHelpers.Hash(loc.varLock)) == 0))
        {
            newOption = CreateOption(title, 350, ChatOption.ChatOptionType.kChatOption_Locked, ChatOption.ChatOptionBouns.kChatBonus_None, cost, index, loc.levelReq, "Hud");
            newOption.Lock();
        }
        else
        {
            string platform = GetLocationProjectPlatform(data.projectID);
            // Project options take a door colour from their platform and switch on one doorIcons
            // child: child 2 for "date", child 1 for "hangout", child 0 for any other platform.
            if (k != -1 && platform == "date")
            {
                newOption = CreateOption(title, 350, ChatOption.ChatOptionType.kChatOption_DoorRed, ChatOption.ChatOptionBouns.kChatBonus_None, 0, index, loc.levelReq, "Hud");
                newOption.option.doorIcons.transform.GetChild(2).gameObject.SetActive(true);
            }
            else if (k != -1 && platform == "hangout")
            {
                newOption = CreateOption(title, 350, ChatOption.ChatOptionType.kChatOption_DoorGreen, ChatOption.ChatOptionBouns.kChatBonus_None, 0, index, loc.levelReq, "Hud");
                newOption.option.doorIcons.transform.GetChild(1).gameObject.SetActive(true);
            }
            else if (k != -1)
            {
                newOption = CreateOption(title, 350, ChatOption.ChatOptionType.kChatOption_DoorBlue, ChatOption.ChatOptionBouns.kChatBonus_None, 0, index, loc.levelReq, "Hud");
                newOption.option.doorIcons.transform.GetChild(0).gameObject.SetActive(true);
            }
            else
            {
               
                newOption = CreateOption(title, 350, ChatOption.ChatOptionType.kChatOption_Cobalt, ChatOption.ChatOptionBouns.kChatBonus_None, 0, index, loc.levelReq, "Hud");
            }        
        }
        newOption.option.gameObject.transform.parent = canvas.transform;
        newOption.option.transform.localScale = Vector3.one;
        // The click passes this option's NavOptionsData (location and project id) to
        // navButton.OnOptionButtonClick.
        newOption.option.AddCallback(ETouchEvent_Type.Click, navButton.OnOptionButtonClick, data);
        locationOptions.Add(newOption);
        newOption.option.gameObject.SetActive(false);
        index += 10;
    }

    /// <summary>
    /// Shows the options as a column, each tweening down from y 0. With 50-high options, the first
    /// ends at -35, the second at -85 and the third at -135, since each target is -(height x list
    /// position) - 35.
    /// </summary>
    public override void OpenLocationChoices()
    {
        if (isShowingOptions)
            return;
        
        pellaNo.Objects.SceneCamera cam = Camera.main.GetComponent<pellaNo.Objects.SceneCamera>();
        // A non-zero zoom returns before isShowingOptions is set, so a later call can still open
        // the list.
        if (cam.GetZoom() != 0.0f)
        {
            return;
        }
        isShowingOptions = true;
        cam.isHudCamera = true;
        
        GameObject.Find("SceneHudCanvas").GetComponent<StarChatCamera>().PanCameraToParallaxObj(this.gameObject, 1.0f, 0, 0, true);

        Bounds sceneBounds = gtGameManager.currentLocation.GetSceneBounds();
        Vector3 positionStart = new Vector3(30,40);
        
        // The sum exceeds sceneBounds.max.x whenever this object's local x is positive, and the
        // column then starts at x -130 instead of 30.
        if ((sceneBounds.max.x + transform.localPosition.x) > sceneBounds.max.x)
        {
            positionStart = new Vector3(-130, 40, 0);
        }
       
        int currentIndex = 0;
        float startPos = -35.0f;

        foreach (ChatOption option in locationOptions)
        {
            option.option.GetComponent<RectTransform>().anchoredPosition = new Vector2(positionStart.x, 0);
            option.option.gameObject.SetActive(true);
            gtTweenObject tw = gtTweener.AddTween(option.option, 300, gtTweener.EProgressStyle.Linear, false, false);
            tw.TweenYRect(-(option.option.gameObject.GetComponent<RectTransform>().sizeDelta.y * currentIndex) + startPos);
            currentIndex++;
        }
    }

    /// <summary>
    /// Returns one list of project name hashes per target name, in the same order, or null when
    /// there is no nav button, no name or no ProjectManager. A project counts when its working
    /// stage's first scene hashes to the name, its stage is 2 or 3, and it is not marked for
    /// deletion.
    /// </summary>
    public override List<List<int>> CheckLocationForProject()
    {
        if (navButton == null || navButton.targetLocationNames.Length < 1 || !gtStaticComponent<ProjectManager>.Exists())
        {
            return null;
        }

        List<List<int>> foundInstances = new List<List<int>>();
        for (int k = 0; k < navButton.targetLocationNames.Length; k++)
        {
            foundInstances.Add(new List<int>());
            foreach (ProjectInstance instance in ProjectManager.Instance.ProjectInstanceList)
            {
                if (instance.projectDef != null && instance.projectDef.workingStage.scenes[0].hashName == gtHelpers.Hash(navButton.targetLocationNames[k]))
                {
                    if (instance.basicData.stage == 3 || instance.basicData.stage == 2)
                    {
                        if (!instance.markedForDeletion)
                        {
                            foundInstances[k].Add(instance.projectDef.nameHash);
                        }
                    }
                }
            }
        }
        return foundInstances;
    }

    /// <summary>
    /// Looks up a project by name hash and returns its description after variable fill-in; for an
    /// unmatched id, the error text becomes the option title.
    /// </summary>
    public string GetLocationProjectName(int id)
    {
        foreach (ProjectInstance instance in ProjectManager.Instance.ProjectInstanceList)
        {
            if (instance.projectDef != null && instance.projectDef.nameHash == id)
            {
                return gtVariableTable.FillInString(instance.projectDef.nameDesc);
            }
        }
        return "ERROR: PROJECT ID NOT FOUND!";
    }

    public string GetLocationProjectPlatform(int id)
    {
        foreach (ProjectInstance instance in ProjectManager.Instance.ProjectInstanceList)
        {
            if (instance.projectDef != null && instance.projectDef.nameHash == id)
            {
                return instance.projectDef.platform;  
            }
        }
        return "ERROR: PROJECT ID NOT FOUND!";
    }

    /// <summary>
    /// Tweens every option back to y 0, and each one is hidden when its tween ends.
    /// isShowingOptions is cleared at once, before the tweens finish.
    /// </summary>
    public override void CloseLocationChoices(gtEvent pEvent)
    {
        
        if (!isShowingOptions)
            return;

        SceneCamera[] cams = Camera.main.GetComponents<SceneCamera>();
        SceneCamera sceneCam = cams[0];
        if (sceneCam.GetZoom() != 0.0f)
        {
            return;
        }
        sceneCam.isHudCamera = false;

        foreach (ChatOption option in locationOptions)
        {
            gtTweenObject tw = gtTweener.AddTween(option.option, 300, gtTweener.EProgressStyle.Linear, false, false);
            tw.TweenYRect(0);
            tw.WithCallback(RemoveOptionButton);
        }
        isShowingOptions = false;
    }
    
    /// <summary>
    /// Tween-end callback from CloseLocationChoices; it deactivates the object but keeps it in
    /// locationOptions.
    /// </summary>
    public override void RemoveOptionButton(gtTweenEvent pEvent)
    {
        if (pEvent.Target != null)
        {
            pEvent.Target.gameObject.SetActive(false);
        }
    }


    /// <summary>
    /// Clones locationObject, starts it, sets its text and its "lvl" label, and wraps it in a
    /// hidden ChatOption that records level, value and type. For non-Cobalt types, the overlay is
    /// tinted from chatOptionColours at the type's integer value.
    /// </summary>
    public ChatOption CreateOption(string text, float width,
        ChatOption.ChatOptionType type = ChatOption.ChatOptionType.kChatOption_Cobalt,
        ChatOption.ChatOptionBouns bonus = ChatOption.ChatOptionBouns.kChatBonus_None, int value = 0, int sortingLayer = 1, int level = 0, string soryingLayerName = "Foreground", int valueType = 0)
    {

        InitializeOptionsPatches();
        StarNavLocationOption chatOption = GameObject.Instantiate(locationObject);

        chatOption.Start();
        chatOption.SetOptionText(text);

        //setup the gem image
        if (type != ChatOption.ChatOptionType.kChatOption_Cobalt)
        {
            chatOption.overlay.gameObject.SetActive(true);
            chatOption.overlay.image.color = chatOptionColours[(int)type];
        }

        //setup the lock
        chatOption.lockText.text.text = "lvl " + level;
        ChatOption option = new ChatOption();
        option.option = chatOption;
        option.level = level;
        option.value = value;
        option.type = type;
        option.option.gameObject.SetActive(false);
        return option;
    }

    /// <summary>
    /// Rebuilds the shared colour table on every call; its order must match the ChatOptionType
    /// values used as indexes.
    /// </summary>
    private void InitializeOptionsPatches()
    {
        chatOptionColours = new Color[] {
        new Color(1, .7019608f, .4078432f),
        new Color(.6039216f, .9490196f, .5372549f),
        new Color(.4784314f, .6509804f, 1),
        new Color(1, .3843137f, .4078432f),
        new Color(.7529412f, .4745098f, .9372549f),
        new Color(.8588235f, .7372549f, .3254902f),
        new Color(.5098039f, .9176471f, .9803922f),
        new Color(.9882353f, .5803922f, .8f ),
        new Color(.654902f, .6901961f, .7137255f ),
        new Color(.9490196f, .9137255f, .6078432f ),
        new Color(.8666667f, .9686275f, .9960784f ),
        new Color(.9490196f, .1607843f, .3254902f ),
        new Color(.01960784f, .8470588f, .4509804f ),
        new Color(0, .8f, 1)
};


    }

}
