/*
 * Shows one quest as a header plus objective rows, each instantiated from a prefab into
 * ElementsPanel. A view marked IsActiveQuest starts with a single placeholder row, and
 * SetQuestData moves that one row to the quest's first incomplete objective. Other views get one
 * new row per objective. After data is set or an objective changes, completed rows are collapsed
 * so that only the last of each run of consecutive completed rows stays visible. Skin changes go
 * to the header, and the button handlers raise events carrying this view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class HudQuestView : BaseView
{
    [SerializeField]
    private RectTransform ElementsPanel;
    [SerializeField]
    private RectTransform objectivesPrefab;

    [SerializeField]
    private HudQuestHeaderView headerView;
    [SerializeField]
    private Button setCurrentBtn;
    [SerializeField]
    private RectTransform PromoImage;
    /// <summary>
    /// Read in Awake and in SetQuestData; it decides whether one row is reused or one row is
    /// created per objective.
    /// </summary>
    public bool IsActiveQuest;

    public event Action<HudQuestView> Expanding;
    public event Action<HudQuestView> Expanded;
    public event Action<HudQuestView> Collapsing;
    public event Action<HudQuestView> SetToCurrentClicked;

    public UnityEvent OnObjectiveAdded;

    public int QuestID { get; private set; }

    public bool IsCurrentQuest
    {
        get { return currentSkinType == QuestSkinType.Current; }
    }

    public HudQuestData QuestData { get; private set; }

    private QuestSkinType currentSkinType = QuestSkinType.Normal;
    /// <summary>
    /// Private and never reassigned, so ReverSkinToFirstSet always restores the Normal skin.
    /// </summary>
    private QuestSkinType firstSetSkinType = QuestSkinType.Normal;
    private List<HudQuestObjectiveView> objectiveViews = new List<HudQuestObjectiveView>();

    private void Awake()
    {
        if (IsActiveQuest)
        {
            HudQuestObjectiveView view;
            HudObjectiveData questData = new HudObjectiveData
            {
                description = "No Current Objectives",
                status = HudObjectiveStatus.Incomplete,
                objectiveType = QuestObjectiveTypes.Normal
            };
            view = CreateObjective(questData);
            // The flag is set after CreateObjective has already run SetObjective, so the
            // placeholder's activePanel follows it only from the next SetObjective, such as the
            // queued transition.
            view.IsActiveObjective = true;
        }
    }

    public bool HasProject(int id)
    {
        // Compares ProjectID, which is 0 for rows without a project, so an id of 0 matches those
        // rows.
        return objectiveViews.Any(o => o.ProjectID == id);
    }

    public HudQuestObjectiveView GetObjectiveWithProject(int id)
    {
        return objectiveViews.FirstOrDefault(o => o.ProjectID == id);
    }

    public void SetQuestData(HudQuestData questData)
    {
        if (IsActiveQuest)
        {
            QuestData = questData;
            headerView.SetHeaderText(questData.questName);
            QuestID = questData.questID;
            // Only the first row is reused. If no objective is Incomplete, null is queued, and
            // UpdateToQueuedObjective then leaves the row as it is.
            objectiveViews.FirstOrDefault()
                .TransitionToNewObjective(questData.objectives.FirstOrDefault(o => o.status == HudObjectiveStatus.Incomplete));
        }
        else
        {
            QuestData = questData;
            // Rows are appended rather than replaced, so a second call on the same view adds
            // another full set.
            AddObjectives(questData.objectives);

            headerView.SetHeaderText(questData.questName);
            QuestID = questData.questID;
            // The promo image shows when any objective is flagged IsPromo.
            PromoImage.gameObject.SetActive(questData.objectives.Any(o => o.IsPromo));
        }

        ShowOnlyRelevatCompletes();
    }

    public override BaseView.ValidationViewInfo Validate()
    {
        BaseView.ValidationViewInfo info = new BaseView.ValidationViewInfo();
        CheckForNull(ElementsPanel, "Elements Panel", info, false);
        CheckForNull(objectivesPrefab, "Objectives Prefab", info, false);
        CheckForNull(headerView, "Header View", info, false);
        CheckForNull(setCurrentBtn, "Set Current Button", info, true);
        CheckForNull(PromoImage, "Promo Image", info, false);
        return info;
    }

    public void UpdateObjective(int objectiveID, HudObjectiveStatus status)
    {
        // Only the first row with a matching ID is updated; an unknown ID changes nothing, but
        // completed rows are still collapsed.
        var objView = objectiveViews.FirstOrDefault(o => o.ID == objectiveID);
        if (objView != null)
        {
            objView.UpdateStatus(status, false);
        }

        ShowOnlyRelevatCompletes();
    }

    public void SetSkin(QuestSkinType skinType)
    {
        headerView.SetHeaderSkinType(skinType);
        currentSkinType = skinType;
    }

    public void ReverSkinToFirstSet()
    {
        headerView.SetHeaderSkinType(firstSetSkinType);
        currentSkinType = firstSetSkinType;
    }

    public void OnSetToCurrenctBtnClicked()
    {
        Safe.FireAction(SetToCurrentClicked, this);
    }

    public void OnSwitchToActiveView()
    {
        Safe.FireAction(Collapsing, this);
    }
    
    private void AddObjectives(List<HudObjectiveData> objectives)
    {
        foreach (var objData in objectives)
        {
            CreateObjective(objData);
        }
    }

    private HudQuestObjectiveView CreateObjective(HudObjectiveData objData)
    {
        RectTransform questNodeClone = Instantiate(objectivesPrefab);
        questNodeClone.SetParent(ElementsPanel);
        questNodeClone.anchoredPosition3D.Set(questNodeClone.anchoredPosition3D.x, questNodeClone.anchoredPosition3D.y, 0.0f);
        questNodeClone.localScale = Vector3.one;
        questNodeClone.transform.localRotation = Quaternion.identity;

        HudQuestObjectiveView view = questNodeClone.GetComponent<HudQuestObjectiveView>();
        view.SetObjective(objData);
        objectiveViews.Add(view);
        // Z is zeroed after the row is added, so the clone keeps its anchored x and y and sits
        // flat in the panel.
        questNodeClone.anchoredPosition3D = new Vector3(questNodeClone.anchoredPosition3D.x, questNodeClone.anchoredPosition3D.y, 0.0f);

        // Fires once for each row, including the placeholder created in Awake.
        OnObjectiveAdded.Invoke();

        return view;
    }

    private void ShowOnlyRelevatCompletes()
    {
        bool hide = false;
        for (int i = 0; i < objectiveViews.Count; i++)
        {
            if (hide)
            {
                if (objectiveViews[objectiveViews.Count - 1 - i].IsCompleted)
                {
                    objectiveViews[objectiveViews.Count - 1 - i].UpdateStatus(HudObjectiveStatus.Hidden, false);
                }
                else
                {
                    hide = false;
                }
            }
            else
            {
                if (objectiveViews[objectiveViews.Count - 1 - i].IsCompleted)
                {
                    hide = true;
                }

            }
        }
    }

    [ContextMenu("Create Test Objective")]
    private void CreateTestObjetctive()
    {
        HudObjectiveData objData = new HudObjectiveData
        {
            description = "Test",
            status = HudObjectiveStatus.Incomplete,
            objectiveType = QuestObjectiveTypes.Normal
        };
        CreateObjective(objData);
    }
}
