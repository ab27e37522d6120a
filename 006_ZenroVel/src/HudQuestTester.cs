/*
 * Feeds quests and objective updates entered in the inspector to a HudQuestMediatorView through
 * the IHudQuestMediator interface. TestQuest entries are converted to HudQuestData, and each
 * objective gets a countdown delegate that starts at conversion time and runs TimerMinutes. The
 * delayed helpers update one objective and then, after delayForUpdateAndComplete seconds, remove
 * questToComplete and can add questToAdd again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class HudQuestTester : MonoBehaviour
{
    public TestQuest questToAdd;
    public TestObjectiveUpdate updateObjective;
    public TestObjectiveUpdate update2Objective;
    public TestObjectiveUpdate update3Objective;
    public HudQuestMediatorView questView;
    public int questToComplete;
    public float delayForUpdateAndComplete;
    public int projectToUpdate;
    public float projectProgress;
    public float TimerMinutes;
    private IHudQuestMediator view;

    private void Awake()
    {
        // questView is stored in the interface field, so every call below goes through
        // IHudQuestMediator.
        view = questView;
        // Creates a temporary variable table in Awake, before any button can add a quest.
        pellaNo.gtVariableTable.CreateTemp(new pellaNo.VariableTableInfo());
    }
    public void AddQuest()
    {
        HudQuestData data = new HudQuestData()
        {
            objectives = questToAdd.objectives.Select(o => ConvertTestObjective(o)).ToList(),
            priority = questToAdd.priority,
            questID = questToAdd.questID,
            questName = questToAdd.questName,
            isEventChain = questToAdd.IsEventChain,
            ForceActive = questToAdd.ForceActive,
        };
        view.AddQuest(data, false);
    }

    public void RemoveQuest()
    {
        view.RemoveQuest(questToComplete);
    }
    public void UpdateProjectMeter()
    {
        // Removes the quest with questToAdd's ID first, then sends an Incomplete update that
        // passes projectToUpdate as the objective ID.
        view.RemoveQuest(questToAdd.questID);
        view.UpdateObjective(questToAdd.questID, projectToUpdate, HudObjectiveStatus.Incomplete);
    }

    public void ForceQuestToCurrent()
    {
        view.ForceQuestToCurrent(questToAdd.questID);
    }
    public void UpdateObjective()
    {
        view.UpdateObjective(updateObjective.questID, updateObjective.objectiveID, updateObjective.status);
    }
    public void UpdateObjectiveTo()
    {
        // The updates are sent one after another, in field order.
        view.UpdateObjective(updateObjective.questID, updateObjective.objectiveID, updateObjective.status);
        view.UpdateObjective(update2Objective.questID, update2Objective.objectiveID, update2Objective.status);
    }

    public void UpdateObjectiveThree()
    {
        view.UpdateObjective(updateObjective.questID, updateObjective.objectiveID, updateObjective.status);
        view.UpdateObjective(update2Objective.questID, update2Objective.objectiveID, update2Objective.status);
        view.UpdateObjective(update3Objective.questID, update3Objective.objectiveID, update3Objective.status);
    }
    
    public void UpdateObjectiveAndComplete()
    {
        UpdateObjective();
        // The removal targets questToComplete rather than the updated objective's quest, and runs
        // delayForUpdateAndComplete seconds later.
        StartCoroutine(ScriptManager.WaitForTime(delayForUpdateAndComplete, () =>
        {
            RemoveQuest();
        }));
    }

    public void UpdateObjectiveCompleteAndAddNewQuest()
    {
        UpdateObjective();
        StartCoroutine(ScriptManager.WaitForTime(delayForUpdateAndComplete, () =>
        {
            // Removal runs before AddQuest, so if both fields name the same quest, it is added
            // again with fresh data and fresh timers.
            RemoveQuest();
            AddQuest();
        }));
    }
    private HudObjectiveData ConvertTestObjective(HudQuestObjectiveView.TestObjective obj)
    {
        // A TimerMinutes of 2 gives a delegate that first returns about 120 and counts down in
        // whole seconds, truncated.
        DateTime timerDate = DateTime.Now.Add(TimeSpan.FromMinutes(TimerMinutes));
        Func<uint> updateTime = UpdateTime(timerDate);

        return new HudObjectiveData
        {
            objectiveType = obj.objectiveType,
            objectiveID = obj.objectiveID,
            projectID = obj.projectID,
            IsPromo = obj.isPromo,
            status = obj.status,
            description = obj.description,
            timerFunc = updateTime,
        };
    }

    private static Func<uint> UpdateTime(DateTime timerDate)
    {
        // The lambda captures timerDate from this call, so each objective keeps its own deadline.
        return () => (uint)(timerDate - DateTime.Now).TotalSeconds;
    }

    [Serializable]
    public class TestQuest
    {
        public int questID;
        public string questName;
        public QuestSkinType skinType;
        public List<HudQuestObjectiveView.TestObjective> objectives;
        public int priority;
        public bool IsEventChain;
        public bool ForceActive;
    }

    [Serializable]
    public class TestProjectMeter
    {
        public float progress;
        public int projID;
    }

    [Serializable]
    public class TestObjectiveUpdate
    {
        public int questID;
        public int objectiveID;
        public HudObjectiveStatus status;
    }

}
