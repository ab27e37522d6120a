/*
 * Drives one HUD objective row. SetObjective uses the objective type to pick which of the timer,
 * project, social project and rush panels show, stores the timer delegate that Update polls each
 * frame, and applies the status. Status changes go through UpdateStatus, which shows the row,
 * hides it, or marks it complete with an animator trigger. A transition stores the next objective
 * and fires a trigger, and UpdateToQueuedObjective applies that stored data when it is called.
 * Context-menu methods build test objectives that count down two minutes.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class HudQuestObjectiveView : MonoBehaviour
{
    [SerializeField]
    private AnimationCurve curve = AnimationCurve.EaseInOut(0f, 0f, 1f, 1f);

    [SerializeField]
    private Text descriptionTxt;

    [SerializeField]
    private NumbersText timerTxt;

    [SerializeField]
    private NumbersText rushTimerTxt;

    [SerializeField]
    private GameObject timerPanel;

    [SerializeField]
    private GameObject projectPanel;

    [SerializeField]
    private HudQuestProjectView projectView;

    [SerializeField]
    private HudQuestProjectView socialProjectView;

    [SerializeField]
    private GameObject socialProjectPanel;

    [SerializeField]
    private GameObject rushPanel;

    [SerializeField]
    private GameObject activePanel;

    [SerializeField]
    private Animator animator;

    [SerializeField]
    private string playAnimCompletedObjectiveTrigger;

    [SerializeField]
    private string SetAnimCompletedObjectiveTrigger;

    [SerializeField]
    private string transitionObjectiveTrigger;

    /// <summary>
    /// Seconds-remaining source copied from the last SetObjective; while it is null, the per-frame
    /// timer refresh does nothing.
    /// </summary>
    private Func<uint> timerUpdater;

    /// <summary>
    /// Set by TransitionToNewObjective and read only by UpdateToQueuedObjective; it is never
    /// cleared, so a second call applies the same data again.
    /// </summary>
    private HudObjectiveData queuedData;

    private Button rushBtn;
    public TestObjective testObjective;
    public TestObjective testQueuedObjective;
    public event Action<int> SettingToProject;

    public bool IsSocialProject { get; private set; }

    public bool IsRush { get; set; }

    public bool IsActiveObjective { get; set; }

    public int ID { get; private set; }

    public int ProjectID { get; private set; }

    public bool IsCompleted { get; private set; }
            
    private void Awake()
    {
        // rushBtn is the Button that GetComponentInChildren finds under rushPanel;
        // SetInteractableState relies on it.
        rushBtn = rushPanel.GetComponentInChildren<Button>();
    }
    private void Update()
    {
        UpdateTimer();
    }

    public void SetInteractableState(bool isActive)
    {
        rushBtn.interactable = isActive;
    }

    public void SetObjective(HudObjectiveData oData)
    {
        switch (oData.objectiveType)
        {
            case QuestObjectiveTypes.Normal:
                timerPanel.SetActive(false);
                projectPanel.SetActive(false);
                socialProjectPanel.SetActive(false);
                rushPanel.SetActive(false);
                break;
            case QuestObjectiveTypes.Project:
                timerPanel.SetActive(true);
                projectPanel.SetActive(true);
                socialProjectPanel.SetActive(false);
                rushPanel.SetActive(false);
                // Only the Project case raises SettingToProject. It fires before ID and ProjectID
                // are assigned below, so during the callback those properties still hold the
                // previous objective's values.
                Safe.FireAction(SettingToProject, oData.projectID);
                break;
            case QuestObjectiveTypes.SocialProject:
                timerPanel.SetActive(true);
                projectPanel.SetActive(false);
                socialProjectPanel.SetActive(true);
                rushPanel.SetActive(false);
                break;
            case QuestObjectiveTypes.Rush:
                timerPanel.SetActive(false);
                projectPanel.SetActive(false);
                socialProjectPanel.SetActive(false);
                rushPanel.SetActive(true);
                break;
            case QuestObjectiveTypes.Timer:
                // Timer objectives choose between the plain timer panel and the rush panel by
                // IsRush, which must already be set when this runs.
                timerPanel.SetActive(!IsRush);
                projectPanel.SetActive(false);
                socialProjectPanel.SetActive(false);
                rushPanel.SetActive(IsRush);
                break;
            default:
                throw new ArgumentOutOfRangeException("objectiveType", oData.objectiveType, null);
        }
        descriptionTxt.text = oData.description;
        timerUpdater = oData.timerFunc;
        // IsActiveObjective is read here, so it must be set before SetObjective, as the test
        // methods do.
        activePanel.SetActive(IsActiveObjective);
        // Cleared before UpdateStatus so that a reused row loses any earlier completion, and a
        // Complete status sets it again.
        IsCompleted = false;
        IsSocialProject = oData.objectiveType == QuestObjectiveTypes.SocialProject;

        // Applied without animation, so an objective that is already complete at setup gets the
        // still trigger, with no played trigger and no sound.
        UpdateStatus(oData.status, false);
        ID = oData.objectiveID;
        ProjectID = oData.projectID;
    }
    public void SetCompleteObjectiveState(bool playAnim)
    {
        IsCompleted = true;
        // playAnim chooses the played completion trigger plus the sound effect, or the still
        // trigger; both branches hide every panel.
        if(playAnim)
        {
            timerPanel.SetActive(false);
            projectPanel.SetActive(false);
            socialProjectPanel.SetActive(false);
            rushPanel.SetActive(false);
            animator.SetTrigger(playAnimCompletedObjectiveTrigger);
            StarSFXManager.TriggerSFX(sfxTriggerEvent.OnObjectiveComplete, null);
        }
        else
        {
            timerPanel.SetActive(false);
            projectPanel.SetActive(false);
            socialProjectPanel.SetActive(false);
            rushPanel.SetActive(false);
            animator.SetTrigger(SetAnimCompletedObjectiveTrigger);
        }
    }
    public void TransitionToNewObjective(HudObjectiveData oData)
    {
        queuedData = oData;
        // The queued data is not applied here; it only reaches the row when
        // UpdateToQueuedObjective is invoked.
        animator.SetTrigger(transitionObjectiveTrigger);
    }

    public void UpdateStatus(HudObjectiveStatus status, bool playAnim)
    {
        // Hidden deactivates the whole GameObject, which also stops Update and therefore the timer
        // polling. A status outside the three cases changes nothing.
        switch(status)
        {
            case HudObjectiveStatus.Complete:
                gameObject.SetActive(true);
                SetCompleteObjectiveState(playAnim);
                break;
            case HudObjectiveStatus.Incomplete:
                gameObject.SetActive(true);
                break;
            case HudObjectiveStatus.Hidden:
                gameObject.SetActive(false);
                break;
        }
    }

    public void UpdateToQueuedObjective()
    {
        if(queuedData != null)
        {
            SetObjective(queuedData);   
        }
  
    }

    public void UpdateProjectMeter(float value)
    {
        // Routes the value to whichever of the two project views matches the type from the last
        // SetObjective.
        if (IsSocialProject)
            socialProjectView.UpdateProjectMeter(value);
        else
            projectView.UpdateProjectMeter(value);
    }

    public void UpdateTimer(uint seconds)
    {
        // A zero reading hides the timer panel; only a later SetObjective can show it again.
        if (seconds == 0)
        {
            timerPanel.SetActive(false);
        }
        else
        {
            // The rush text is used only while no project panel is active in the hierarchy;
            // otherwise the count goes to the regular timer text.
            if (IsRush && !projectPanel.activeInHierarchy)
            {
                rushTimerTxt.SetNumber(seconds);
            }
            else
            {
                timerTxt.SetNumber(seconds);
            }
        }
    }
    public void UpdateTimer()
    {
        // Called every frame from Update; objectives built without timerFunc have a null delegate
        // and skip the refresh.
        if (timerUpdater == null)
        {
            return;
        }
        uint newTimer = timerUpdater();
        UpdateTimer(newTimer);
    }

    public void SetStyleBonus()
    {
        projectView.SetStyleBonus();
    }

    [Serializable]
    public class TestObjective
    {
        public QuestObjectiveTypes objectiveType;
        public bool isActiveObjective;
        public string description;
        public bool playAnim;
        public int objectiveID;
        public int projectID;
        public bool isPromo;
        public HudObjectiveStatus status;
    }

    [ContextMenu("Set Objective")]
    private void TestSetObjective()
    {
        // The deadline is two minutes from now, and the cast to uint truncates the remaining
        // seconds, so 119.7 seconds becomes 119.
        DateTime timerDate = DateTime.Now.Add(TimeSpan.FromMinutes(2));
        Func<uint> updateTime = () => (uint)(timerDate - DateTime.Now).TotalSeconds;

        HudObjectiveData data = new HudObjectiveData
        {
            objectiveType = testObjective.objectiveType,
            description = testObjective.description,
            timerFunc = updateTime
        };
        IsActiveObjective = testObjective.isActiveObjective;
        SetObjective(data);
        // Each click starts another endless TestTimer coroutine, which runs alongside the polling
        // Update already does.
        StartCoroutine(TestTimer());
    }

    [ContextMenu("Transition Objective")]
    private void TestTransitionObjective()
    {
        DateTime timerDate = DateTime.Now.Add(TimeSpan.FromMinutes(2));
        Func<uint> updateTime = () => (uint)(timerDate - DateTime.Now).TotalSeconds;

        HudObjectiveData data = new HudObjectiveData
        {
            objectiveType = testQueuedObjective.objectiveType,
            description = testQueuedObjective.description,
            timerFunc = updateTime
        };
        // Set now but read only when UpdateToQueuedObjective passes the queued data to
        // SetObjective.
        IsActiveObjective = testQueuedObjective.isActiveObjective;
        TransitionToNewObjective(data);
        StartCoroutine(TestTimer());
    }

    [ContextMenu("Complete Objective")]
    private void TestCompleteObjective()
    {
        SetCompleteObjectiveState(testObjective.playAnim);
    }

    private IEnumerator TestTimer()
    {
        while (true)
        {
            UpdateTimer();
            yield return null;
        }
    }
}
