/*
 * Keeps an objective-list HUD view in step with quest and project events raised through
 * gtGameManager's event handler. Initialize stores the view and the two managers, registers eight
 * handlers, then fills the view with each active quest whose linked quest passes
 * ValidateQuestData. OnDestroy removes the same eight registrations. Quest handlers resolve the
 * quest by the ID in the event payload and drop quests that are null or have no objectives.
 * Project handlers drop events when the project manager reports no current project. Initialize
 * must run before any event arrives, because the quest and project handlers read questManager or
 * projectManager.
 */
using System;
using UnityEngine;
using pellaNo.Manager;
using pellaNo;



public class HudObjectiveListUiController : BaseUiController
{
    private IHudObjectiveListView view;
    private Canvas hudCanvas;

    private TelrotecQuestManager questManager;
    private TelrotecProjectManager projectManager;

    public HudObjectiveListUiController() : base() { }

    void OnDestroy()
    {
        // Each removal pairs with an AddCallback in Initialize by event type and handler, so a
        // subscription added there needs a matching line here.
        gtGameManager.instance.EventHandler.RemoveCallbacks(EQuestStatusUpdate_Type.QuestStarted, OnQuestStarted);
        gtGameManager.instance.EventHandler.RemoveCallbacks(EQuestStatusUpdate_Type.NewQuestObjectiveStarted, OnSetNewObjective);
        gtGameManager.instance.EventHandler.RemoveCallbacks(EQuestStatusUpdate_Type.QuestCompleted, OnQuestComplete);
        gtGameManager.instance.EventHandler.RemoveCallbacks(EQuestStatusUpdate_Type.QuestObjectiveCompleted, OnQuestObjectiveComplete);
        gtGameManager.instance.EventHandler.RemoveCallbacks(EProjectStatusUpdate_Type.ProjectStarted, OnProjectStarted);
        gtGameManager.instance.EventHandler.RemoveCallbacks(EProjectStatusUpdate_Type.ProjectProgressed, OnProjectProgressed);
        gtGameManager.instance.EventHandler.RemoveCallbacks(EProjectStatusUpdate_Type.ProjectTimeUpdate, OnProjectTimeUpdate);
        gtGameManager.instance.EventHandler.RemoveCallbacks(EProjectStatusUpdate_Type.ProjectCompleted, OnProjectComplete);
    }

    public void Initialize(IHudObjectiveListView view, Canvas hudCanvas, TelrotecQuestManager questManager, TelrotecProjectManager projectManager)
    {
        this.view = view;
        this.hudCanvas = hudCanvas;

        this.questManager = questManager;
        this.projectManager = projectManager;

        // Handlers are registered before the seeding loop below, so the view gets both the quests
        // active now and later changes; the managers are stored first because the handlers read
        // them.
        gtGameManager.instance.EventHandler.AddCallback(EQuestStatusUpdate_Type.QuestStarted, OnQuestStarted);
        gtGameManager.instance.EventHandler.AddCallback(EQuestStatusUpdate_Type.NewQuestObjectiveStarted, OnSetNewObjective);
        gtGameManager.instance.EventHandler.AddCallback(EQuestStatusUpdate_Type.QuestCompleted, OnQuestComplete);
        gtGameManager.instance.EventHandler.AddCallback(EQuestStatusUpdate_Type.QuestObjectiveCompleted, OnQuestObjectiveComplete);
        gtGameManager.instance.EventHandler.AddCallback(EProjectStatusUpdate_Type.ProjectStarted, OnProjectStarted);
        gtGameManager.instance.EventHandler.AddCallback(EProjectStatusUpdate_Type.ProjectProgressed, OnProjectProgressed);
        gtGameManager.instance.EventHandler.AddCallback(EProjectStatusUpdate_Type.ProjectTimeUpdate, OnProjectTimeUpdate);
        gtGameManager.instance.EventHandler.AddCallback(EProjectStatusUpdate_Type.ProjectCompleted, OnProjectComplete);

        foreach (TelrotecActiveQuest activeQuest in questManager.GetAllActiveQuests())
        {
            // Quests are filtered through their LinkedQuest, so a null entry, a null linked quest
            // or a quest with zero objectives is not added to the view.
            if (activeQuest != null && ValidateQuestData(activeQuest.LinkedQuest))
            {
                view.AddQuestItem(activeQuest.LinkedQuest);
            }
        }
    }

    private void OnSetNewObjective(gtEvent pEvent)
    {
        // UserData is cast directly to this event's payload type, so a payload of another type
        // throws InvalidCastException instead of being skipped.
        TelrotecQuestManager.NewQuestObjectiveEventData data = (TelrotecQuestManager.NewQuestObjectiveEventData)pEvent.UserData;

        TelrotecQuest quest = questManager.GetQuest(data.QuestID);
        if (!ValidateQuestData(quest))
        {
            return;
        }

        view.UpdateObjectiveText(quest, data.ObjectiveID);
    }

    private void OnQuestObjectiveComplete(gtEvent pEvent)
    {
        TelrotecQuestManager.QuestObjectiveCompleteEventData data = (TelrotecQuestManager.QuestObjectiveCompleteEventData)pEvent.UserData;

        TelrotecQuest quest = questManager.GetQuest(data.QuestID);
        if (!ValidateQuestData(quest))
        {
            return;
        }

        // An objective completion is passed on as a completion of the quest's view item, which is
        // addressed by the key HudObjectiveListView.GetFormattedQuestId derives from the quest ID
        // rather than by the quest object.
        view.SetQuestComplete(HudObjectiveListView.GetFormattedQuestId(data.QuestID));
    }

    private void OnQuestComplete(gtEvent pEvent)
    {
        TelrotecQuestManager.QuestCompleteEventData data = (TelrotecQuestManager.QuestCompleteEventData)pEvent.UserData;

        TelrotecQuest quest = questManager.GetQuest(data.QuestID);
        if (!ValidateQuestData(quest))
        {
            return;
        }

        view.RemoveQuestItem(quest);
    }

    private void OnQuestStarted(gtEvent pEvent)
    {
        TelrotecQuestManager.QuestStartedEventData data = (TelrotecQuestManager.QuestStartedEventData)pEvent.UserData;

        TelrotecQuest quest = questManager.GetQuest(data.QuestID);
        // These two checks repeat ValidateQuestData inline, with the same outcome.
        if (quest == null)
        {
            return;
        }
        if (quest.objectives.Count == 0) // stops phantom quests from appearing
        {
            return;
        }
        view.AddQuestItem(quest);
    }

    /// <summary>
    /// Returns true only for a non-null quest with at least one objective; the objectives list must
    /// itself be non-null, since its Count is read without a check.
    /// </summary>
    private bool ValidateQuestData(TelrotecQuest quest)
    {
        if (quest == null)
        {
            return false;
        }
        if (quest.objectives.Count == 0)
        {
            return false;
        }
        return true;
    }

    private void OnProjectStarted(gtEvent pEvent)
    {
        TelrotecProjectManager.ProjectStartEventData data = (TelrotecProjectManager.ProjectStartEventData)pEvent.UserData;

        // The payload is not used to find the project: the view gets whichever project the manager
        // reports as current, together with the start payload.
        TelrotecActiveProject currentProject = projectManager.GetCurrentProject();
        if (currentProject == null)
        {
            return;
        }

        view.ProjectStarted(currentProject, data);
    }

    private void OnProjectProgressed(gtEvent pEvent)
    {
        TelrotecProjectManager.ProjectProgressEventData data = (TelrotecProjectManager.ProjectProgressEventData)pEvent.UserData;

        TelrotecActiveProject currentProject = projectManager.GetCurrentProject();
        if (currentProject == null)
        {
            return;
        }

        // The current project only gates the update; the meter itself is driven by the progress
        // payload.
        view.UpdateProjectMeter(data);
    }

    private void OnProjectTimeUpdate(gtEvent pEvent)
    {
        TelrotecProjectManager.ProjectTimeUpdateEventData data = (TelrotecProjectManager.ProjectTimeUpdateEventData)pEvent.UserData;

        TelrotecActiveProject currentProject = projectManager.GetCurrentProject();
        if (currentProject == null)
        {
            return;
        }

        view.UpdateProjectTimer(currentProject, data);
    }

    private void OnProjectComplete(gtEvent pEvent)
    {
        TelrotecProjectManager.ProjectCompleteEventData data = (TelrotecProjectManager.ProjectCompleteEventData)pEvent.UserData;
        // Completions of a project that was not the current one are dropped, so only the current
        // project's completion reaches the view.
        if (!data.WasCurrent)
        {
            return;
        }

        view.RaiseProjectComplete(data);
    }
}
