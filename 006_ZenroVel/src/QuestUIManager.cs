/*
 * Mirrors the quest manager's active quests into a local list of entries and passes quest changes
 * on to the star goals HUD, the quest event handler and the game manager. Initialize registers one
 * callback per quest notification. It then replays every active quest, and every goal already
 * marked complete, through the same handlers that live notifications use. SetQuestUiObject repeats
 * that replay once, but only after Initialize has run. m_goals is the shared list those handlers
 * search by reference, while m_completedQuests queues finished quests that carry rewards, read
 * from the front by GetNextCompletedQuest.
 */
using System.Collections.Generic;
using pellaNo;
using pellaNo.UI;
using pellaNo.Objects;
using pellaNo.Manager;
using UnityEngine;

public class QuestUIManager : gtSingleton<QuestUIManager>
{
    /// <summary>
    /// One tracked quest: its data, plus the scene object and goal display that touch handling,
    /// reset and removal look up. Entries created by QuestGotStarted set only the quest data, so
    /// those two stay null.
    /// </summary>
    public class GoalItem
    {
        public GameObject goalItem;
        public StarGoalUIObject goalDisplayObject;
        public ActiveQuest goalData;
    }

    private gtCanvas m_questUICanvas;
    private bool m_initialized = false;
    /// <summary>
    /// Latch set by the first non-null object passed to SetQuestUiObject; every later call returns
    /// at once.
    /// </summary>
    private bool m_uiObjSet = false;

    public List<GoalItem> m_goals = new List<GoalItem>();

    public List<ActiveQuest> m_completedQuests = new List<ActiveQuest>();

    public ActiveQuest m_savedQuest;

    public void SetQuestUiObject(GameObject objectForUi)
    {
        // The object itself is never stored. A non-null argument only trips the one-time latch
        // and, when Initialize has already run, replays the active quests.
        if (objectForUi == null || m_uiObjSet)
        {
            return;
        }

        m_uiObjSet = true;

        if (m_initialized && gtSingleton<pellaNo.Manager.QuestDataManager>.Exists())
        {
            List<ActiveQuest> activeQuests = gtSingleton<pellaNo.Manager.QuestDataManager>.Instance.GetActiveQuests();
            for (int i = 0; i < activeQuests.Count; i++)
            {
                // AddQuest drops a quest it already tracks by file name, but the HUD call and the
                // goal completion calls still run again for each replayed quest.
                QuestGotStarted(activeQuests[i]);
                for (int k = 0; k < activeQuests[i].activeGoals.Count; k++)
                {
                    if (activeQuests[i].activeGoals[k].currentStatus == GoalStatus.Complete)
                    {
                        this.QuestGoalCompleted(activeQuests[i].activeGoals[k]);
                    }
                }
            }
        }
    }

    public void Initialize()
    {
        if (m_initialized)
        {
            return;
        }

        // Callbacks are registered only when the quest manager exists. m_initialized is set below
        // either way, so a later call does not retry registration.
        if (gtSingleton<pellaNo.Manager.QuestDataManager>.Exists())
        {
            gtSingleton<pellaNo.Manager.QuestDataManager>.Instance.AddQuestStartCallback(this.QuestGotStarted);
            gtSingleton<pellaNo.Manager.QuestDataManager>.Instance.AddGoalCompleteCallback(this.QuestGoalCompleted);
            gtSingleton<pellaNo.Manager.QuestDataManager>.Instance.AddGoalResetCallback(this.QuestGoalReset);
            gtSingleton<pellaNo.Manager.QuestDataManager>.Instance.AddQuestCompleteCallback(this.QuestCompleted);
            gtSingleton<pellaNo.Manager.QuestDataManager>.Instance.AddQuestCollectedCallback(this.QuestCollected);
            gtSingleton<pellaNo.Manager.QuestDataManager>.Instance.AddQuestFailedCallback(this.QuestFailed);
            gtSingleton<pellaNo.Manager.QuestDataManager>.Instance.AddVariableAdjustCallback(this.QuestChangedVar);
            gtSingleton<pellaNo.Manager.QuestDataManager>.Instance.AddRewardCallback(this.QuestRewarded);
            gtSingleton<pellaNo.Manager.QuestDataManager>.Instance.AddEventCallback(this.QuestTriggeredEvent);
            gtSingleton<pellaNo.Manager.QuestDataManager>.Instance.AddSaveTriggerCallback(this.QuestTriggerSave);
        }

        m_initialized = true;

        // Replays state that existed before registration: it starts each active quest, then
        // re-applies goals already complete so that hidden goals they reveal are unlocked and the
        // HUD shows them.
        if (gtSingleton<pellaNo.Manager.QuestDataManager>.Exists())
        {
            List<ActiveQuest> activeQuests = gtSingleton<pellaNo.Manager.QuestDataManager>.Instance.GetActiveQuests();
            for (int i = 0; i < activeQuests.Count; i++)
            {
                QuestGotStarted(activeQuests[i]);
                for (int k = 0; k < activeQuests[i].activeGoals.Count; k++)
                {
                    if (activeQuests[i].activeGoals[k].currentStatus == GoalStatus.Complete)
                    {
                        this.QuestGoalCompleted(activeQuests[i].activeGoals[k]);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Peeks at the oldest queued completed quest without removing it; returns null when the list
    /// is empty or its head is null.
    /// </summary>
    public ActiveQuest GetNextCompletedQuest()
    {
        if (m_completedQuests != null && m_completedQuests.Count > 0 && m_completedQuests[0] != null)
        {
            return m_completedQuests[0];
        }
        return null;
    }

    /// <summary>
    /// Adds the entry unless one with the same linked quest file name is already tracked, so
    /// starting a quest twice keeps a single entry.
    /// </summary>
    private void AddQuest(GoalItem p_Item)
    {
        for (int i = 0; i < m_goals.Count; i++)
        {
            if (m_goals[i].goalData.linkedQuest.fileName == p_Item.goalData.linkedQuest.fileName)
            {
                return;
            }
        }

        m_goals.Add(p_Item);
    }

    private void QuestGotStarted(ActiveQuest quest)
    {
        GoalItem item = new GoalItem();
        item.goalData = quest;
        AddQuest(item);

        // The HUD is updated only when it exists. The entry in m_goals is kept either way, so
        // later goal notifications can still find the quest.
        if (StarGoalsHud.Instance != null)
        {
            StarGoalsHud.Instance.AddQuest(quest);
            StarGoalsHud.Instance.SetHighestPriorityQuest();
        }
    }

    /// <summary>
    /// Expands or collapses the goal box whose object was touched, and slides every entry below it
    /// by the box height less 40 over 500 ms. With a Height of 200, the following entries move down
    /// 160 on open and back up 160 on close.
    /// </summary>
    private void GoalNodeTouched(gtEvent pEvent)
    {
        gtTouchEvent newEvent = (gtTouchEvent)pEvent;

        for (int i = 0; i < m_goals.Count; i++)
        { 
            if (ReferenceEquals(newEvent.Target, m_goals[i].goalItem))
            {
                float ypos = m_goals[i].goalDisplayObject.Height - 40;
                if (m_goals[i].goalDisplayObject.CurrentState == GoalUIState.Closed)
                {
                    m_goals[i].goalDisplayObject.OpenBox();
                    for (int j = i + 1; j < m_goals.Count; j++)
                    {
                        gtTweener.AddTween(m_goals[j].goalDisplayObject.background, 500, gtTweener.EProgressStyle.EaseInOut, true).TweenY(m_goals[j].goalDisplayObject.background.transform.localPosition.y - ypos);
                    }
                }
                else if (m_goals[i].goalDisplayObject.CurrentState == GoalUIState.Open)
                {
                    m_goals[i].goalDisplayObject.CloseBox();
                    for (int j = i + 1; j < m_goals.Count; j++)
                    {
                        gtTweener.AddTween(m_goals[j].goalDisplayObject.background, 500, gtTweener.EProgressStyle.EaseInOut, true).TweenY(m_goals[j].goalDisplayObject.background.transform.localPosition.y + ypos);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Reveals goals that wait on the completed one: only goals after completedGoalIndex that are
    /// Hidden and whose goalRevealIndex equals that index become Incomplete. For example,
    /// completing goal 1 reveals a hidden goal 3 with reveal index 1, while goal 0 is not looked
    /// at.
    /// </summary>
    private void UpdateHiddenGoals(int completedGoalIndex, ActiveQuest quest)
    {
        for (int i = completedGoalIndex + 1; i < quest.activeGoals.Count; i++)
        {
            if (quest.activeGoals[i].currentStatus == GoalStatus.Hidden && quest.activeGoals[i].linkedGoal.goalRevealIndex == completedGoalIndex)
            {
                quest.activeGoals[i].currentStatus = GoalStatus.Incomplete;
            }
        }
    }

    /// <summary>
    /// Finds the goal by reference in every tracked quest. Setting its status, revealing dependent
    /// goals and updating the HUD task all happen only while the HUD exists; without the HUD the
    /// call changes nothing.
    /// </summary>
    private void QuestGoalCompleted(ActiveGoal goal)
    {
        for (int i = 0; i < m_goals.Count; i++)
        {
            for (int j = 0; j < m_goals[i].goalData.activeGoals.Count; j++)
            {
                if (ReferenceEquals(goal, m_goals[i].goalData.activeGoals[j]))
                {
                    if (StarGoalsHud.Instance != null)
                    {
                        m_goals[i].goalData.activeGoals[j].currentStatus = GoalStatus.Complete;
                        UpdateHiddenGoals(j, m_goals[i].goalData);
                        StarGoalsHud.Instance.TaskComplete(m_goals[i].goalData, m_goals[i].goalData.activeGoals[j]);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Unmarks the goal in the display box at the goal's index. The goal's currentStatus is not
    /// changed here, and entries without a display object are left alone.
    /// </summary>
    private void QuestGoalReset(ActiveGoal goal)
    {
        for (int i = 0; i < m_goals.Count; i++)
        {
            for (int j = 0; j < m_goals[i].goalData.activeGoals.Count; j++)
            {
                if (ReferenceEquals(goal, m_goals[i].goalData.activeGoals[j]))
                {
                    if (m_goals[i].goalDisplayObject != null)
                    {
                        m_goals[i].goalDisplayObject.SetGoalCompleted(j, false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// A quest whose idHash is already queued is ignored. A quest with no success rewards goes to
    /// the HUD's empty collect and is not queued. One with rewards calls the HUD's OnClickCollect
    /// and is appended, so GetNextCompletedQuest sees quests in completion order.
    /// </summary>
    private void QuestCompleted(ActiveQuest quest)
    {
        for (int i = 0; i < m_completedQuests.Count; i++)
        {
            if (m_completedQuests[i].idHash == quest.idHash)
            {
                // we already have that quest in our completed quest list, leave it
                return;
            }
        }

        if (quest.linkedQuest.successOutcome.outcomeRewards.Count == 0)
        {
            if (StarGoalsHud.Instance != null)
            {
                StarGoalsHud.Instance.OnEmptyCollect(quest);
            }
        }
        else
        {
            // open quest complete window
            if (StarGoalsHud.Instance != null)
            {
                StarGoalsHud.Instance.OnClickCollect();
            }
            m_completedQuests.Add(quest);
        }
    }

    private void QuestCollected(ActiveQuest quest)
    {
    }
    
    /// <summary>
    /// Removes the first entry with a matching idHash, then lays out the remaining entries.
    /// </summary>
    private void QuestFailed(ActiveQuest quest)
    {
        for (int i = 0; i < m_goals.Count; i++)
        {
            if (quest.idHash == m_goals[i].goalData.idHash)
            {
                if (m_goals[i].goalDisplayObject != null)
                {
                    // Tears down the display box and then the scene object, each only if present,
                    // before dropping the entry.
                    m_goals[i].goalDisplayObject.Destroy();
                }
                if (m_goals[i].goalItem != null)
                {
                    GameObject.Destroy(m_goals[i].goalItem);
                }
                m_goals.RemoveAt(i);
                break;
            }
        }

        // lay out the remaining entries
        Vector2 newPoisition = new Vector3(15, -80);
        // Entries are stacked from y -80 downward. Each takes 80 units, or its box height when
        // open: closed, then open with Height 200, then closed gives y -80, -160 and -360. Entries
        // without a scene object are skipped and take no space.
        for (int i = 0; i < m_goals.Count; i++)
        {
            if (m_goals[i].goalItem == null)
            {
                continue;
            }
            m_goals[i].goalItem.transform.localPosition = Reposition(newPoisition);
            newPoisition.y += m_goals[i].goalDisplayObject != null && m_goals[i].goalDisplayObject.CurrentState == GoalUIState.Open ? -1 * m_goals[i].goalDisplayObject.Height : -80;
        }
    }

    /// <summary>
    /// Quest variable changes go to the shared handler, which applies them to the variable table.
    /// </summary>
    private void QuestChangedVar(QuestVarChangeData varChange)
    {
        StarQuestEventHandler.VariableChange(varChange);
    }

    private void QuestRewarded(QuestRewardData reward)
    {

    }

    /// <summary>
    /// Quest events are dispatched by their event type to whichever callback was registered for it.
    /// </summary>
    private void QuestTriggeredEvent(QuestEventData qEvent)
    {
        StarQuestEventHandler.QuestEvent(qEvent);
    }

    private void QuestTriggerSave()
    {
        // A save request from the quest system goes straight to the game manager's DemandSave.
        StarGameManager.Instance.DemandSave();
    }

    /// <summary>
    /// Returns the position unchanged, so layout positions are used exactly as computed.
    /// </summary>
    private Vector2 Reposition(Vector2 vector)
    {
        return vector;
    }
}
