/*
 * Drives the quest HUD, which switches between a single tracked-quest panel and a sliding list of
 * every quest. Quest data and list views are added and removed together, and the view list is
 * re-sorted by PrioritizeQuests whenever quests or objectives change. The top entry is then often
 * made the tracked quest through SetToCurrentQuest. The pinned quest lives in the variable table
 * under "pinned_quest", with -1 meaning none. Switching views runs slide tweens and blocks taps
 * until a tween's Finished handler runs. Removals queued in questsToRemove are flushed right away
 * or when the list finishes sliding out.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Linq;
using ZenroVel.Animation.Tweeners;

public class HudQuestMediatorView : MonoBehaviour, IHudQuestMediator
{
    [SerializeField]
    HudQuestView questPrefab;
    [SerializeField]
    LayoutGroup questContainer;
    [SerializeField]
    HudQuestActiveView activeQuest;
    [SerializeField]
    UIPositionTweener slideInTweener;
    [SerializeField]
    UIPositionTweener slideOutTweener;
    [SerializeField]
    FloatTweener slideInQuestsTweener;
    [SerializeField]
    FloatTweener slideOutQuestsTweener;
    [SerializeField]
    RectBoundsLinker rectLinker;
    [SerializeField]
    CanvasGroup canvasGrp;
    [SerializeField]
    QuestPriorities priorities;
    [SerializeField]
    GameObject QuestContainerHeader;
    [SerializeField]
    ScrollRect scrollRect;
    /// <summary>
    /// Holds the same quests as questViews but in insertion order; only questViews is re-sorted.
    /// </summary>
    List<HudQuestData> quests = new List<HudQuestData>();
    List<HudQuestView> questViews = new List<HudQuestView>();
    bool IsInActiveQuestMode = true;
    /// <summary>
    /// Quest IDs waiting for removal. An ID with no matching view stays here until a later
    /// RemoveQuests call finds it.
    /// </summary>
    List<int> questsToRemove = new List<int>();

    public UnityEvent SlidingQuestsIn; // to help chat enable/disable options list
    public UnityEvent SlidingQuestsOut; // to help chat enable/disable options list
    public UnityEvent QuestsFinishedSlidingOut; // to help chat enable/disable options list

    /// <summary>
    /// Quest waiting to take the current skin; SetToCurrentQuest sets it and clears it again before
    /// returning.
    /// </summary>
    HudQuestView questToBeCurrent = null;
    /// <summary>
    /// True while a slide runs, so taps cannot start a second switch. It is cleared by the
    /// tweeners' Finished handlers.
    /// </summary>
    bool disabledTaps = false;
    /// <summary>
    /// Set when chat opened the list, so the slide-out handler reopens the chat and objectives
    /// panel.
    /// </summary>
    bool showingQuestsForChat = false;

    public bool NoTrackedQuest
    {
        get
        {
            return !activeQuest.HasActiveQuest;
        }
    }

    public bool ActiveQuestModeIsOn
    {
        get
        {
            return IsInActiveQuestMode;
        }
    }

    /// <summary>
    /// Y position captured in Awake; the list slides back to it when it closes.
    /// </summary>
    float initialQuestContainerYOffset = 0f;

    /// <summary>
    /// Quest holding the project forced by ForceQuestToProject. While ActiveProjectInScene is true
    /// it gets the highest fixed rank tier.
    /// </summary>
    int activeSceneProjectQuestID = -1;
    public bool ActiveProjectInScene { get; set; }


    public UnityEvent OnNewQuest; // to constraint viewable object list

    public UnityEvent OnNewObjective; // to constraint viewable object list
    public ConstraintRect objectiveListContraint; // to constraint viewable object list

    public event System.Action<int, int> RushTimerClicked;
    public event System.Action<int> GetUpdateOnProject;
    public event System.Func<int, bool> HasStyleBonus;

    void OnDestroy()
    {
        pellaNo.Manager.gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.EPlayer_Type.LockStateChange, OnHideLowerHud);
    }

    void Awake()
    {
        // A lock state change whose user data is true sends the HUD back to the tracked view;
        // OnDestroy removes this same callback.
        pellaNo.Manager.gtGameManager.instance.EventHandler.AddCallback(pellaNo.EPlayer_Type.LockStateChange, OnHideLowerHud);
        // Starts invisible. SwitchToQuestsView shows the canvas and the slide-out handler hides it
        // again.
        canvasGrp.alpha = 0f;
        initialQuestContainerYOffset = transform.GetComponent<RectTransform>().anchoredPosition.y;

        // Projects that the tracked panel loads on its own also get the style bonus check.
        activeQuest.SettingObjectiveToProject += (int projectId) =>
        {
            if (HasStyleBonus != null && HasStyleBonus(projectId))
            {
                activeQuest.SetStyleBonus();
            }
        };

        // Runs when the list has slid away. It restores the rect linker turned off by
        // SwitchToQuestsViewRoutine, reopens chat if chat opened the list, re-enables taps, hides
        // the canvas and flushes queued removals, all before raising QuestsFinishedSlidingOut.
        slideOutQuestsTweener.Finished += () =>
            {
                rectLinker.enabled = true;
                if (questToBeCurrent != null)
                {
                    var q = questViews.FirstOrDefault(qv => qv.IsCurrentQuest);
                    if (q != null)
                    {
                        q.ReverSkinToFirstSet();
                    }
                    questToBeCurrent.SetSkin(QuestSkinType.Current);
                    PrioritizeQuests(true);
                    questToBeCurrent = null;
                }
                if (showingQuestsForChat)
                {
                    showingQuestsForChat = false;
                    if (ChatWrapper.Instance != null)
                    {
                        ChatWrapper.Instance.ToggleChatAndObjectivesPanel(true);
                    }
                }
                disabledTaps = false;
                canvasGrp.alpha = 0f;
                RemoveQuests();
                QuestsFinishedSlidingOut.Invoke();
            };

        // Taps are re-enabled here only if the list is still the chosen mode. If the user switched
        // back mid-slide, the slide-out handler re-enables them instead.
        slideInQuestsTweener.Finished += () =>
            {
                if (!IsInActiveQuestMode)
                {
                    disabledTaps = false;
                    QuestContainerHeader.SetActive(true);
                    objectiveListContraint.ModifySize();
                }
            };
    }

    void OnHideLowerHud(pellaNo.gtEvent pevent)
    {
        if ((bool)pevent.UserData)
        {
            SwitchToActiveView();
        }
    }


    /// <summary>
    /// Adds each non-null quest with force set, so AddQuest does not retarget the tracked quest on
    /// every add. Afterwards the first sorted quest becomes current unless dontSet is true. A
    /// ForceActive quest still becomes current inside AddQuest.
    /// </summary>
    public void FillQuests(List<HudQuestData> questDatas, bool dontSet = false)
    {
        for (int i = 0; i < questDatas.Count; i++)
        {
            if (questDatas[i] != null)
			{
            	AddQuest(questDatas[i], true);
			}
        }
		if (!dontSet)
		{
	        HudQuestView Q = GetQuest();
	        if (Q != null)
	        {
	            SetToCurrentQuest(Q);
	        }
		}
    }

    public void AddQuest(HudQuestData questData, bool force = false)
    {
        HudQuestView q = Instantiate(questPrefab);
        q.SetQuestData(questData);
        // SetParent keeps the world position, so local position, scale and rotation are reset
        // afterwards.
        q.transform.SetParent(questContainer.transform);
        q.transform.localPosition = Vector3.zero;
        q.transform.localScale = Vector3.one;
        q.transform.localRotation = Quaternion.identity;
        // Collapsing the tracked quest's list entry switches views, unless a switch is already
        // running.
        q.Collapsing += (HudQuestView quest) =>
            {
                if (quest.IsCurrentQuest)
                {
                    OnSwitchViewsTap();
                }
            };
        q.SetToCurrentClicked += OnInstancedQuestSetToCurrentClicked;

        questViews.Add(q);
        quests.Add(questData);
        // Requests fresh data for the first objective that has a project.
        HudObjectiveData o = questData.objectives.Where(o1 => o1.projectID != 0).FirstOrDefault();
        if (o != null && GetUpdateOnProject != null)
            GetUpdateOnProject(o.projectID);

        // Ranks with pinned quests floated but without the current quest's fixed tier.
        PrioritizeQuests(true, true);

        // A ForceActive quest is pinned with the current time in seconds and then tracked,
        // whatever force says.
        if (questData.ForceActive)
        {
            pellaNo.gtVariableTable.SetValue("pinned_quest", questData.questID);
            pellaNo.gtVariableTable.SetValue("pinned_quest_time", System.Convert.ToInt32(gtHelpers.GetCurrentTimeSeconds()));
            SetToCurrentQuest(q);
            OnNewQuest.Invoke();
        }
        else if (!force)
        {
            // Without force, a sole quest is tracked directly; otherwise whichever quest sorts
            // first is tracked.
            if (questViews.Count == 1)
            {
                SetToCurrentQuest(q);
            }
            else
            {
                if (GetQuest() != null)
                {
                    SetToCurrentQuest(GetQuest());
                }
            }
            OnNewQuest.Invoke();
        }
    }

    public void RemoveQuest(int QuestID)
    {
        questsToRemove.Add(QuestID);
        // In tracked mode the panel is told the quest is complete when this is the only quest or
        // there is none.
        if (IsInActiveQuestMode)
        {
            if (questViews.Count <= 1)
            {
                activeQuest.CompleteQuest();
            }
        }
        // else no need, will be removed when swapping
        RemoveQuests();
    }

    void PrioritizeQuests(bool floatPinned, bool ignoreCurrent = false)
    {
        // Groups views by DetermineQuestOrderNumber and takes the groups from the highest key
        // down. Inside a group, views are ordered by their first incomplete objective's timer,
        // smallest first. For example, key int.MaxValue-3 puts a pinned quest before one keyed
        // 110, and two quests both keyed 110 with timers 30 and 5 come out as 5, then 30.
        var views = (from view in questViews
                     group view by DetermineQuestOrderNumber(view, floatPinned, ignoreCurrent)
                     into g
                     orderby g.Key descending
                     select from q in g
                            orderby q.QuestData.GetFirstIncompleteTime() ascending
                            select q).SelectMany(q => q);
        // The result replaces questViews, and its first entry is what GetQuest returns.
        questViews = views.ToList();
    }

    /// <summary>
    /// Returns a rank where a higher value sorts first. Three fixed tiers near int.MaxValue come
    /// first: the forced scene project's quest, then the pinned quest if floatPinned, then the
    /// current quest unless ignoreCurrent. Other quests get priority plus a QuestPriorities offset,
    /// chosen by the first matching case. The cases in order are: event chain, available project
    /// (promo first), project behind a rush timer (promo first), incomplete objective without a
    /// running rush timer (promo first), or no offset.
    /// </summary>
    int DetermineQuestOrderNumber(HudQuestView quest, bool floatPinned, bool ignoreCurrent)
    {
        // Read again for every view being ranked.
        int pinnedQuestID = pellaNo.gtVariableTable.GetValue("pinned_quest");
        HudQuestData questData = quest.QuestData;
        int val;

        if (ActiveProjectInScene && activeSceneProjectQuestID == questData.questID)
        {
            val = int.MaxValue - 2;
        }
        else if (quest.QuestID == pinnedQuestID && floatPinned)
        {
            val = int.MaxValue - 3;
        }
        else if (quest.IsCurrentQuest && !ignoreCurrent)
        {
            val = int.MaxValue - 4;
        }
        else if (questData.isEventChain)
        {
            val = questData.priority + priorities.weekendEvent;
        }
        else if (questData.HasAvailableProject() && questData.objectives.Any(o => o.IsPromo))
        {
            val = questData.priority + priorities.promoActiveProject;
        }
        else if (questData.HasAvailableProject())
        {
            val = questData.priority + priorities.ActiveProject;
        }
        else if (questData.objectives.Any(o => o.IsPromo) && questData.HasProjectPrecededByTimer())
        {
            val = questData.priority + priorities.promoProjectWait;
        }
        else if (questData.HasProjectPrecededByTimer())
        {
            val = questData.priority + priorities.projectWait;
        }
        else if (questData.objectives.Any(o => o.IsPromo) && questData.objectives.FirstOrDefault(o => o.status == HudObjectiveStatus.Incomplete && !o.HasActiveRushTimer()) != null)
        {
            val = questData.priority + priorities.promoQuest;
        }
        else if (questData.objectives.FirstOrDefault(o => o.status == HudObjectiveStatus.Incomplete && !o.HasActiveRushTimer()) != null)
        {
            val = questData.priority + priorities.quest;
        }
        else
        {
            val = questData.priority;
        }

        // The current quest gets one extra point, lifting it above quests of equal rank;
        // int.MaxValue-2 plus one cannot overflow. A current quest that is not pinned scores
        // int.MaxValue-4+1 = int.MaxValue-3, the same as a pinned one, so their timers decide
        // between them.
        return val + (quest.IsCurrentQuest ? 1 : 0);
    }


    public void RemoveQuests()
    {
        // Each found ID is removed from the queue and i is stepped back, so the next entry is not
        // skipped. IDs without a view are kept.
        for (int i = 0; i < questsToRemove.Count; i++)
        {
            HudQuestView questView = questViews.FirstOrDefault(q => q.QuestID == questsToRemove[i]);
            if (questView != null)
            {
                // A replacement is tracked before the current quest goes. If the removed quest was
                // pinned, the pin is cleared and the first other quest is chosen. Otherwise the
                // pinned quest is chosen if it still exists, and failing that the first other
                // quest.
                if (questView.IsCurrentQuest)
                {
                    int pinned = pellaNo.gtVariableTable.GetValue("pinned_quest");
                    HudQuestView pinnedQuest = questViews.FirstOrDefault(q => q.QuestID == pinned);
                    if (pinned == questView.QuestID)
                    {
                        pellaNo.gtVariableTable.SetValue("pinned_quest", -1);
                        HudQuestView replaceQuest = GetQuest(questView);
                        if (replaceQuest != null)
                        {
                            SetToCurrentQuest(replaceQuest);
                        }
                    }
                    else if (pinnedQuest != null)
                    {
                        SetToCurrentQuest(pinnedQuest);
                    }
                    else
                    {
                        HudQuestView replaceQuest = GetQuest(questView);
                        if (replaceQuest != null)
                        {
                            SetToCurrentQuest(replaceQuest);
                        }
                    }
                }

                // SetToCurrentQuest above may have re-sorted questViews, so the view is removed
                // from the list as it now stands.
                questViews.Remove(questView);
                quests.Remove(questView.QuestData);
                questsToRemove.RemoveAt(i);
                Destroy(questView.gameObject);
                i--;
            }
        }
    }

    /// <summary>
    /// Returns the first view in sorted order, skipping ignoreQuest when given; null when no such
    /// view exists.
    /// </summary>
    HudQuestView GetQuest(HudQuestView ignoreQuest = null)
    {
        if (ignoreQuest != null)
        {
            return questViews.FirstOrDefault(q => q != ignoreQuest);
        }
        return questViews.FirstOrDefault();
    }

    /// <summary>
    /// A manual pick is pinned only when the quest actually became current, which needs an
    /// incomplete objective.
    /// </summary>
    void OnInstancedQuestSetToCurrentClicked(HudQuestView quest)
    {
        if(SetToCurrentQuest(quest))
        {
            pellaNo.gtVariableTable.SetValue("pinned_quest", quest.QuestID);
            pellaNo.gtVariableTable.SetValue("pinned_quest_time", System.Convert.ToInt32(gtHelpers.GetCurrentTimeSeconds()));
        }
    }

    /// <summary>
    /// Makes quest the tracked quest. If it is already current, it returns true with no change. The
    /// objective shown is the first incomplete one with a positive project ID, otherwise the first
    /// incomplete one; with neither it returns false and changes nothing. It then loads the tracked
    /// panel and requests a project update and style bonus. Finally the previous current view
    /// reverts to its first skin, this view takes the Current skin, and the list is re-sorted with
    /// the pinned and current tiers active.
    /// </summary>
    bool SetToCurrentQuest(HudQuestView quest)
    {
        if (quest.IsCurrentQuest)
        {
            return true;
        }
        HudObjectiveData objective = quest.QuestData.objectives.FirstOrDefault(q => q.status == HudObjectiveStatus.Incomplete && q.projectID > 0) ??
                                     quest.QuestData.objectives.FirstOrDefault(q => q.status == HudObjectiveStatus.Incomplete);
        if (objective == null)
        {
            return false;
        }
		activeQuest.SetQuestData(quest.QuestData, objective.objectiveID);
        if (questToBeCurrent == null || quest != questToBeCurrent)
		{
	        activeQuest.UpdateObjective(objective);
		}
        // Project objectives trigger a project update and, if HasStyleBonus agrees, the style
        // bonus.
        if (objective.projectID != 0)
        {
            Safe.FireAction(GetUpdateOnProject, objective.projectID);

            if (HasStyleBonus != null && HasStyleBonus(objective.projectID))
            {
                activeQuest.SetStyleBonus();
            }
        }

        questToBeCurrent = quest;
        if (questToBeCurrent != null)
        {
            var q = questViews.FirstOrDefault(q1 => q1.IsCurrentQuest);
            if (q != null)
            {
                q.ReverSkinToFirstSet();
            }
            questToBeCurrent.SetSkin(QuestSkinType.Current);
            PrioritizeQuests(true);
            questToBeCurrent = null;
        }
        return true;
    }

    /// <summary>
    /// Applies a status change to one objective. Unknown quests, unknown objectives and unchanged
    /// statuses are ignored. The stored status changes first, then the list view follows. For the
    /// tracked quest the panel also follows, and the tracked quest is chosen again.
    /// </summary>
    public void UpdateObjective(int questID, int objectiveID, HudObjectiveStatus status)
    {
        HudQuestData quest = quests.FirstOrDefault(q => q.questID == questID);
        if (quest == null)
        {
            return;
        }
        HudObjectiveData objective = quest.objectives.FirstOrDefault(o => o.objectiveID == objectiveID);
        if (objective == null)
        {
            return;
        }

        if (objective.status == status)
        {
            return;
        }

        HudQuestView questView = questViews.FirstOrDefault(q => q.QuestID == questID);

        objective.status = status;
        if (questView != null)
        {
            //in case hidden quests before this were not changed
            HudObjectiveData nextInChain = questView.QuestData.objectives.FirstOrDefault(o => o.status == HudObjectiveStatus.Incomplete);
            // On the tracked quest, a non-project objective turning incomplete is shown as hidden
            // in the list when an earlier incomplete objective has a project.
            if (questID == activeQuest.QuestID && nextInChain != null && nextInChain != objective && objective.projectID == 0 && nextInChain.projectID != 0 && status == HudObjectiveStatus.Incomplete)
            {
                questView.UpdateObjective(objectiveID, HudObjectiveStatus.Hidden);
            }
            else
            {
                questView.UpdateObjective(objectiveID, status);
            }

            // Branch for a quest other than the tracked one.
            if (activeQuest.QuestID != questID)
            {
                if (activeQuest.HasActiveProject && ActiveProjectInScene)
                {
                    //prioritize quests to be current later only if the track is this a chain switch
                    //  (if quests objectives are being manipulated in the background while a project is active, this prevents them from popping up)
                    objective.status = status;
                    return;
                }
                // A completed project objective clears both the quest's and the scene's active
                // project flags.
                if (status == HudObjectiveStatus.Complete)
                {
                    if (objective.projectID != 0)
                    {
                        quest.hasActiveProject = false;
                        ActiveProjectInScene = false;
                    }
                }
                else if (objective.projectID != 0)
                {
                    // A project objective becoming active on another quest clears the pin and
                    // takes over tracking.
                    OnNewObjective.Invoke();
                    ResetPinned();
                    quest.hasActiveProject = true;
                    objective.status = status;
                    SetToCurrentQuest(questView);
                }
                else
                {
                    // A plain objective change re-sorts and tracks the top quest, unless the
                    // tracked quest is the pinned one.
                    OnNewObjective.Invoke();
                    int pinned = pellaNo.gtVariableTable.GetValue("pinned_quest");
                    if (activeQuest.QuestID != pinned)
                    {
                        PrioritizeQuests(true, true);
                        if (GetQuest() != null)
                        {
                            SetToCurrentQuest(GetQuest());
                        }
                    }
                }
            }
            else
            {
                // Branch for the tracked quest.
                objective.status = status;

                // A project objective turning incomplete marks an active project. Any other status
                // ends the project and opens the next objective in the list, if there is one.
                if (objective.projectID != 0)
                {
                    if (status == HudObjectiveStatus.Incomplete)
                    {
                        activeQuest.HasActiveProject = true;
                        ActiveProjectInScene = true;
                    }
                    else
                    {
                        ActiveProjectInScene = false;
                        activeQuest.HasActiveProject = false;
                        HudObjectiveData nextObj = questView.QuestData.objectives.ElementAtOrDefault(questView.QuestData.objectives.IndexOf(objective) + 1);
                        if (nextObj != null)
                        {
                            nextObj.status = HudObjectiveStatus.Incomplete;
                            questView.UpdateObjective(nextObj.objectiveID, nextObj.status);
                        }
                    }
                }
                // While a project is active, non-project changes stop here. An incomplete one is
                // stored as hidden, and a completed one leaves the panel untouched. Project
                // objectives and any other status go on.
                if (activeQuest.HasActiveProject)
                {
                    if (objective.projectID != 0)
                    {
                        //yay done
                    }
                    else if (status == HudObjectiveStatus.Incomplete)
                    {
                        if (objective.projectID == 0)
                        {
                            objective.status = HudObjectiveStatus.Hidden;
                        }
                        return;
                    }
                    else if (status == HudObjectiveStatus.Complete)
                    {
                        return;
                    }
                }

                // After a change other than becoming incomplete, the panel moves on to the first
                // incomplete objective, which may be none.
                activeQuest.UpdateObjective(objective, status == HudObjectiveStatus.Complete);
                if (activeQuest.HasActiveQuest && status != HudObjectiveStatus.Incomplete)
                {
                    activeQuest.UpdateObjective(questView.QuestData.objectives.FirstOrDefault(q => q.status == HudObjectiveStatus.Incomplete));
                }

                if (HasStyleBonus != null && objective.projectID != 0 && HasStyleBonus(objective.projectID))
                {
                    activeQuest.SetStyleBonus();
                }

                // Ranks without the current quest's fixed tier, then tracks whichever quest comes
                // first.
                PrioritizeQuests(true, true);
                if (GetQuest() != null)
                {
                    SetToCurrentQuest(GetQuest());
                }
            }
        }
    }

    /// <summary>
    /// Updates the tracked panel if it shows this project. Any exception is logged instead of
    /// thrown, so the list entry is still updated. The first list entry holding the project then
    /// gets the same progress.
    /// </summary>
    public void UpdateProjectMeter(int projectID, float progress)
    {
        try
        {
            if (activeQuest.ProjectID == projectID)
            {
                activeQuest.UpdateProject(progress);
            }
        }
        catch (System.Exception e)
        {
            Debug.LogException(e);
        }
        HudQuestView questView = questViews.FirstOrDefault(q => q.HasProject(projectID));
        if (questView != null)
        {
            HudQuestObjectiveView objectiveView = questView.GetObjectiveWithProject(projectID);
            if (objectiveView != null)
            {
                objectiveView.UpdateProjectMeter(progress);
            }
        }
    }

    /// <summary>
    /// Forces quest of questID to current if exists
    /// </summary>
    /// <param name="questID"></param>
    public void ForceQuestToCurrent(int questID)
    {
        HudQuestView questView = questViews.FirstOrDefault(q => q.QuestID == questID);
        if (questView != null)
        {
            SetToCurrentQuest(questView);
        }
    }

    /// <summary>
    /// Clears the pin and tracks each quest holding an objective with projectID, recording it for
    /// the top rank tier. The break leaves only the objective loop, so with several matching quests
    /// the last one is recorded.
    /// </summary>
    public void ForceQuestToProject(int projectID)
    {
        ResetPinned();
        for (int i = 0; i < quests.Count; i++)
        {
            for (int j = 0; j < quests[i].objectives.Count; j++)
            {
                if (quests[i].objectives[j].projectID == projectID)
                {
                    var questView = questViews.FirstOrDefault(q => q.QuestID == quests[i].questID);
                    SetToCurrentQuest(questView);
                    activeSceneProjectQuestID = questView.QuestID;
                    break;
                }
            }
        }
    }

    //called on active view buttons
    public void OnRushTimer()
    {
        if (activeQuest != null)
        {
            // Closes the star travel window first, then reports the tracked quest and objective.
            StarTravelWindow.StaticClose();
            Safe.FireAction(RushTimerClicked, activeQuest.QuestID, activeQuest.ObjectiveID);
        }
    }

    public RectTransform GetDooberSpawnPoint()
    {
        return null;
    }

    public void SwitchToQuestsView()
    {
        // With no quests the list is not opened.
        if (questViews.Count == 0)
        {
            return;
        }
        canvasGrp.alpha = 1f;
        IsInActiveQuestMode = false;
        // Taps stay blocked until the slide-in Finished handler runs, and the back key returns to
        // the tracked view.
        disabledTaps = true;
        StartCoroutine(SwitchToQuestsViewRoutine());
        BackKeyManager.Instance.AddToStack(gameObject, SwitchToActiveView);
    }

    IEnumerator SwitchToQuestsViewRoutine()
    {
        // Turns off the rect linker and waits one frame before both slides start; the slide-out
        // handler turns it back on.
        rectLinker.enabled = false;
        yield return null;
        SlideActiveOut();
        SlideQuestsIn();
    }

    public void SwitchToActiveViewIfNotActive()
    {
        if (IsInActiveQuestMode)
        {
            return;
        }
        SwitchToActiveView();
    }

    public void SwitchToActiveView()
    {
        // Always runs both slides and blocks taps until the list's slide-out finishes.
        IsInActiveQuestMode = true;
        disabledTaps = true;
        QuestContainerHeader.SetActive(false);
        SlideActiveIn();
        SlideQuestsOut();
        BackKeyManager.Instance.RemoveFromStack(gameObject);
    }

    public void OnChatShowQuestView()
    {
        // Ignored while a switch runs or the list is already open. The flag set afterwards makes
        // closing the list reopen the chat panel.
        if (disabledTaps || !IsInActiveQuestMode)
        {
            return; // we are acting already
        }
        SwitchToQuestsView();
        showingQuestsForChat = true;
    }

    public void OnSwitchViewsTap()
    {
        // Toggles between the two views, ignoring taps during a slide.
        if (disabledTaps)
        {
            return; // we are acting already
        }
        if (IsInActiveQuestMode)
        {
            SwitchToQuestsView();
        }
        else
        {
            SwitchToActiveView();
        }
    }

    public int GetCurrentActiveQuestID()
    {
        return (activeQuest != null) ? activeQuest.QuestID : -1;
    }

    [ContextMenu("Slide quest in")]
    public void SlideQuestsIn()
    {
        SlidingQuestsIn.Invoke();
        // Tweens only the Y of the anchored position, from 0 up to the HUD's own height.
        System.Action<float> slideY = (val) =>
            {
                var val2d = transform.GetComponent<RectTransform>().anchoredPosition;
                transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(val2d.x, val);
            };

        slideInQuestsTweener.Tween(this, 0f, transform.GetComponent<RectTransform>().sizeDelta.y, slideY);
    }

    [ContextMenu("Slide quest out")]
    public void SlideQuestsOut()
    {
        SlidingQuestsOut.Invoke();
        System.Action<float> slideY = (val) =>
            {
                var val2d = transform.GetComponent<RectTransform>().anchoredPosition;
                transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(val2d.x, val);
            };

        // Slides from the HUD's height back to the Y captured in Awake.
        slideOutQuestsTweener.Tween(this, transform.GetComponent<RectTransform>().sizeDelta.y, initialQuestContainerYOffset, slideY);
    }

    [ContextMenu("Slide active out")]
    public void SlideActiveOut()
    {
        slideOutTweener.Tween(this);
    }

    [ContextMenu("Slide active in")]
    public void SlideActiveIn()
    {
        slideInTweener.Tween(this);
    }

    [ContextMenu("Reset Pinned")]
    public void ResetPinned()
    {
        // -1 is the no-pin value, which RemoveQuests also writes.
        pellaNo.gtVariableTable.SetValue("pinned_quest", -1);
    }

    /// <summary>
    /// Project ID used by the Force Active Project context menu.
    /// </summary>
    public int projectID;
    [ContextMenu("Force Active Project")]
    public void ForceActiveProject()
    {
        // Forces the project's quest, then marks the project active so that quest takes the top
        // rank tier.
        ForceQuestToProject(projectID);
        ActiveProjectInScene = true;
    }

    [ContextMenu("Clear Active Project")]
    public void ForceClearActiveProject()
    {
        ActiveProjectInScene = false;
    }
}
