/*
 * Drives one objective item on the HUD, used both for list entries and for the single header that
 * mirrors the active entry. Each setter stores its value in a private cache, then raises
 * UnityEvents whose listeners update the text, panels and sliders on screen.
 * SetNewHudView(HudObjectiveView) replays one item's cache into another view, which is how the
 * list view refreshes the header after the active entry changes. The project meter is drawn as
 * five star sliders, each covering a fifth of the progress range.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class HudObjectiveView : BaseView, IHudObjectiveView
{
    /// <summary>
    /// Formatted id assigned by HudObjectiveListView; the list view compares it with its active id,
    /// and OnCollectClicked sends it back.
    /// </summary>
    public string QuestId;
    public HudObjectiveListView ListView;

    [SerializeField] private Image ObjectiveIcon;
    [SerializeField] private Text ObjectTxt;
    [SerializeField] private Text ProjectsTimeTxt;
    [SerializeField] private ProjectStarSliderMeters ProjectMeters;
    [SerializeField] private Button CollectButton;
    [SerializeField] private RectTransform DooberSpawnPos;
    [SerializeField] private Text RushTimeTxt;

	[SerializeField] private GameObject ProjectsPanel;
	[SerializeField] private GameObject CollectPanel;
	[SerializeField] private GameObject RushPanel;

	[SerializeField] private ObjectivesExpandButtonToggle Toggle;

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
	/// Cache of the last values set; SetNewHudView reads it to rebuild another view's state.
	/// </summary>
	private string objectiveText;
	private uint projectTimer;
	private float projectMeter;
	private uint rushTimer;

	public event Action CollectClicked;

	/// <summary>
	/// Five star sliders, filled in order by UpdateProjectMeters.
	/// </summary>
	[Serializable]
	public class ProjectStarSliderMeters
    {
        public AnimatedSlider star1;
        public AnimatedSlider star2;
        public AnimatedSlider star3;
        public AnimatedSlider star4;
        public AnimatedSlider star5;
    }

	/// <summary>
	/// Copies this item's cached values to the target. Whether ProjectsPanel and CollectPanel are
	/// currently active decides which objective events the target raises.
	/// </summary>
	public void SetNewHudView(HudObjectiveView view) {
		view.SetNewHudView(objectiveText, projectTimer, projectMeter, rushTimer, ProjectsPanel.activeSelf,
			CollectPanel.activeSelf);
	}

	/// <summary>
	/// A project raises the project event, the meter and the timer text; anything else raises the
	/// quest event. The collect event is added on top of either, and the text is sent last.
	/// </summary>
	public void SetNewHudView(string objText, uint projTimer, float projMeter, uint rTimer, bool isProject, bool collectShow) {
		if (isProject) {
			OnProjectObjectiveSet.Invoke();
			UpdateProjectMeter(projMeter);
			OnProjectTimerTextUpdated.Invoke(StarUtilities.GetShortTime(projTimer));
		} else {
			OnQuestObjectiveSet.Invoke();
		}

		if (collectShow) {
			OnCollectObjectiveSet.Invoke();
		}
			
		OnObjectiveTextUpdated.Invoke(objText);
	}

	/// <summary>
	/// Setting a project objective resets the meter to 0, so a new project always starts empty.
	/// </summary>
	public void SetProjectObjective(string text, uint seconds) {
		objectiveText = text;
		projectTimer = seconds;

		OnProjectObjectiveSet.Invoke();
		OnObjectiveTextUpdated.Invoke(text);
		UpdateProjectMeter(0);
		OnProjectTimerTextUpdated.Invoke(StarUtilities.GetShortTime(seconds));
	}

	public void SetCollectObjective(string text) {
		objectiveText = text;
		OnCollectObjectiveSet.Invoke();
		OnObjectiveTextUpdated.Invoke(text);
	}

	public void SetRushObjective(string text, uint seconds) {
		objectiveText = text;
		rushTimer = seconds;

		OnRushObjectiveSet.Invoke();
		OnObjectiveTextUpdated.Invoke(text);
		OnRushTimeTextUpdated.Invoke(StarUtilities.GetShortTime(seconds));
	}

	public void SetQuestObjective(string text) {
		objectiveText = text;

		OnQuestObjectiveSet.Invoke();
		OnObjectiveTextUpdated.Invoke(text);
	}

	public void SetQuestComplete() {
		OnQuestComplete.Invoke();
	}

	public void RaiseProjectComplete() {
		OnProjectComplete.Invoke();
	}

	/// <summary>
	/// Caches the value, fills the star sliders, then raises the meter event with the raw value.
	/// </summary>
	public void UpdateProjectMeter(float value) {
		projectMeter = value;
		UpdateProjectMeters(value);
		OnProjectMeterUpdated.Invoke(value);
	}

	public void UpdateObjectiveText(string text) {
		objectiveText = text;
		OnObjectiveTextUpdated.Invoke(text);
	}

	public void UpdateProjectTimer(uint seconds) {
		projectTimer = seconds;
		OnProjectTimerTextUpdated.Invoke(StarUtilities.GetShortTime(seconds));
	}

	public void UpdateRushTimer(uint seconds) {
		rushTimer = seconds;
		OnRushTimeTextUpdated.Invoke(StarUtilities.GetShortTime(seconds));
	}

	public RectTransform GetDooberSpawnPoint() {
		return DooberSpawnPos;
	}

	/// <summary>
	/// Hands the list view's GameObject to the expand toggle as its panel.
	/// </summary>
	public void ShowPushpinIcon(HudObjectiveListView hudObjectiveListView) {
		Toggle.ProjectListPanel = hudObjectiveListView.gameObject;
	}

	/// <summary>
	/// Subscribers to CollectClicked run first. The list view is then told to complete the entry
	/// under this item's QuestId, so ListView must be set, as the list view does when it creates
	/// the item.
	/// </summary>
	public void OnCollectClicked() {
		if (CollectClicked != null) {
			CollectClicked();
		}
		ListView.SetQuestComplete(QuestId);
	}

	public override ValidationViewInfo Validate() {
		ValidationViewInfo vd = new ValidationViewInfo();

		CheckForNull(ObjectiveIcon, "Objective Icon", vd, false);
		CheckForNull(ObjectTxt, "Objective Text", vd, false);
		CheckForNull(ProjectsTimeTxt, "Project Time Text", vd, false);
		CheckForNull(ProjectMeters, "Project Meter Slider", vd, false);
		CheckForNull(CollectButton, "Collect Button", vd, false);
		CheckForNull(DooberSpawnPos, "Doober Spawn Position Rect Transform", vd, false);
		CheckForNull(RushTimeTxt, "Rush Time Text", vd, false);
		CheckForNull(ProjectsPanel, "Projects Panel", vd, false);
		CheckForNull(CollectPanel, "Collect Panel", vd, false);
		CheckForNull(RushPanel, "Rush Panel", vd, false);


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
	/// Each star covers 0.2 of progress. Stars before the current one are set to full, the current
	/// one gets its fraction within the band through SetSlider, and later ones are zeroed. For 0.5,
	/// star1 and star2 are 1, star3 gets SetSlider((0.5 - 0.4) / 0.2) = 0.5, and star4 and star5
	/// are 0. A value above 1 matches no band and leaves every slider as it was.
	/// </summary>
	private void UpdateProjectMeters(float value) {

		// 0 ~ .2
		if (value <= 0.2f) {
			// This band also takes 0 and any negative value, which are passed on divided by 0.2.
			ProjectMeters.star1.SetSlider(value / .2f);
			ProjectMeters.star2.value = 0;
			ProjectMeters.star3.value = 0;
			ProjectMeters.star4.value = 0;
			ProjectMeters.star5.value = 0;
			return;
		}

		// .2 ~ .4
		if (value <= 0.4f) {
			ProjectMeters.star1.value = 1;
			ProjectMeters.star2.SetSlider((value - 0.2f) / .2f);
			ProjectMeters.star3.value = 0;
			ProjectMeters.star4.value = 0;
			ProjectMeters.star5.value = 0;
			return;
		}

		// .4 ~ .6
		if (value <= 0.6f) {
			ProjectMeters.star1.value = 1;
			ProjectMeters.star2.value = 1;
			ProjectMeters.star3.SetSlider((value - 0.4f) / .2f);
			ProjectMeters.star4.value = 0;
			ProjectMeters.star5.value = 0;
			return;
		}

		// .6 ~ .8
		if (value <= 0.8f) {
			ProjectMeters.star1.value = 1;
			ProjectMeters.star2.value = 1;
			ProjectMeters.star3.value = 1;
			ProjectMeters.star4.SetSlider((value - 0.6f) / .2f);
			ProjectMeters.star5.value = 0;
			return;
		}

		// .8 ~ 1
		if (value <= 1f) {
			ProjectMeters.star1.value = 1;
			ProjectMeters.star2.value = 1;
			ProjectMeters.star3.value = 1;
			ProjectMeters.star4.value = 1;
			ProjectMeters.star5.SetSlider((value - 0.8f) / .2f);
			return;
		}
	}
}
