/*
 * Keeps a list of HUD objective items, one per quest or started project, plus a single header item
 * (ActiveObjectiveItem) that mirrors whichever entry is active. Each item is instantiated from the
 * ObjectiveItem prefab, parented under this transform and stored in objectiveElements under a
 * prefixed id. Quests and projects share that dictionary and activeQuestId. Each update method on
 * an entry first changes the matching list item, then repeats the same change on the header when
 * that item's QuestId equals activeQuestId. When the active entry is removed, another remaining
 * entry is promoted and its cached state is copied onto the header through
 * HudObjectiveView.SetNewHudView.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;

public class HudObjectiveListView : BaseView, IHudObjectiveListView
{
    [SerializeField] private GameObject ObjectiveItem;
	[SerializeField] private RectTransform DooberSpawnPos;

	/// <summary>
	/// Formatted id of the entry the header mirrors, either a quest or a project id; it stays null
	/// until the first item is added.
	/// </summary>
	private string activeQuestId;
	/// <summary>
	/// Header item whose HudObjectiveView receives the mirrored updates; it must be assigned before
	/// items are added or removed, since RemoveQuestItem, RaiseProjectComplete and
	/// SetActiveObjective use its component directly.
	/// </summary>
	public GameObject ActiveObjectiveItem;

	public HudCurrencyView.StringEvent OnObjectiveTextUpdated;
	public HudCurrencyView.StringEvent OnProjectTimerTextUpdated;
	public HudCurrencyView.FloatEvent OnProjectMeterUpdated;
	public HudCurrencyView.StringEvent OnRushTimeTextUpdated;

	public UnityEvent OnQuestObjectiveSet;
	public UnityEvent OnProjectObjectiveSet;
	public UnityEvent OnCollectObjectiveSet;
	public UnityEvent OnRushObjectiveSet;
	public UnityEvent OnQuestComplete;
	public UnityEvent OnProjectComplete;

	/// <summary>
	/// Maps formatted ids to instantiated item objects; keys are unique, so adding the same id
	/// twice makes Dictionary.Add throw.
	/// </summary>
	private readonly Dictionary<string, GameObject> objectiveElements = new Dictionary<string, GameObject>();

	/// <summary>
	/// The prefix keeps quest and project ids apart in the shared dictionary: quest 3 becomes
	/// "quest-3", while project 3 becomes "project-3".
	/// </summary>
	public static string GetFormattedQuestId(int questId) {
		return "quest-" + questId;
	}

	public static string GetFormattedProjectId(int projectId) {
		return "project-" + projectId;
	}

	/// <summary>
	/// Returns null for unknown ids, which every caller here treats as nothing to update.
	/// </summary>
	private HudObjectiveView GetObjectiveViewByFormattedId(string id) {
		if (objectiveElements.ContainsKey(id)) {
			var objective = objectiveElements[id];
			return objective.GetComponent<HudObjectiveView>();
		}
		return null;
	}

	public void SetCollectObjective(TelrotecQuest quest) {
		var formattedId = GetFormattedQuestId(quest.QuestID);
		var view = GetObjectiveViewByFormattedId(formattedId);
		if (view != null) {
			view.SetCollectObjective("Collect Quest Complete");

			// The header changes only when this quest is the active entry; the id compared is the
			// item's stored QuestId, which equals formattedId.
			if (activeQuestId == view.QuestId) {
				var hudView = ActiveObjectiveItem.GetComponent<HudObjectiveView>();
				if (hudView != null) {
					hudView.SetCollectObjective("Collect Quest Complete");
				}
			}
		}
	}

	public void SetRushObjective(string text, uint seconds) {
	    
	}

	public void SetQuestObjective(string text) {
	    
	}

	/// <summary>
	/// Takes an id that is already formatted, unlike the other methods;
	/// HudObjectiveView.OnCollectClicked passes its own QuestId here.
	/// </summary>
	public void SetQuestComplete(string questId) {
		var view = GetObjectiveViewByFormattedId(questId);
		if (view != null) {
			view.SetQuestComplete();

			if (activeQuestId == view.QuestId) {
				var hudView = ActiveObjectiveItem.GetComponent<HudObjectiveView>();
				if (hudView != null) {
					hudView.SetQuestComplete();
				}
			}
		}
	}

	public void AddQuestItem(TelrotecQuest quest) 
	{
		var formattedId = GetFormattedQuestId(quest.QuestID);
		// The item is configured before it is added. Its text comes from the quest's first
		// objective, so a quest with no objectives makes First() throw.
		var go = Instantiate(ObjectiveItem);
		var view = go.GetComponent<HudObjectiveView>();

		if (view != null) {
			view.ShowPushpinIcon(this);
			view.ListView = this;
			view.QuestId = formattedId;
			view.SetQuestObjective(quest.objectives.First().LocalizedText);
		}

		go.transform.SetParent(transform, false);
		// An entry added to an empty list becomes active automatically; later entries leave the
		// active id alone.
		if (objectiveElements.Count < 1) {
			activeQuestId = formattedId;
		}
		objectiveElements.Add(formattedId, go);

		if (activeQuestId == formattedId) {
			var hudView = ActiveObjectiveItem.GetComponent<HudObjectiveView>();
			if (hudView != null) {
				hudView.SetQuestObjective(quest.objectives.First().LocalizedText);
			}
		}
	}

	public void RemoveQuestItem(TelrotecQuest quest)
	{
		var formattedId = GetFormattedQuestId(quest.QuestID);
		// Unknown quests are ignored. The entry leaves the dictionary before the promotion below,
		// so it cannot be picked as its own replacement.
		if (objectiveElements.ContainsKey(formattedId)) {

			var go = objectiveElements[formattedId];
			objectiveElements.Remove(formattedId);
			Destroy(go);

			// Change active objective if we destroy it
			if (formattedId == activeQuestId) {
				if (objectiveElements.Count > 0) {
					// The promoted entry is whichever one the dictionary enumerates first, not
					// necessarily the oldest. If it has no HudObjectiveView, activeQuestId keeps
					// the removed id and the header is left as it was.
					var firstObj = objectiveElements.FirstOrDefault();
					var objView = firstObj.Value.GetComponent<HudObjectiveView>();
					if (objView != null) {
						activeQuestId = firstObj.Key;
						var hudView = ActiveObjectiveItem.GetComponent<HudObjectiveView>();
						// Assigns the new active id.
						hudView.QuestId = firstObj.Key;
						// Replays the promoted item's cached text, meter and timer onto the
						// header.
						objView.SetNewHudView(hudView);
					}
				}
			}
		}
	}

	/// <summary>
	/// Handles a finished project the same way RemoveQuestItem handles a quest: its item is
	/// destroyed and, if it was active, another entry is promoted. No completion event is raised
	/// here.
	/// </summary>
	public void RaiseProjectComplete(TelrotecProjectManager.ProjectCompleteEventData pced)
	{
		var formattedId = GetFormattedProjectId(pced.ProjectID);
		if (objectiveElements.ContainsKey(formattedId)) {

			var go = objectiveElements[formattedId];
			objectiveElements.Remove(formattedId);
			Destroy(go);

			// Change active objective if we destroy it
			if (formattedId == activeQuestId) {
				if (objectiveElements.Count > 0) {
					var firstObj = objectiveElements.FirstOrDefault();
					var objView = firstObj.Value.GetComponent<HudObjectiveView>();
					if (objView != null) {
						activeQuestId = firstObj.Key;
						var hudView = ActiveObjectiveItem.GetComponent<HudObjectiveView>();
						hudView.QuestId = firstObj.Key;
						objView.SetNewHudView(hudView);
					}
				}
			}
		}
	}

	public void ProjectStarted(TelrotecActiveProject project, TelrotecProjectManager.ProjectStartEventData psed)
	{
		var formattedId = GetFormattedProjectId(psed.ProjectID);
		var go = Instantiate(ObjectiveItem);
		var view = go.GetComponent<HudObjectiveView>();

		// The item starts with an empty meter and the project's remaining time; the header
		// receives the same values only if this project became active.
		if (view != null) {
			view.ShowPushpinIcon(this);
			view.ListView = this;
			view.QuestId = formattedId;
			view.SetProjectObjective(project.LinkedProject.LocalizedName, project.RemainingTime);
			view.UpdateProjectMeter(0);
			view.UpdateProjectTimer(project.RemainingTime);
		}

		go.transform.SetParent(transform, false);
		if (objectiveElements.Count < 1) {
			activeQuestId = formattedId;
		}
		objectiveElements.Add(formattedId, go);

		if (activeQuestId == formattedId) {
			var hudView = ActiveObjectiveItem.GetComponent<HudObjectiveView>();
			if (hudView != null) {
				hudView.SetProjectObjective(project.LinkedProject.LocalizedName, project.RemainingTime);
				hudView.UpdateProjectMeter(0);
				hudView.UpdateProjectTimer(project.RemainingTime);
			}
		}
        
    }

	public void UpdateProjectMeter(TelrotecProjectManager.ProjectProgressEventData pped)
	{
		var formattedId = GetFormattedProjectId(pped.ProjectID);
		var view = GetObjectiveViewByFormattedId(formattedId);
		if (view != null) {
			view.UpdateProjectMeter(pped.Progress);

			if (activeQuestId == view.QuestId) {
				var hudView = ActiveObjectiveItem.GetComponent<HudObjectiveView>();
				if (hudView != null) {
					hudView.UpdateProjectMeter(pped.Progress);
				}
			}
		}
	}

	public void UpdateObjectiveText(TelrotecQuest quest, int objectiveId)
	{
		var formattedId = GetFormattedQuestId(quest.QuestID);
		// An objective id missing from the quest ends the call before any view is touched.
		var objective = quest.objectives.FirstOrDefault(o => o.ObjectiveID == objectiveId);
		if (objective == null) return;
		var view = GetObjectiveViewByFormattedId(formattedId);
		if (view != null) {
			view.UpdateObjectiveText(objective.LocalizedText);

			if (activeQuestId == view.QuestId) {
				var hudView = ActiveObjectiveItem.GetComponent<HudObjectiveView>();
				if (hudView != null) {
					hudView.UpdateObjectiveText(objective.LocalizedText);
				}
			}
		}
	}

	public void UpdateProjectTimer(TelrotecActiveProject project, TelrotecProjectManager.ProjectTimeUpdateEventData ptued)
	{
		var formattedId = GetFormattedProjectId(ptued.ProjectID);
		var view = GetObjectiveViewByFormattedId(formattedId);
		if (view != null) {
			// The time is read from the project argument rather than from the event data, and the
			// formatted text goes straight to the item's timer event.
			view.OnProjectTimerTextUpdated.Invoke(StarUtilities.GetShortTime(project.RemainingTime));

			if (activeQuestId == view.QuestId) {
				var hudView = ActiveObjectiveItem.GetComponent<HudObjectiveView>();
				if (hudView != null) {
					hudView.OnProjectTimerTextUpdated.Invoke(StarUtilities.GetShortTime(project.RemainingTime));
				}
			}
		}
	}
		
	public void UpdateRushTimer(uint seconds) {
	   
	}

	public RectTransform GetDooberSpawnPoint() {
		return DooberSpawnPos;
	}

	/// <summary>
	/// Runs BaseView's listener check on each event listed and returns the collected result.
	/// </summary>
	public override ValidationViewInfo Validate() {
		ValidationViewInfo vd = new ValidationViewInfo();


		CheckUnityEventListeners(OnObjectiveTextUpdated, "On Objective Text Updated", vd);
		CheckUnityEventListeners(OnProjectTimerTextUpdated, "On Project Timer Updated", vd);
		CheckUnityEventListeners(OnProjectMeterUpdated, "On Project Meter Updated", vd);
		CheckUnityEventListeners(OnProjectComplete, "On Project Complete Raise", vd);
		CheckUnityEventListeners(OnQuestComplete, "On Quest Complete Raised", vd);
		CheckUnityEventListeners(OnRushTimeTextUpdated, "On Rush Time Text Updated", vd);
		CheckUnityEventListeners(OnProjectObjectiveSet, "On Project Objective Set", vd);
		CheckUnityEventListeners(OnCollectObjectiveSet, "On Collect Objectivee Set", vd);
		CheckUnityEventListeners(OnRushObjectiveSet, "On Rush Objective Set", vd);


		return vd;
	}

	/// <summary>
	/// Makes the given item the active entry and copies its cached state onto the header; the item
	/// is not looked up in objectiveElements.
	/// </summary>
	public void SetActiveObjective(HudObjectiveView view) {
		activeQuestId = view.QuestId;
		view.SetNewHudView(ActiveObjectiveItem.GetComponent<HudObjectiveView>());
	}
}
