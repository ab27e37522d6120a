/*
 * Drives the quest HUD mediator by turning the quest manager's active quests and objectives into
 * HudQuestData and HudObjectiveData, inserting a project row after each project-linked objective,
 * and keeping the view current as quest, project and task-marker events arrive. Initialize stores
 * the view, managers and rush dialog prefab, registers nine event handlers that OnDestroy removes
 * again, wires the view's project-progress and style-bonus delegates, and fills the view. Project
 * rows use objective ID projectID * 100, and the handlers that update a project row use the same
 * formula. Timed objectives can be rushed through a dialog that prices the remaining time with
 * GetRushCost and spends the currency keyed by the hash of "prem".
 */
using pellaNo;
using pellaNo.Manager;
using pellaNo.Objects;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;


public class HudQuestController : BaseUiController
{
    /// <summary>
    /// The quest window.
    /// </summary>
    private IHudQuestMediator view;
    /// <summary>
    /// Canvas for the quest window for dialogs.
    /// </summary>
    private Canvas hudCanvas;
    /// <summary>
    /// Manager for quests.
    /// </summary>
    private TelrotecQuestManager questManager;

    private TelrotecProjectManager projectManager;

    /// <summary>
    /// Instantiated once per rush request; while it is null, rush clicks are ignored.
    /// </summary>
    private GameObject rushTimerDialogPrefab;

    public HudQuestController() : base() { }

    void OnDestroy()
    {
        gtGameManager.instance.EventHandler.RemoveCallbacks(EQuestStatusUpdate_Type.QuestStarted, OnQuestStarted);
        gtGameManager.instance.EventHandler.RemoveCallbacks(EQuestStatusUpdate_Type.NewQuestObjectiveStarted, OnSetNewObjective);
        gtGameManager.instance.EventHandler.RemoveCallbacks(EQuestStatusUpdate_Type.QuestCompleted, OnQuestComplete);
        gtGameManager.instance.EventHandler.RemoveCallbacks(EQuestStatusUpdate_Type.QuestObjectiveCompleted, OnQuestObjectiveComplete);
        gtGameManager.instance.EventHandler.RemoveCallbacks(EProjectStatusUpdate_Type.ProjectStarted, OnProjectStarted);
        gtGameManager.instance.EventHandler.RemoveCallbacks(EProjectStatusUpdate_Type.ProjectProgressed, OnProjectProgressed);
        gtGameManager.instance.EventHandler.RemoveCallbacks(EProjectStatusUpdate_Type.ProjectTimeUpdate, OnProjectTimeUpdate);
        gtGameManager.instance.EventHandler.RemoveCallbacks(EProjectStatusUpdate_Type.ProjectCompleted, OnProjectComplete);
        gtGameManager.instance.EventHandler.RemoveCallbacks(ETaskMarkerUpdate_Type.TaskMarkerProgressed, OnTaskMarkerProgress);
    }

    /// <summary>
    /// Unity sends this both on pausing and on resuming, so the pin check runs in each direction.
    /// </summary>
    void OnApplicationPause(bool isPaused)
    {
        CheckForResetPin();
    }

    private void CheckForResetPin()// if the game is backgrounded for longer than 30 minutes we remove the quest pin.
    {
        // The stored value is compared in seconds against gtHelpers.GetCurrentTimeSeconds plus
        // 1800; a stored 5000 resets the pin only once the current time exceeds 6800.
        int pausedTime = gtVariableTable.GetValue("pinned_quest_time");
        if (view != null)
        {
            if (gtHelpers.GetCurrentTimeSeconds() > pausedTime + TimeSpan.FromMinutes(30).TotalSeconds)
            {
                view.ResetPinned();
            }
        }
    }
    
    public void Initialize(IHudQuestMediator view, Canvas hudCanvas, TelrotecQuestManager questManager, TelrotecProjectManager projectManager, GameObject rushTimerPrefab)
    {
        this.view = view;
        this.hudCanvas = hudCanvas;
        this.questManager = questManager;
        this.projectManager = projectManager;
        rushTimerDialogPrefab = rushTimerPrefab;

        // Nine handlers are registered here, each with a matching RemoveCallbacks in OnDestroy.
        gtGameManager.instance.EventHandler.AddCallback(EQuestStatusUpdate_Type.QuestStarted, OnQuestStarted);
        gtGameManager.instance.EventHandler.AddCallback(EQuestStatusUpdate_Type.NewQuestObjectiveStarted, OnSetNewObjective);
        gtGameManager.instance.EventHandler.AddCallback(EQuestStatusUpdate_Type.QuestCompleted, OnQuestComplete);
        gtGameManager.instance.EventHandler.AddCallback(EQuestStatusUpdate_Type.QuestObjectiveCompleted, OnQuestObjectiveComplete);
        gtGameManager.instance.EventHandler.AddCallback(EProjectStatusUpdate_Type.ProjectStarted, OnProjectStarted);
        gtGameManager.instance.EventHandler.AddCallback(EProjectStatusUpdate_Type.ProjectProgressed, OnProjectProgressed);
        gtGameManager.instance.EventHandler.AddCallback(EProjectStatusUpdate_Type.ProjectTimeUpdate, OnProjectTimeUpdate);
        gtGameManager.instance.EventHandler.AddCallback(EProjectStatusUpdate_Type.ProjectCompleted, OnProjectComplete);
        gtGameManager.instance.EventHandler.AddCallback(ETaskMarkerUpdate_Type.TaskMarkerProgressed, OnTaskMarkerProgress);

        // With a null questManager the view is neither wired to the project delegates nor filled,
        // but the rush timer click is still subscribed below.
        if (questManager != null)
        {
            CheckForResetPin();
            if (TelrotecEventManager.Instance != null)
            {
                TelrotecEventManager.Instance.GetCurrentEvent(); //starts code event in eventManager which tells quests there is an event running
            }

            // The view pulls data through these delegates: a meter refresh for a project ID, and
            // whether that active project received its style goal.
            view.GetUpdateOnProject += (projectID) => { UpdateProject(projectID); };
            view.HasStyleBonus += (projectID) => { return (CheckStyleBonus(projectID)); };

            // Each non-null active quest goes through SetupQuest, which returns null when the
            // linked quest is missing, so toDisplay can hold null entries.
            List<HudQuestData> toDisplay = new List<HudQuestData>();
            foreach (var activeQuest in questManager.GetAllActiveQuests())
            {
                if (activeQuest != null)
                {
                    toDisplay.Add(SetupQuest(activeQuest));
                }
            }

            // The second FillQuests argument says whether the loaded level has any active project;
            // OnLevelWasLoaded(0) then repeats that lookup to focus the view on the first such
            // project.
            var validProjects = TelrotecProjectManager.Instance.GetActiveProjectsForLocation(Application.loadedLevelName);
            view.FillQuests(toDisplay, (validProjects.Count > 0));
            OnLevelWasLoaded(0);
        }

        view.RushTimerClicked += OnRushTimerClicked;

    }

    private void OnTaskMarkerProgress(gtEvent pevent)
    {
        // Task marker progress reruns the level-load refresh, showing objectives again and
        // refocusing any active project in the current level.
        OnLevelWasLoaded(0);
    }

    private void OnRushTimerClicked(int questId, int objID)
    {
        if (rushTimerDialogPrefab == null)
        {
            return;
        }
        // Each guard returns silently. The quest, its objective definition, the active quest and
        // an incomplete active objective must all exist, the objective must be timed (nonzero
        // FinishTime), and the quest must be the one the view currently shows as active.
        TelrotecQuest quest = questManager.GetQuest(questId);
        if (quest == null)
        {
            return;
        }
        TelrotecQuestObjective objective = quest.GetObjective(objID);
        if (objective == null)
        {
            return;
        }
        TelrotecActiveQuest activeQuest = questManager.GetActiveQuest(questId);
        if (activeQuest == null)
        {
            return;
        }
        TelrotecActiveQuestObjective activeQObj = activeQuest.ActiveObjectives.FirstOrDefault(o => o.ObjectiveID == objID && o.Status == TelrotecObjectiveStatus.Incomplete);
        if (activeQObj == null)
        {
            return;
        }
        if (objective.FinishTime == 0)
        {
            return;
        }

        if (view.GetCurrentActiveQuestID() != questId)
        {
            return;
        }

        int rushCostSeconds = 0;
        TelrotecActiveQuestObjective obj = null;
        // The remaining time of the first active objective whose linked objective matches objID is
        // the number of seconds priced below.
        foreach (TelrotecActiveQuestObjective activeObj in activeQuest.ActiveObjectives)
        {
            if (activeObj.LinkedObjective != null && activeObj.LinkedObjective.ObjectiveID == objID)
            {
                obj = activeObj;
                rushCostSeconds = (int)activeObj.GetRemainingTime();
                break;
            }
        }
        if (obj == null)
        {
            return;
        }
        // GetRushCost returns -1 when its lists are missing, which ends the request here; any
        // successful price is at least 1.
        int cost = GetRushCost(rushCostSeconds);
        if (cost <= 0)
        {
            return;
        }

        GameObject dpObject = GameObject.Instantiate(rushTimerDialogPrefab);
        GenericDialogView dpView = dpObject.GetComponent<GenericDialogView>();
        dpObject.transform.SetParent(hudCanvas.transform, false);

        // Clicks inside and outside the dialog bounds are disabled, leaving the two buttons and
        // the back key as the ways to close it.
        dpView.SetInnerBoundsOnClickActiveState(false);
        dpView.SetOuterBoundsOnClickActiveState(false);

        UnityEngine.Events.UnityAction noAction = new UnityEngine.Events.UnityAction(() => { dpView.Close(); });
        UnityEngine.Events.UnityAction yesAction = new UnityEngine.Events.UnityAction(() =>
        {
            // The check and spend happen only when Yes is pressed, using the cost computed at
            // click time; if CheckCost fails, nothing is spent, ForceFinish is not set, and the
            // dialog still closes.
            if (StarPlayerInfo.Instance.CheckCost(gtHelpers.Hash("prem"), cost, true))
            {
                StarPlayerInfo.Instance.SpendCost(gtHelpers.Hash("prem"), cost, dpView.transform);
                if (StarAnalytics.exists())
                {
                    StarAnalyticsEvents.SinkEvent("prem", "RushEvent", "rush timer", questId.ToString(), cost, "self");
                }
                // Setting ForceFinish on the active objective is the only effect a successful rush
                // has on quest state here.
                obj.ForceFinish = true;
            }
            dpView.Close();
        });

        GenericDialogView.GenericDialogButtonAction noBtn = new GenericDialogView.GenericDialogButtonAction()
        {
            action = noAction,
            text = pellaNo.Objects.gtScriptableObject<pellaNo.gtStringManager>.Instance.GetString("rushtimer_no")
        };
        GenericDialogView.GenericDialogButtonAction yesBtn = new GenericDialogView.GenericDialogButtonAction()
        {
            action = yesAction,
            text = pellaNo.Objects.gtScriptableObject<pellaNo.gtStringManager>.Instance.GetString("rushtimer_yes")
        };

        string title = pellaNo.Objects.gtScriptableObject<pellaNo.gtStringManager>.Instance.GetString("rushtimer_title");
        string body = pellaNo.Objects.gtScriptableObject<pellaNo.gtStringManager>.Instance.GetString("rushtimer_body");
        // %cost% becomes the number plus a singular or plural word, e.g. 1 gives "1 Crown " and 3
        // gives "3 Crowns ", and %quest% becomes the quest name.
        body = body.Replace("%cost%", cost.ToString() + (cost == 1 ? " Crown " : " Crowns ")).Replace("%quest%", quest.QuestName);

        // The back key is routed to the No action, so it closes the dialog without spending.
        BackKeyManager.Instance.EditDialogCallBack(() => noAction());

        dpView.Setup(title, body, new GenericDialogView.GenericDialogButtonAction[] { yesBtn, noBtn }, TextAnchor.MiddleCenter);
    }

    /// <summary>
    /// Prices a remaining duration by walking two config lists indexed in parallel, tier seconds
    /// and tier costs. Each tier the remaining time fully covers adds its whole cost and is
    /// subtracted, and the first tier it does not fill adds a proportional share and stops. With
    /// times 60, 600 and costs 1, 5, 300 seconds gives 1 for the first tier, then 240/600 of 5 = 2,
    /// for a total of 3. Time beyond the last tier adds nothing, and the result is floored and
    /// raised to at least 1.
    /// </summary>
    public int GetRushCost(int secondsRemaining)
    {
        pellaNo.Manager.SList secs = gtVariableTable.ListManager.GetList(gtHelpers.Hash("rush_costs:times"));
        pellaNo.Manager.SList costs = gtVariableTable.ListManager.GetList(gtHelpers.Hash("rush_costs:costs"));
        if (secs == null)
        {
            return -1;
        }
        if (costs == null)
        {
            return -1;
        }
        float CostToRush = 0;
        for (int i = 0; i < secs.numItems; i++)
        {
            if (secondsRemaining >= int.Parse(secs[i]))
            {
                CostToRush += float.Parse(costs[i], CultureInfo.InvariantCulture);
                secondsRemaining -= int.Parse(secs[i]);
            }
            else
            {
                CostToRush += ((float)secondsRemaining / (float)int.Parse(secs[i])) * int.Parse(costs[i]);
                break;
            }
        }
        CostToRush = Mathf.Floor(CostToRush);
        if (CostToRush < 1)
        {
            CostToRush = 1;
        }

        return (int)CostToRush;
    }

    private void OnProjectComplete(gtEvent pEvent)
    {
        TelrotecProjectManager.ProjectCompleteEventData data = (TelrotecProjectManager.ProjectCompleteEventData)pEvent.UserData;
        if (!data.WasCurrent)
        {
            return;
        }
        // The project row is addressed as objective projectID * 100, the ID CreateProjectObjective
        // receives in SetupQuest; project 12 is row 1200.
        int questID = questManager.GetQuestIDForProject(data.ProjectID);

        view.UpdateObjective(questID, data.ProjectID * 100, HudObjectiveStatus.Complete);
    }

    private bool CheckStyleBonus(int projectId)
    {
        TelrotecActiveProject project = TelrotecProjectManager.Instance.GetActiveProject(projectId);
        if (project != null)
        {
            return project.RecievedStyleGoal;
        }
        return false;
    }

    private void OnProjectTimeUpdate(gtEvent pevent)
    {

    }

    private void OnProjectProgressed(gtEvent pEvent)
    {
        // The event payload is not read; the meter is refreshed from whatever project the manager
        // reports as current.
        TelrotecActiveProject currentProject = projectManager.GetCurrentProject();
        if (currentProject == null)
        {
            return;
        }
        view.UpdateProjectMeter(currentProject.LinkedProject.ProjectID, currentProject.CurrentProgress);
    }

    private void UpdateProject(int projectID)
    {
        TelrotecActiveProject currentProject = projectManager.GetActiveProject(projectID);
        if (currentProject == null)
        {
            return;
        }
        view.UpdateProjectMeter(currentProject.LinkedProject.ProjectID, currentProject.CurrentProgress);
    }

    private void OnProjectStarted(gtEvent pEvent)
    {
        TelrotecProjectManager.ProjectStartEventData data = (TelrotecProjectManager.ProjectStartEventData)pEvent.UserData;

        // Marks the current project's row incomplete, then seeds its meter, both under the
        // projectID * 100 row ID that SetupQuest assigns.
        TelrotecActiveProject currentProject = projectManager.GetCurrentProject();
        if (currentProject == null)
        {
            return;
        }
        int questID = questManager.GetQuestIDForProject(currentProject.LinkedProject.ProjectID);
        view.UpdateObjective(questID, currentProject.LinkedProject.ProjectID * 100, HudObjectiveStatus.Incomplete);
        view.UpdateProjectMeter(currentProject.LinkedProject.ProjectID, currentProject.CurrentProgress);
    }

    private void OnQuestObjectiveComplete(gtEvent pEvent)
    {
        TelrotecQuestManager.QuestObjectiveCompleteEventData data = (TelrotecQuestManager.QuestObjectiveCompleteEventData)pEvent.UserData;

        TelrotecQuest quest = questManager.GetQuest(data.QuestID);
        if (!ValidateQuestData(quest))
        {
            return;
        }

        view.UpdateObjective(data.QuestID, data.ObjectiveID, HudObjectiveStatus.Complete);
    }

    private void OnQuestComplete(gtEvent pEvent)
    {
        TelrotecQuestManager.QuestCompleteEventData data = (TelrotecQuestManager.QuestCompleteEventData)pEvent.UserData;

        TelrotecQuest quest = questManager.GetQuest(data.QuestID);
        if (!ValidateQuestData(quest))
        {
            return;
        }

        view.RemoveQuest(data.QuestID);
    }

    private void OnSetNewObjective(gtEvent pEvent)
    {
        TelrotecQuestManager.NewQuestObjectiveEventData data = (TelrotecQuestManager.NewQuestObjectiveEventData)pEvent.UserData;

        TelrotecQuest quest = questManager.GetQuest(data.QuestID);
        if (!ValidateQuestData(quest))
        {
            return;
        }

        view.UpdateObjective(data.QuestID, data.ObjectiveID, HudObjectiveStatus.Incomplete);
    }

    private void OnQuestStarted(gtEvent pEvent)
    {
        TelrotecQuestManager.QuestStartedEventData data = (TelrotecQuestManager.QuestStartedEventData)pEvent.UserData;

        // The active quest is looked up and no objective-count check is made here; a null quest or
        // a missing linked quest is dropped when SetupQuest returns null.
        TelrotecActiveQuest quest = questManager.GetActiveQuest(data.QuestID);

        AddQuest(quest);
    }

    private void AddQuest(TelrotecActiveQuest quest, bool force = false)
    {
        HudQuestData data = SetupQuest(quest);
        if (data != null)
        {
            view.AddQuest(data, false);
        }
    }

    /// <summary>
    /// Builds the display data for one active quest, or returns null when the quest or its linked
    /// quest is missing; objectives that ConvertObjective rejects are dropped, and the rest keep
    /// their order.
    /// </summary>
    private HudQuestData SetupQuest(TelrotecActiveQuest quest)
    {
        if (quest == null || quest.LinkedQuest == null)
        {
            return null;
        }

        HudQuestData toAdd = new HudQuestData
        {
            objectives = quest.ActiveObjectives.Select(objective => ConvertObjective(objective)).Where(o => o != null).ToList(),
            priority = quest.LinkedQuest.Priority,
            questID = quest.LinkedQuest.QuestID,
            questName = quest.LinkedQuest.LocalizedName,
            isEventChain = quest.LinkedQuest.IsEventChain,
            ForceActive = quest.LinkedQuest.ForceActive,
        };
        // Objectives of inactive projects are removed only when some objective points at an active
        // project and two objectives share an ID; otherwise they stay for the loop below.
        if (toAdd.objectives.Any(p => p.projectID != 0 && TelrotecProjectManager.Instance.GetActiveProject(p.projectID) != null))
        {
            if (toAdd.objectives.GroupBy(o => o.objectiveID).Any(g => g.Count() > 1))// prevents issue were it kept not listing a project and the layout caused a project to appear without its meter being assigned data.
            {
                toAdd.objectives.RemoveAll(o => o.projectID != 0 && TelrotecProjectManager.Instance.GetActiveProject(o.projectID) == null);
            }
        }
        // Each objective whose project definition exists gets a project row inserted right after
        // it and has its own projectID cleared, and i++ skips the inserted row. For objectives A
        // (project 3) and B with project 3 active, the result is A, row 300 Incomplete, then B
        // Hidden; if project 3 exists but is not active, the row is Hidden and B stays visible.
        for (int i = 0; i < toAdd.objectives.Count; i++)
        {
            if (toAdd.objectives[i].projectID != 0)
            {
                if (TelrotecProjectManager.Instance.GetProject(toAdd.objectives[i].projectID) == null)
                {
                    continue; // if the project doesnt exist dont move the objective
                }
                toAdd.objectives.Insert(i + 1, CreateProjectObjective(toAdd.objectives[i].projectID, toAdd.objectives[i].projectID * 100));
                toAdd.objectives[i].projectID = 0;
                HudObjectiveData next = toAdd.objectives.ElementAtOrDefault(i + 2);
                if (next != null && toAdd.objectives[i + 1].status == HudObjectiveStatus.Incomplete)
                {
                    next.status = HudObjectiveStatus.Hidden;
                }
                i++;
            }
        }
        return toAdd;
    }


    /// <summary>
    /// Unity calls this on scene load, and this class also calls it directly with 0 after the first
    /// fill and on task marker progress. It raises ShowObjectives, then focuses the view on the
    /// first active project of the loaded level if there is one and records whether any exists.
    /// </summary>
    private void OnLevelWasLoaded(int level)
    {
        gtGameManager.instance.EventHandler.RaiseEvent(EDisplayHud_Type.ShowObjectives);
        if (TelrotecProjectManager.Instance != null)
        {
            var validProjects = TelrotecProjectManager.Instance.GetActiveProjectsForLocation(Application.loadedLevelName);
            if (validProjects.Count > 0)
            {
                view.ForceQuestToProject(validProjects[0].id);
                view.ActiveProjectInScene = true;
            }
            else
            {
                view.ActiveProjectInScene = false;
            }
        }
    }

    /// <summary>
    /// Returns null for a missing objective or linked objective, which SetupQuest filters out. The
    /// type is Timer for a nonzero FinishTime and Normal otherwise, and timerFunc is a closure read
    /// whenever the view asks, so it reports live remaining time.
    /// </summary>
    private HudObjectiveData ConvertObjective(TelrotecActiveQuestObjective obj)
    {
        if (obj == null || obj.LinkedObjective == null)
        {
            return null;
        }
        HudObjectiveData toAdd = new HudObjectiveData
        {
            description = obj.LinkedObjective.LocalizedText,
            objectiveID = obj.LinkedObjective.ObjectiveID,
            projectID = obj.LinkedObjective.ProjectID,
            status = ConvertObjectiveStatus(obj.Status),
            objectiveType = DetermineObjectiveType(obj.LinkedObjective),
            timerFunc = GetRemainingTime(obj, DetermineObjectiveType(obj.LinkedObjective))
        };
        return toAdd;
    }

    /// <summary>
    /// Status stays Hidden unless the project is currently active, and a missing project definition
    /// yields null. The timer closure looks up the active project on every call and reports 0 once
    /// it is no longer active.
    /// </summary>
    private HudObjectiveData CreateProjectObjective(int projectID, int objID)
    {
        TelrotecProject proj = projectManager.GetProject(projectID);
        TelrotecActiveProject ActiveProj = projectManager.GetActiveProject(projectID);
        HudObjectiveStatus status = HudObjectiveStatus.Hidden;
        if (ActiveProj != null)
        {
            status = HudObjectiveStatus.Incomplete;
        }
        if (proj == null)
        {
            return null;
        }
        return new HudObjectiveData
        {
            description = proj.LocalizedName,
            objectiveID = objID,
            projectID = projectID,
            IsPromo = proj.ProjType == ProjectType.Promo,
            status = status,
            objectiveType = QuestObjectiveTypes.Project,
            timerFunc = () =>
            {
                TelrotecActiveProject currActiveProj = projectManager.GetActiveProject(projectID);
                return (currActiveProj != null) ? currActiveProj.RemainingTime : 0;
            }
        };
    }

    /// <summary>
    /// Both branches defer the lookup to call time: the Project branch asks the project manager for
    /// the objective's linked project, and the other branch asks the objective itself.
    /// </summary>
    private Func<uint> GetRemainingTime(TelrotecActiveQuestObjective obj, QuestObjectiveTypes type)
    {
        if (type == QuestObjectiveTypes.Project)
        {
            return () =>
            {
                TelrotecActiveProject currActiveProj = projectManager.GetActiveProject(obj.LinkedObjective.ProjectID);
                return (currActiveProj != null) ? currActiveProj.RemainingTime : 0;
            };
        }
        else
        {
            return () =>
            {
                return obj.GetRemainingTime();
            };
        }
    }

    private HudObjectiveStatus ConvertObjectiveStatus(TelrotecObjectiveStatus status)
    {
        switch (status)
        {
            case TelrotecObjectiveStatus.Incomplete:
                return HudObjectiveStatus.Incomplete;
            case TelrotecObjectiveStatus.Complete:
                return HudObjectiveStatus.Complete;
            case TelrotecObjectiveStatus.Failed:
                return HudObjectiveStatus.Complete; // Change this one if we add a failed status to the objectives.
            case TelrotecObjectiveStatus.Hidden:
                return HudObjectiveStatus.Hidden;
            // Statuses outside the four listed cases fall back to Incomplete.
            default:
                return HudObjectiveStatus.Incomplete;
        }
    }

    /// <summary>
    /// A nonzero FinishTime marks a timed objective, the same test OnRushTimerClicked uses to allow
    /// a rush.
    /// </summary>
    private QuestObjectiveTypes DetermineObjectiveType(TelrotecQuestObjective obj)
    {
        if (obj.FinishTime != 0)
        {
            return QuestObjectiveTypes.Timer;
        }
        return QuestObjectiveTypes.Normal;
    }

    /// <summary>
    /// True only for a non-null quest with at least one objective; the objectives list must be
    /// non-null, since its Count is read without a check.
    /// </summary>
    private bool ValidateQuestData(TelrotecQuest quest)
    {
        if (quest == null)
        {
            return false;
        }
        if (quest.objectives.Count == 0) // stops phantom quests from appearing
        {
            return false;
        }
        return true;
    }
}
