/*
 * Keeps the catalogue of quest definitions and the player's active quests, tracks goal progress
 * and timers, and turns goal completion, quest collection and expiry into outcome callbacks.
 * Definitions enter through AddQuestDataToList, which validates them first. Initialize then loads
 * the saved active quests and relinks each one to its definition, dropping any it cannot match.
 * StartQuest builds an ActiveQuest whose ActiveGoals mirror the definition's goals.
 * GoalProgressCheck, the timer checks and finishTimer advance those goals, and CompleteGoal,
 * CollectQuest and CheckQuestExpiries apply outcomes through HandleOutcome. Active quests live in
 * a static SSaveData that the static SetGoalInfo also touches and that is written with protobuf;
 * mutating paths generally set markForSave and fire the registered save-trigger callbacks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using pellaNo.GameSystems;
using pellaNo.Objects;
using ProtoBuf;
using UnityEngine;
using Object = System.Object;
using QuestOutcome = PlayerSave.QuestOutcome;

namespace pellaNo.Manager
{
    public class QuestDataManager : gtSingleton<QuestDataManager>
    {
        /// <summary>
        /// Each delegate type below has a matching list and an Add method. Lists are invoked in
        /// registration order, have no removal, and a callback registered twice runs twice.
        /// </summary>
        public delegate void GoalCompleteCallback(ActiveGoal completeGoal);

        public delegate void GoalResetCallback(ActiveGoal resetGoal);

        public delegate void QuestCollectedCallback(ActiveQuest collectedQuest);

        public delegate void QuestCompleteCallback(ActiveQuest completeQuest);

        public delegate void QuestEventCallback(QuestEventData qEvent);

        public delegate void QuestFailedCallback(ActiveQuest failedQuest);

        public delegate void QuestStartCallback(ActiveQuest newQuest);

        public delegate void RewardCallback(QuestRewardData reward);

        public delegate void SaveTriggerCallback();

        public delegate void VariableAdjustCallback(QuestVarChangeData varAdjust);
        
        /// <summary>
        /// Persisted form of the active quest list, converting between runtime ActiveQuest objects
        /// and their PlayerSave protobuf form.
        /// </summary>
        public class SSaveData : StarSaveManager.ProtoSave
        {
            public List<ActiveQuest> activeQuests;

            public PlayerSave.QuestSaveData saveData = new PlayerSave.QuestSaveData();

            public SSaveData()
            {
                activeQuests = new List<ActiveQuest>();
            }

            /// <summary>
            /// Rebuilds saveData.activeQuests from the runtime list on every save, so the protobuf
            /// payload always reflects the current active quests. It then writes that payload ahead
            /// of the base class's own data.
            /// </summary>
            public override void Save(ref MemoryStream m)
            {
                saveData.activeQuests.Clear();

                for (int i = 0; i < activeQuests.Count; i++)
                {
                    PlayerSave.ActiveQuest newQuestData = activeQuests[i].ToProtoForm();
                    saveData.activeQuests.Add(newQuestData);
                }

                StarProtoBufSerialization.PlayerSerializer.Serialize(m, saveData);
                base.Save(ref m);
            }

            /// <summary>
            /// Appends the deserialized quests to activeQuests instead of replacing it; Initialize
            /// creates a fresh SSaveData before registering, so the list starts empty.
            /// </summary>
            public override void Load(MemoryStream m)
            {
                saveData = (PlayerSave.QuestSaveData) StarProtoBufSerialization.PlayerSerializer.Deserialize(m, saveData,
                    typeof (PlayerSave.QuestSaveData));

                for (int i = 0; i < saveData.activeQuests.Count; i++)
                {
                    ActiveQuest newQuestData = new ActiveQuest(saveData.activeQuests[i]);
                    activeQuests.Add(newQuestData);
                }
            }
        }
        
        /// <summary>
        /// Static, so the static SetGoalInfo can flag it for saving; Initialize replaces it when
        /// the serialization singleton exists.
        /// </summary>
        private static QuestDataManager.SSaveData m_saveData = new QuestDataManager.SSaveData();
        
        private List<QuestStartCallback> m_questStartCallbacks = new List<QuestStartCallback>();
        private List<VariableAdjustCallback> m_varAdjustCallbacks = new List<VariableAdjustCallback>();
        private List<RewardCallback> m_rewardCallbacks = new List<RewardCallback>();
        private List<QuestEventCallback> m_eventCallbacks = new List<QuestEventCallback>();
        private List<GoalCompleteCallback> m_goalCompleteCallbacks = new List<GoalCompleteCallback>();
        private List<GoalResetCallback> m_goalResetCallbacks = new List<GoalResetCallback>();
        private List<QuestCompleteCallback> m_questCompleteCallbacks = new List<QuestCompleteCallback>();
        private List<QuestCollectedCallback> m_questCollectedCallbacks = new List<QuestCollectedCallback>();
        private List<QuestFailedCallback> m_questFailedCallbacks = new List<QuestFailedCallback>();
        private List<SaveTriggerCallback> m_saveTriggerCallbacks = new List<SaveTriggerCallback>();
        

        /// <summary>
        /// Quest definitions, filled only by AddQuestDataToList and searched linearly by the lookup
        /// methods.
        /// </summary>
        private List<QuestData> m_quests = new List<QuestData>();

        public void AddQuestStartCallback(QuestStartCallback callback)
        {
            m_questStartCallbacks.Add(callback);
        }

        public void AddVariableAdjustCallback(VariableAdjustCallback callback)
        {
            m_varAdjustCallbacks.Add(callback);
        }

        public void AddRewardCallback(RewardCallback callback)
        {
            m_rewardCallbacks.Add(callback);
        }

        public void AddEventCallback(QuestEventCallback callback)
        {
            m_eventCallbacks.Add(callback);
        }

        public void AddGoalCompleteCallback(GoalCompleteCallback callback)
        {
            m_goalCompleteCallbacks.Add(callback);
        }

        public void AddGoalResetCallback(GoalResetCallback callback)
        {
            m_goalResetCallbacks.Add(callback);
        }

        public void AddQuestCompleteCallback(QuestCompleteCallback callback)
        {
            m_questCompleteCallbacks.Add(callback);
        }

        public void AddQuestCollectedCallback(QuestCollectedCallback callback)
        {
            m_questCollectedCallbacks.Add(callback);
        }

        public void AddQuestFailedCallback(QuestFailedCallback callback)
        {
            m_questFailedCallbacks.Add(callback);
        }

        public void AddSaveTriggerCallback(SaveTriggerCallback callback)
        {
            m_saveTriggerCallbacks.Add(callback);
        }

        /// <summary>
        /// Wraps the save data's list, so every change to active quests is what gets serialized.
        /// </summary>
        private List<ActiveQuest> m_activeQuests
        {
            get { return m_saveData.activeQuests; }

            set { m_saveData.activeQuests = value; }
        }

        
        /// <summary>
        /// Adds a definition only if it passes every check below; any failure returns silently and
        /// leaves m_quests unchanged. A definition with an empty questName is ignored.
        /// </summary>
        public void AddQuestDataToList(QuestData quest, bool replaceDuplicate = false)
        {
            if (quest.questName.Length == 0)
            {
                return;
            }

            // A duplicate has the same questName and fileName hashes. Without replaceDuplicate the
            // new one is dropped; with it, the old index is remembered and removed only after
            // validation succeeds, so a failing replacement keeps the old entry.
            int findIndex = -1;
            for (int i = 0; i < m_quests.Count; i++)
            {
                if (quest.questName.Hash().Equals(m_quests[i].questName.Hash()) && quest.fileName.Hash().Equals(m_quests[i].fileName.Hash()))
                {
                    if (replaceDuplicate)
                    {
                        findIndex = i;
                        break;
                    }

                    return;
                }
            }

            for (int i = 0; i < quest.successOutcome.outcomeEvents.Count; i++)
            {
                if (quest.successOutcome.outcomeEvents[i].eventType.Length == 0)
                {
                    return;
                }
            }

            for (int i = 0; i < quest.failOutcome.outcomeRewards.Count; i++)
            {
                if (quest.failOutcome.outcomeRewards[i].rewardId.Length == 0)
                {
                    return;
                }
            }

            for (int i = 0; i < quest.failOutcome.outcomeVarChanges.Count; i++)
            {
                if (quest.failOutcome.outcomeVarChanges[i].variableName.Length == 0)
                {
                    return;
                }
            }

            for (int i = 0; i < quest.failOutcome.outcomeEvents.Count; i++)
            {
                if (quest.failOutcome.outcomeEvents[i].eventType.Length == 0)
                {
                    return;
                }
            }


            // Every goal needs a type name, a first hash value and a min not above its max.
            for (int i = 0; i < quest.questGoals.Count; i++)
            {
                if (quest.questGoals[i].goalTypeName.Length == 0)
                {
                    return;
                }

                if (quest.questGoals[i].goalHashValue1.Length == 0)
                {
                    return;
                }

                if (quest.questGoals[i].goalValueRangeMin > quest.questGoals[i].goalValueRangeMax)
                {
                    return;
                }

                // goalRevealIndex must point to an earlier goal or be negative. Goal 0 therefore
                // must have a negative reveal index; for example, goal 2 may use 0, 1 or -1 but
                // not 2.
                if (quest.questGoals[i].goalRevealIndex >= quest.questGoals.Count)
                {
                    return;
                }

                if (quest.questGoals[i].goalRevealIndex >= i)
                {
                    return;
                }

                //Validate goal completions.
                for (int j = 0; j < quest.questGoals[i].goalCompletionOutcome.outcomeRewards.Count; j++)
                {
                    if (quest.questGoals[i].goalCompletionOutcome.outcomeRewards[j].rewardId.Length == 0)
                    {
                        return;
                    }
                }

                for (int j = 0; j < quest.questGoals[i].goalCompletionOutcome.outcomeVarChanges.Count; j++)
                {
                    if (quest.questGoals[i].goalCompletionOutcome.outcomeVarChanges[j].variableName.Length == 0)
                    {
                        return;
                    }
                }

                for (int j = 0; j < quest.questGoals[i].goalCompletionOutcome.outcomeEvents.Count; j++)
                {
                    if (quest.questGoals[i].goalCompletionOutcome.outcomeEvents[j].eventType.Length == 0)
                    {
                        return;
                    }
                }
            }

            if (findIndex >= 0)
            {
                m_quests.RemoveAt(findIndex);
            }

            // A replacement is appended at the end rather than put back at its old position.
            m_quests.Add(quest);
        }

        /// <summary>
        /// Returns the live list, not a copy; callers that modify it change the saved state.
        /// </summary>
        public List<ActiveQuest> GetActiveQuests()
        {
            return m_activeQuests;
        }

        public List<QuestData> GetQuests()
        {
            return m_quests;
        }

        public int NumActiveQuests()
        {
            return m_activeQuests.Count;
        }

        /// <summary>
        /// Counts the active quests for which hasAvailableProjectGoal is true.
        /// </summary>
        public int NumActiveAvailableProjects()
        {
            int availableProjects = 0;

            foreach (ActiveQuest activeQuest in m_activeQuests)
            {
                if (activeQuest.hasAvailableProjectGoal())
                {
                    availableProjects++;
                }
            }

            return availableProjects;
        }

        /// <summary>
        /// For evergreen quests with an absolute time whose first goal is still Incomplete, parses
        /// that goal's first hash value as an integer and schedules a notification at that value
        /// minus 600. Values that do not parse are skipped.
        /// </summary>
        public void AddEvergreenNotification()
        {
            for (int i = 0; i < m_activeQuests.Count; i++)
            {
                if (m_activeQuests[i].evergreenQuest != null && m_activeQuests[i].evergreenQuest.absoluteTime && m_activeQuests[i].activeGoals.Count > 0 && m_activeQuests[i].activeGoals[0].currentStatus == GoalStatus.Incomplete)
                {
                    int evergreenTime = 0;
                    if (int.TryParse(m_activeQuests[i].activeGoals[0].evergreenGoal.goalHashValue1, out evergreenTime))
                    {
                        StarGameManager.Instance.GetComponent<StarNotificationManager>().AddEvergreenNotification(evergreenTime - 600);
                    }
                }
            }
        }

        /// <summary>
        /// Definitions must already be in m_quests when this runs; otherwise every non-evergreen
        /// saved quest fails to match and is removed.
        /// </summary>
        public void Initialize()
        {     
            if(StarProtoBufSerialization.Exists())
            {
                m_saveData = new SSaveData();
                StarProtoBufSerialization.Instance.RegisterAndLoadSaveData("QDSD", "QUEST_MANAGER_DATA", m_saveData);
            }

            for (int i = 0; i < m_activeQuests.Count; i++)
            {
                ActiveQuest quest = m_activeQuests[i];

                bool questFound = false;

                // An evergreen quest carries its own definition, so it links to that definition
                // directly without searching m_quests.
                if (quest.evergreenQuest != null)
                {
                    questFound = true;
                    quest.linkedQuest = quest.evergreenQuest;
                    // Goals are linked by position: saved goal j takes definition goal j, so saved
                    // goals must stay in the definition's order.
                    for (int j = 0; j < quest.activeGoals.Count; j++)
                    {
                        quest.activeGoals[j].linkedGoal = quest.evergreenQuest.questGoals[j];
                    }

                    SetGoalInfo(quest);
                }

                if (!questFound)
                {
                    for (int j = 0; j < m_quests.Count; j++)
                    {
                        // Saved quests are matched by idHash, which StartQuest sets from
                        // fileName.Hash(), not from the quest name.
                        if (quest.idHash == m_quests[j].fileName.Hash())
                        {
                            questFound = true;
                            quest.linkedQuest = m_quests[j];
                            for (int k = 0; k < quest.activeGoals.Count; k++)
                            {
                                quest.activeGoals[k].linkedGoal = m_quests[j].questGoals[k];
                            }

                            // SetGoalInfo is rerun after loading because links are rebuilt from
                            // the definitions, which need their project-derived values filled in
                            // again.
                            SetGoalInfo(quest);
                            break;
                        }
                    }
                }

                if (!questFound)
                {
                    // Decrementing i makes the loop revisit the index that the removal shifted
                    // down.
                    m_activeQuests.RemoveAt(i--);
                }
            }
        }

        /// <summary>
        /// Clears the definitions and the static active list; the SSaveData object itself is kept.
        /// </summary>
        protected override void Cleanup()
        {
            m_quests.Clear();
            m_activeQuests.Clear();

            base.Cleanup();
        }

        /// <summary>
        /// Looks up by questName hash. GetActiveQuestById instead compares against idHash, which is
        /// a fileName hash, so the same id may not work for both.
        /// </summary>
        public QuestData GetQuestById(int id)
        {
            for (int i = 0; i < m_quests.Count; i++)
            {
                if (id == m_quests[i].questName.Hash())
                {
                    return m_quests[i];
                }
            }

            return null;
        }

        /// <summary>
        /// Matches the definition's explicit questId field rather than any hash.
        /// </summary>
        public QuestData GetQuestByManualId(int id)
        {
            for (int i = 0; i < m_quests.Count; i++)
            {
                if (id == m_quests[i].questId)
                {
                    return m_quests[i];
                }
            }

            return null;
        }

        public ActiveQuest GetActiveQuestById(int id)
        {
            for (int i = 0; i < m_activeQuests.Count; i++)
            {
                if (m_activeQuests[i].idHash == id)
                {
                    return m_activeQuests[i];
                }
            }

            return null;
        }


        /// <summary>
        /// Checks only the success outcome's rewards of the first definition whose questName hash
        /// matches; an unknown id gives false.
        /// </summary>
        public bool QuestHasRewards(int id)
        {
            for (int i = 0; i < m_quests.Count; i++)
            {
                if (m_quests[i].questName.Hash() == id)
                {
                    return m_quests[i].successOutcome.outcomeRewards.Count > 0;
                }
            }

            return false;
        }

        /// <summary>
        /// An unknown quest, or a goal whose type and first hash match none of the quest's goals,
        /// reports Incomplete rather than an error value.
        /// </summary>
        public GoalStatus GetGoalStatus(int questId, int typeHash, int secondaryHash)
        {
            ActiveQuest foundActiveQuest = null;
            for (int i = 0; i < m_activeQuests.Count; i++)
            {
                if (m_activeQuests[i].idHash == questId)
                {
                    foundActiveQuest = m_activeQuests[i];
                    break;
                }
            }

            if (foundActiveQuest == null)
            {
                return GoalStatus.Incomplete;
            }
            
            for (int i = 0; i < foundActiveQuest.activeGoals.Count; i++)
            {
                if (foundActiveQuest.activeGoals[i].linkedGoal.goalTypeName.Hash() == typeHash &&
                    foundActiveQuest.activeGoals[i].linkedGoal.goalHashValue1.Hash() == secondaryHash)
                {
                    return foundActiveQuest.activeGoals[i].currentStatus;
                }
            }

            return GoalStatus.Incomplete;
        }

        /// <summary>
        /// Returns 0 both for an unknown quest and for a quest with no completed goals.
        /// </summary>
        public int GetNumGoalsCompleted(int questId)
        {
            for (int i = 0; i < m_activeQuests.Count; i++)
            {
                if (m_activeQuests[i].idHash == questId)
                {
                    int numCompleted = 0;
                    for (int j = 0; j < m_activeQuests[i].activeGoals.Count; j++)
                    {
                        if (m_activeQuests[i].activeGoals[j].currentStatus == GoalStatus.Complete)
                        {
                            numCompleted++;
                        }
                    }

                    return numCompleted;
                }
            }

            return 0;
        }

        /// <summary>
        /// The save flag is set before any early return, so a call that starts nothing still marks
        /// data for saving.
        /// </summary>
        public void StartQuest(int id)
        {
            m_saveData.markForSave = true;

            // This check catches only ids that are fileName hashes, because idHash is a fileName
            // hash.
            for (int i = 0; i < m_activeQuests.Count; i++)
            {
                if (m_activeQuests[i].idHash == id)
                {
                    return;
                }
            }

            QuestData newQuestData = null;
            // The id is tried first as a questName hash and then as a fileName hash, so callers
            // may pass either.
            for (int i = 0; i < m_quests.Count; i++)
            {
                if (m_quests[i].questName.Hash() == id)
                {
                    newQuestData = m_quests[i];
                    break;
                }
            }

            if (newQuestData == null)
            {
                for (int i = 0; i < m_quests.Count; i++)
                {
                    if (m_quests[i].fileName.Hash() == id)
                    {
                        newQuestData = m_quests[i];
                        break;
                    }
                }
            }

            if (newQuestData == null)
            {
                return;
            }

            // A second duplicate check by fileName covers a quest found by questName hash while an
            // instance is already active.
            for (int i = 0; i < m_activeQuests.Count; i++)
            {
                if (newQuestData.fileName.Equals(m_activeQuests[i].linkedQuest.fileName))
                {
                    return;
                }
            }    

            ActiveQuest newQuest = new ActiveQuest();

            newQuest.linkedQuest = newQuestData;
            // A fileName containing "evergreen" marks the quest and each of its goals as
            // evergreen, which lets Initialize relink them without searching the catalogue.
            if (newQuestData.fileName.Contains("evergreen"))
            {
                newQuest.evergreenQuest = newQuestData;
            }
            newQuest.idHash = newQuestData.fileName.Hash();
            newQuest.startTime = gtHelpers.GetCurrentTimeSeconds();

            for (int i = 0; i < newQuestData.questGoals.Count; i++)
            {
                ActiveGoal newGoal = new ActiveGoal();

                newGoal.linkedGoal = newQuestData.questGoals[i];
                if (newQuestData.fileName.Contains("evergreen"))
                {
                    newGoal.evergreenGoal = newQuestData.questGoals[i];
                }
                // Goals with a negative reveal index start Incomplete; all others start Hidden.
                // Validation guarantees goal 0 is always Incomplete.
                newGoal.currentStatus = newGoal.linkedGoal.goalRevealIndex < 0? GoalStatus.Incomplete: GoalStatus.Hidden;
                newGoal.progressCount = 0;

                newQuest.activeGoals.Add(newGoal);
            }

            // Goal info is filled in before the quest is added and before the start callbacks run,
            // so listeners see the final goal values.
            SetGoalInfo(newQuest);

            m_activeQuests.Add(newQuest);

            for (int i = 0; i < m_questStartCallbacks.Count; i++)
            {
                m_questStartCallbacks[i].Invoke(newQuest);
            }

            for (int i = 0; i < m_saveTriggerCallbacks.Count; i++)
            {
                m_saveTriggerCallbacks[i].Invoke();
            }
        }

        /// <summary>
        /// Applies an outcome in a fixed order: variable changes, then rewards, then events. Each
        /// item goes to every registered callback of its kind.
        /// </summary>
        public void HandleOutcome(QuestOutcome outcome, ActiveQuest quest)
        {
            for (int i = 0; i < outcome.outcomeVarChanges.Count; i++)
            {
                for (int j = 0; j < m_varAdjustCallbacks.Count; j++)
                {
                    m_varAdjustCallbacks[j].Invoke(outcome.outcomeVarChanges[i]);
                }
            }

            for (int i = 0; i < outcome.outcomeRewards.Count; i++)
            {
                for (int j = 0; j < m_rewardCallbacks.Count; j++)
                {
                    m_rewardCallbacks[j].Invoke(outcome.outcomeRewards[i]);
                }

                // Reward analytics are sent only when the analytics singleton exists; the rewards
                // themselves are still dispatched either way.
                if (StarAnalytics.exists())
                {
                    StarAnalyticsEvents.SourceEvent(outcome.outcomeRewards[i].rewardId, "todo", quest.linkedQuest.fileName, outcome.outcomeRewards[i].rewardAmount);
                }
            }

            for (int i = 0; i < outcome.outcomeEvents.Count; i++)
            {
                // Events of this one reserved type start the quest named by the hash of their
                // first parameter and trigger a save; every other event type goes to the event
                // callbacks.
                if (outcome.outcomeEvents[i].eventType.Hash() == "TODO".Hash())
                {
                    StartQuest(outcome.outcomeEvents[i].eventParams[0].Hash());
                    for (int j = 0; j < m_saveTriggerCallbacks.Count; j++)
                    {
                        m_saveTriggerCallbacks[j].Invoke();
                    }
                }
                else
                {
                    for (int j = 0; j < m_eventCallbacks.Count; j++)
                    {
                        m_eventCallbacks[j].Invoke(outcome.outcomeEvents[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Walks quests from last to first, so a quest removed during a callback does not shift
        /// indexes still to be visited.
        /// </summary>
        public void GoalProgressCheck(int typeId, int dataHash1, int dataHash2 = 0, int rangeValue = 0)
        {
            for (int i = m_activeQuests.Count - 1; i >= 0; i--)
            {
                ActiveQuest quest = m_activeQuests[i];

                for (int j = 0; j < quest.activeGoals.Count; j++)
                {
                    ActiveGoal goal = quest.activeGoals[j];

                    // Complete and Hidden goals are skipped; only the first Incomplete goal of
                    // each quest is tested, because the loop breaks after it.
                    if (goal.currentStatus != GoalStatus.Incomplete)
                    {
                        continue;
                    }

                    // Type and first hash must match. The second hash matters only if the goal
                    // defines one. A zero min means no range check; otherwise rangeValue must lie
                    // within [min, max], with max above 0. For example, min 5 and max 10 accept 7
                    // but reject 12.
                    if (goal.linkedGoal.goalTypeName.Hash() == typeId &&
                        goal.linkedGoal.goalHashValue1.Hash() == dataHash1 &&
                        (goal.linkedGoal.goalHashValue2.Length == 0 ||
                         goal.linkedGoal.goalHashValue2.Hash() == dataHash2) &&
                        (goal.linkedGoal.goalValueRangeMin == 0 ||
                         (goal.linkedGoal.goalValueRangeMin > 0 && goal.linkedGoal.goalValueRangeMin <= rangeValue)) &&
                        (goal.linkedGoal.goalValueRangeMin == 0 ||
                         (goal.linkedGoal.goalValueRangeMax > 0 && goal.linkedGoal.goalValueRangeMax >= rangeValue)))
                    {
                        m_saveData.markForSave = true;

                        goal.progressCount++;

                        // Each matching call adds one to the goal's progress; with a completion
                        // requirement of 3, the third match completes the goal.
                        if (goal.progressCount >= goal.linkedGoal.goalCompletionRequirement)
                        {
                            CompleteGoal(quest, goal);
                        }

                        for (int k = 0; k < m_saveTriggerCallbacks.Count; k++)
                        {
                            m_saveTriggerCallbacks[k].Invoke();
                        }
                    }

                    break;
                }
            }
        }

        /// <summary>
        /// Ignores goals whose type is not "time"; for time goals it counts one tick toward
        /// goalCompletionRequirement.
        /// </summary>
        public void CheckGoalTimeProgress(ActiveQuest checkQuest, ActiveGoal timeGoal)
        {
            if (timeGoal.linkedGoal.goalTypeName == "time")
            {
                timeGoal.progressCount++;

                if (timeGoal.progressCount >= timeGoal.linkedGoal.goalCompletionRequirement)
                {
                    CompleteGoal(checkQuest, timeGoal);
                }

                for (int i = 0; i < m_saveTriggerCallbacks.Count; i++)
                {
                    m_saveTriggerCallbacks[i].Invoke();
                }
            }
        }

        /// <summary>
        /// The outcome and the goal-complete callbacks run before the status becomes Complete, so
        /// those callbacks still see the goal's previous status.
        /// </summary>
        public void CompleteGoal(ActiveQuest activeQuest, ActiveGoal goal)
        {
            m_saveData.markForSave = true;

            HandleOutcome(goal.linkedGoal.goalCompletionOutcome,  activeQuest);
            for (int i = 0; i < m_goalCompleteCallbacks.Count; i++)
            {
                m_goalCompleteCallbacks[i].Invoke(goal);
            }

            goal.currentStatus = GoalStatus.Complete;

            // The quest-complete callbacks fire when every goal is complete, but the quest stays
            // active until CollectQuest removes it.
            if (GetNumGoalsCompleted(activeQuest.idHash) >=
                activeQuest.activeGoals.Count)
            {
                for (int i = 0; i < m_questCompleteCallbacks.Count; i++)
                {
                    m_questCompleteCallbacks[i].Invoke(activeQuest);
                }
            }
        }

        /// <summary>
        /// Collecting needs every goal to be Complete. The success outcome is applied once and the
        /// quest is removed; an unknown or unfinished quest is left as it is.
        /// </summary>
        public void CollectQuest(int questId)
        {
            m_saveData.markForSave = true;
            
            ActiveQuest foundQuest = null;
            for (int i = 0; i < m_activeQuests.Count; i++)
            {
                if (questId == m_activeQuests[i].idHash)
                {
                    foundQuest = m_activeQuests[i];
                    break;
                }
            }

            if (foundQuest == null || GetNumGoalsCompleted(foundQuest.idHash) < foundQuest.activeGoals.Count)
            {
                return;
            }

            HandleOutcome(foundQuest.linkedQuest.successOutcome, foundQuest);
            
            for (int i = 0; i < m_questCollectedCallbacks.Count; i++)
            {
                m_questCollectedCallbacks[i].Invoke(foundQuest);
            }

            m_activeQuests.Remove(foundQuest);

            for (int i = 0; i < m_saveTriggerCallbacks.Count; i++)
            {
                m_saveTriggerCallbacks[i].Invoke();
            }
        }

        /// <summary>
        /// Resets only the first goal in the quest that matches the type hash and first hash,
        /// setting it back to Incomplete with zero progress, then returns.
        /// </summary>
        public void ResetGoal(int questId, int typeId, int dataHash)
        {
            m_saveData.markForSave = true;

            for (int i = 0; i < m_activeQuests.Count; i++)
            {
                if (m_activeQuests[i].idHash == questId)
                {
                    for (int j = 0; j < m_activeQuests[i].activeGoals.Count; j++)
                    {
                        if (m_activeQuests[i].activeGoals[j].linkedGoal.goalTypeName.Hash() == typeId &&
                            m_activeQuests[i].activeGoals[j].linkedGoal.goalHashValue1.Hash() == dataHash)
                        {
                            m_activeQuests[i].activeGoals[j].currentStatus = GoalStatus.Incomplete;
                            m_activeQuests[i].activeGoals[j].progressCount = 0;
                            for (int k = 0; k < m_goalResetCallbacks.Count; k++)
                            {
                                m_goalResetCallbacks[k].Invoke(m_activeQuests[i].activeGoals[j]);
                            }

                            for (int k = 0; k < m_saveTriggerCallbacks.Count; k++)
                            {
                                m_saveTriggerCallbacks[k].Invoke();
                            }
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// UInt32.MaxValue stands for no time limit. It is returned for a null quest, a failTime of
        /// 0, or a quest whose goals are all complete.
        /// </summary>
        public UInt32 GetQuestTimeRemaining(ActiveQuest quest)
        {
            if (quest == null)
            {
                return UInt32.MaxValue;
            }

            int numComplete = 0;

            for (int i = 0; i < quest.activeGoals.Count; i++)
            {
                if (quest.activeGoals[i].currentStatus == GoalStatus.Complete)
                {
                    numComplete++;
                }
            }

            if (quest.linkedQuest.failTime == 0 || numComplete >= quest.activeGoals.Count)
            {
                return UInt32.MaxValue;
            }

            UInt32 currentTime = gtHelpers.GetCurrentTimeSeconds();
            // An absolute failTime is a timestamp. A relative failTime counts from startTime: for
            // example, start 1000, failTime 300 and current time 1200 leave 100 seconds, and 1300
            // or later gives 0.
            if (quest.linkedQuest.absoluteTime)
            {
                if (currentTime >= (uint)quest.linkedQuest.failTime)
                {
                    return 0;
                }

                return (uint)quest.linkedQuest.failTime - currentTime;
            }
            else
            {
                if (currentTime >= (uint)((int)quest.startTime + quest.linkedQuest.failTime))
                {
                    return 0;
                }

                return quest.startTime + (uint)quest.linkedQuest.failTime - currentTime;
            }
        }

        /// <summary>
        /// A quest with no time left has its fail outcome applied, receives the failed callbacks
        /// and is removed. The i-- keeps the next quest from being skipped.
        /// </summary>
        public void CheckQuestExpiries()
        {
            for (int i = 0; i < m_activeQuests.Count; i++)
            {
                ActiveQuest quest = m_activeQuests[i];

                if (GetQuestTimeRemaining(quest) == 0)
                {
                    HandleOutcome(quest.linkedQuest.failOutcome, quest);

                    for (int j = 0; j < m_questFailedCallbacks.Count; j++)
                    {
                        m_saveData.markForSave = true;
                        m_questFailedCallbacks[j].Invoke(quest);
                    }

                    m_activeQuests.RemoveAt(i--);

                    for (int j = 0; j < m_saveTriggerCallbacks.Count; j++)
                    {
                        m_saveTriggerCallbacks[j].Invoke();
                    }
                }
            }
        }

        /// <summary>
        /// Measures elapsed time from StartTime against the goal's first hash value read as
        /// seconds. For example, start 1000, current time 1050 and goal "120" give 70. A value that
        /// does not parse gives 0, so it counts as expired.
        /// </summary>
        public UInt32 GetGoalTimeRemaining(ActiveGoal goal, UInt32 StartTime)
        {
            if (goal == null)
            {
                return UInt32.MaxValue;
            }

            // Non-time goals and completed goals return MaxValue, so CheckTimeGoals can treat 0 as
            // a time goal running out.
            if (goal.currentStatus == GoalStatus.Complete || goal.linkedGoal.goalTypeName.Equals("time") == false)
            {
                return UInt32.MaxValue;
            }

            UInt32 CurrentTime = gtHelpers.GetCurrentTimeSeconds() - StartTime;
            UInt32 GoalTime = 0;

            if (UInt32.TryParse(goal.linkedGoal.goalHashValue1, out GoalTime))
            {
                if (CurrentTime >= GoalTime)
                {
                    return 0;
                }

                return GoalTime - CurrentTime;
            }

            return 0;
        }

        /// <summary>
        /// For each quest only the first Incomplete goal is checked, matching the goal order that
        /// GoalProgressCheck follows.
        /// </summary>
        public void CheckTimeGoals()
        {
            for (int i = 0; i < m_activeQuests.Count; i++)
            {
                ActiveQuest quest = m_activeQuests[i];

                for (int j = 0; j < quest.activeGoals.Count; j++)
                {
                    if (quest.activeGoals[j].currentStatus == GoalStatus.Incomplete)
                    {
                        UInt32 newTime = GetGoalTimeRemaining(quest.activeGoals[j], quest.startTime);

                        if (newTime == 0)
                        {
                            if (quest.activeGoals[j].linkedGoal.goalTypeName.Equals("time"))
                            {
                                // When the goal's second hash matches "phone_call", a
                                // "<fileName>_call" variable is set once; finishTimer later
                                // removes it.
                                if (quest.activeGoals[j].linkedGoal.goalHashValue2.Hash() == "phone_call".Hash() && !gtVariableTable.ValueExists(quest.linkedQuest.fileName + "_call"))
                                {
                                    gtVariableTable.SetValue(quest.linkedQuest.fileName + "_call", 1);
                                }
                            }

                            Instance.CheckGoalTimeProgress(quest, quest.activeGoals[j]);
                        }

                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Fires the quest-complete callbacks again for every fully completed active quest on each
        /// call; nothing records that they already fired.
        /// </summary>
        public void CheckCompletedQuests()
        {
            for (int i = 0; i < m_activeQuests.Count; i++)
            {
                ActiveQuest quest = m_activeQuests[i];
                
                if (GetNumGoalsCompleted(quest.idHash) >= quest.activeGoals.Count)
                {
                    for (int j = 0; j < m_questCompleteCallbacks.Count; j++)
                    {
                        m_questCompleteCallbacks[j].Invoke(quest);
                    }
                }
            }
        }

        /// <summary>
        /// Walks goals from last to first. A "project" goal first has its first value filled in
        /// from the variable table and then stores its role's timeSeconds. Each earlier time goal
        /// whose first value is "project_time" then takes the time from the nearest later project
        /// goal, or string.Empty if no project goal follows.
        /// </summary>
        public static void SetGoalInfo(ActiveQuest p_Quest)
        {
            m_saveData.markForSave = true;

            string projValue = string.Empty;

            for (int i = p_Quest.activeGoals.Count - 1; i >= 0; i--)
            {
                if (p_Quest.activeGoals[i].linkedGoal.goalTypeName.Equals("time") && p_Quest.activeGoals[i].linkedGoal.goalHashValue1.Equals("project_time"))
                {
                    // This writes into the shared definition goal, so every active quest linked to
                    // that definition sees the new value.
                    p_Quest.activeGoals[i].linkedGoal.goalHashValue1 = projValue;
                }

                if (p_Quest.activeGoals[i].linkedGoal.goalTypeName.Equals("project"))
                {
                    p_Quest.activeGoals[i].linkedGoal.goalHashValue1 = gtVariableTable.FillInString(p_Quest.activeGoals[i].linkedGoal.goalHashValue1);
                    SProjectDef projectDef = ProjectManager.Instance.GetProjectDefByName(p_Quest.activeGoals[i].linkedGoal.goalHashValue1.Hash());

                    SProjectRole projectRole = ProjectManager.Instance.GetRoleById(projectDef.roleName);

                    projValue = projectRole.timeSeconds.ToString();
                }
            }
        }

        /// <summary>
        /// Counts one chat_task step for the goal keyed by the event's first parameter, then
        /// requests a save through the game manager.
        /// </summary>
        public static void finishTask(QuestEventData eventData = null)
        {
            if (gtSingleton<QuestDataManager>.Exists())
            {
                gtSingleton<QuestDataManager>.Instance.GoalProgressCheck("chat_task".Hash(), eventData.eventParams[0].Hash(),0, 0);

                StarGameManager.Instance.DemandSave(false);
            }
        }

        /// <summary>
        /// Clears the "&lt;fileName&gt;_call" variable set in CheckTimeGoals. It then completes the
        /// first unfinished time goal of each UI-listed quest with that fileName directly,
        /// bypassing the progress count.
        /// </summary>
        public static void finishTimer(QuestEventData eventData)
        {
            gtVariableTable.RemoveValue(eventData.eventParams[0] + "_call");

            for (int i = 0; i < gtSingleton<QuestUIManager>.Instance.m_goals.Count; i++)
            {
                if (gtSingleton<QuestUIManager>.Instance.m_goals[i].goalData.linkedQuest.fileName == eventData.eventParams[0])
                {
                    for (int j = 0; j < gtSingleton<QuestUIManager>.Instance.m_goals[i].goalData.activeGoals.Count; j++)
                    {
                        if (gtSingleton<QuestUIManager>.Instance.m_goals[i].goalData.activeGoals[j].linkedGoal.goalTypeName.Equals("time") && gtSingleton<QuestUIManager>.Instance.m_goals[i].goalData.activeGoals[j].currentStatus != GoalStatus.Complete)
                        {
                            gtSingleton<QuestDataManager>.Instance.CompleteGoal(gtSingleton<QuestUIManager>.Instance.m_goals[i].goalData, gtSingleton<QuestUIManager>.Instance.m_goals[i].goalData.activeGoals[j]);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Starts the quest named by the event's first parameter, and only when the manager
        /// singleton exists.
        /// </summary>
        public static void TODOEvent(QuestEventData eventData)
        {
            if (gtSingleton<QuestDataManager>.Exists())
            {
                gtSingleton<QuestDataManager>.Instance.StartQuest(eventData.eventParams[0].Hash());
            }
        }
        
    }
}
