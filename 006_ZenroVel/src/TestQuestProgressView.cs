/*
 * A tap-driven task marker. The first Open shows the banner; later taps either progress locally by
 * spending energy or ask a listener through RequestProgress. Each progress step animates the
 * slider toward currentUses/numberOfUses, and numberOfUses comes from the model's CostEnergy in
 * SetData. When the count reaches numberOfUses, the slider coroutine calls Close, which fires the
 * completion script trigger and spawns reward doobers. It then either bumps a script variable and
 * destroys the marker, or resets it and raises TaskMarkerCompleted. isOpen and isSliderUpdating
 * keep taps from re-entering mid-animation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using pellaNo;
using pellaNo.Manager;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using pellaNo.Objects;

// NOTE: This version of task markers exists to integrate into Unity's scripting system as a scripted action.
public class TestQuestProgressView : MonoBehaviour, IQuestTaskView
{
	/// <summary>
	/// Pairs a currency key with its icon; SetData enables the first entry whose Key is "energy".
	/// </summary>
	[System.Serializable]
	private class CurrencyImage
	{
		public Image Icon;
		public string Key;
	}
	/// <summary>
	/// Read only when initializeWithEditorValues is set: NumberOfUses becomes the model's
	/// CostEnergy and TaskDescription its text.
	/// </summary>
	[System.Serializable]
	private class TaskInitialValues
	{
		public int NumberOfUses;
		public string CurrencyType;
		public string TaskDescription;
	}

#pragma warning disable 0649
	[SerializeField] private Button hotspotButton;

	[SerializeField] private Slider slider;
	[SerializeField] private Text currencyTxt;
	[SerializeField] private Text taskDescriptionTxt;
	[SerializeField] private GameObject bannerObject;
	[SerializeField] private CurrencyImage[] currencyImages;
	[SerializeField] private AnimationCurve slideMoveCurve;
	[SerializeField] private float slideAnimTime;
	[SerializeField] private string closedAnimState;
    [SerializeField] private Animator animator;
	[SerializeField] private bool initializeWithEditorValues;
	[SerializeField] private bool hasNoCost;
	[SerializeField] private TaskInitialValues initValues;
	[SerializeField] private bool debugProgressOnClicked;
	[SerializeField] private int forcedNumInspirationToAward;
	[SerializeField] private bool onlyAwardInspiration;
#pragma warning restore 0649

	public UnityEvent OnOpened;
	public UnityEvent OnClosed;
	public UnityEvent OnProgressed;

	private CanvasGroup bannerCanvasGroup;
	[SerializeField] private float forceScale = 1f;

	/// <summary>
	/// numberOfUses is the total taps needed; currentUses counts taps made and is clamped to
	/// numberOfUses in ProgressTask.
	/// </summary>
	private int numberOfUses;
	private int currentUses;
	
	private bool isOpen;
	/// <summary>
	/// True while UpdateSlider is animating; ProgressTask and UpdateTask do nothing while it is
	/// set.
	/// </summary>
	private bool isSliderUpdating;
	/// <summary>
	/// Energy spent per tap in ProgressTask; SetEnergyCost replaces it.
	/// </summary>
	private int energyCost = 1;

	public string ScriptActionVarName;
	private CurrencyImage setCurrencyImage;
	private TaskMarkerDataModel model;

	#region IQuestTaskView

	public event Action<string> RequestProgress;
	public event Action SliderFilled;
	public event Action Opened;
	public event Action Closed;
	public event Action<Transform> Tapped;

	public int CurrentProgress { get { return currentUses; } }

	/// <summary>
	/// E.g. numberOfUses 4 and currentUses 1 give 3 uses left.
	/// </summary>
	public int UsesLeft { get { return numberOfUses - currentUses; } }

	/// <summary>
	/// Also true when numberOfUses is 0, since 0 &gt;= 0.
	/// </summary>
	public bool IsCompleted { get { return currentUses >= numberOfUses; } }

	#endregion

	public void Awake()
	{
		if(bannerObject != null)
		{
			bannerCanvasGroup = bannerObject.GetComponent<CanvasGroup>();
		}
		else {
			bannerCanvasGroup = gameObject.GetComponentInChildren<CanvasGroup>();
		}
		transform.localScale = new Vector3(forceScale,forceScale,forceScale);
		if(currencyImages != null)
		{
			foreach(var ci in currencyImages)
			{
				// Every icon starts hidden; SetData turns the matching one back on.
				ci.Icon.enabled = false;
			}
		}

		if(initializeWithEditorValues)
		{
			model = new TaskMarkerDataModel() {
				CostEnergy = initValues.NumberOfUses,
				Text = initValues.TaskDescription,
			};
			SetData(model);
		}
        if(animator != null)
        {
            // Starts in the closed animation state, so the first Open trigger plays from closed.
            animator.Play(closedAnimState);
        }
	}

    /// <summary>
    /// Tapped is not cleared here, unlike the other four events.
    /// </summary>
    public void ClearActions()
    {
        Opened = null;
        RequestProgress = null;
        SliderFilled = null;
        Closed = null;
    }

	public void SetEnergyCost(int cost)
	{
		energyCost = cost;
	}

	public void SetPosition(MarkerManager.MarkerPositionModel posModel)
	{
		transform.position = posModel.Position;
		transform.localRotation = Quaternion.identity;
	}

	public void SetData(TaskMarkerDataModel tmdm)
	{
		model = tmdm;
		numberOfUses = model.CostEnergy;
		Safe.SetText(taskDescriptionTxt, model.Text);
		// With no cost the currency text is blanked and the icon lookup is skipped, so
		// setCurrencyImage keeps any earlier value.
		if(hasNoCost)
		{
			Safe.SetText(currencyTxt, string.Empty);
			return;
		}

		var currencyType = "energy";
		if(currencyImages != null)
		{
			foreach(var ci in currencyImages)
			{
				if(ci.Key == currencyType)
				{
					setCurrencyImage = ci;
					setCurrencyImage.Icon.enabled = true;
					break;
				}
			}
		}
		// Shows uses left, e.g. CostEnergy 5 with no progress shows "5".
		currencyTxt.text = UsesLeft.ToString();
	}

	[ContextMenu ("Open")]
	public void Open()
	{
		// Tapped fires on every Open call, whether the call opens, closes or progresses the
		// marker.
		Safe.FireAction(Tapped, transform);
		if(!isOpen)
		{
            if(bannerCanvasGroup != null)
			{
				bannerCanvasGroup.alpha = 1f;
			}
			OnOpened.Invoke();
			if(animator != null)
            {
			    animator.SetTrigger("Open");
                
            }
			isOpen = true;

			if(Opened != null)
			{
				Opened();
			}

			currencyTxt.text = UsesLeft.ToString();
			// Existing progress is restored on the slider only after opening; SetCurrentProgress
			// waits for the animator first.
			if(currentUses > 0)
			{
				StartCoroutine(SetCurrentProgress());
			}
		}
		else {
			// Once open, a tap closes a completed marker, else progresses locally in debug mode,
			// else asks a RequestProgress listener.
			if(IsCompleted)
			{
				Close();
			}
			else 
			if(debugProgressOnClicked)
			{
				ProgressTask();
			}
			else if(RequestProgress != null)
			{
				// Uses the key of setCurrencyImage when SetData found an "energy" icon, else "energy".
				RequestProgress(setCurrencyImage != null ? setCurrencyImage.Key : "energy");
			}
		}
	}

	private IEnumerator SetCurrentProgress()
	{
		// Waits until the animator is disabled; with no animator the progress is shown at once.
		while(animator != null && animator.enabled)
		{
			yield return null;
		}
		UpdateTask();
	}


	[ContextMenu("Close")]
	public void Close()
	{
        if(isOpen)
        {
            if(animator != null)
            {
                // The animator is re-enabled before the Close trigger, so the trigger can play.
                animator.enabled = true;
			    animator.SetTrigger("Close");
            }
			OnClosed.Invoke();
			isOpen = false;

			// Completion handling runs only when a completed marker is closed.
			if(IsCompleted)
			{
				if(ScriptManager.Instance != null)
				{
					ScriptManager.Instance.QueueScriptTrigger(ScriptManager.TriggerType.OnTaskMarkerComplete, name, string.Empty);
				}

				HandleRewards();

				// A named script variable means the marker is a scripted action: its counter is
				// bumped and the object destroyed. Otherwise the marker resets for reuse and
				// announces completion.
				if(!string.IsNullOrEmpty(ScriptActionVarName))
				{
					CloseAsScriptedTaskMarker();
				}
				else {
					Reset();
					gtGameManager.instance.Raise(new gtEvent(ETaskMarkerUpdate_Type.TaskMarkerCompleted, this));
				}
				if(animator != null)
				{
					// Done is read back by CloseAfterAnimation.
					animator.SetBool("Done", true);
				}
			}
		}
	}

	/// <summary>
	/// Acts only when the animator's Done flag is set: clears it, fires Closed and deactivates the
	/// object; with no animator it does nothing.
	/// </summary>
	public void CloseAfterAnimation()
	{
		var isCompleted = false;
		if(animator != null)
		{
			isCompleted = animator.GetBool("Done");
		}
		if(isCompleted)
		{
			animator.SetBool("Done", false);
			if(Closed != null)
			{
				Closed();
			}
			gameObject.SetActive(false);
		}
	}

	public void CloseAsScriptedTaskMarker()
	{
		// Increments the script variable by one, then destroys the marker.
		var scriptVariable = gtVariableTable.GetValue(ScriptActionVarName);
		scriptVariable += 1;
		gtVariableTable.SetValue(ScriptActionVarName, scriptVariable);
		Destroy(gameObject);
	}

	public void SetForcedNumInspirationToAward(int num)
	{
		forcedNumInspirationToAward = num;
	}

	/// <summary>
	/// Maps tap count to project doobers: 1..8 taps give 1, 2, 3, 5, 6, 8, 9, 11; 0 gives 1; any
	/// other count gives 11. E.g. 4 taps give 5.
	/// </summary>
	private int DetermineNumOfProjectDoobers()
	{
		switch(numberOfUses)
		{
		case 1:
			return 1;
		case 2:
			return 2;
		case 3:
			return 3;
		case 4:
			return 5;
		case 5:
			return 6;
		case 6:
			return 8;
		case 7:
			return 9;
		case 8:
			return 11;
		default:
			return numberOfUses == 0 ? 1 : 11;
		}
	}

	private void HandleRewards()
	{
		var sourceName = "quest";

		var resourceName = "doober";

		// Project doobers spawn only while a current project exists.
		if(gtSingleton <TelrotecProjectManager>.Instance != null
			&& gtSingleton <TelrotecProjectManager>.Instance.GetCurrentProject() != null)
		{
			var projectProg = RewardAmountsManager.RewardTypes.project;
			var projectSourceData = new StarAnalyticsEvents.SourceData(projectProg.ToString(), sourceName, resourceName);
			gtGameManager.instance.EventHandler.Raise(new gtEvent(EDooberSpawn.SpawnDoober,
				new DooberParticleManager.DooberSpawnEventData(projectProg, DetermineNumOfProjectDoobers(), 
					transform.position,
					projectSourceData)));
		}

		// Each reward type spawns only when the model has that range and its Maximum is above 0,
		// with a random amount drawn between Minimum and Maximum.
		if(model != null && model.RewardsCash != null && model.RewardsCash.Maximum > 0)
		{
			var cash = RewardAmountsManager.RewardTypes.cash;
			var cashSourceData = new StarAnalyticsEvents.SourceData(cash.ToString(), sourceName, resourceName);
			gtGameManager.instance.EventHandler.Raise(new gtEvent(EDooberSpawn.SpawnDoober,
				new DooberParticleManager.DooberSpawnEventData(cash, 
					UnityEngine.Random.Range(model.RewardsCash.Minimum, model.RewardsCash.Maximum), 
					transform.position,cashSourceData)));
		}

		if(model != null && model.RewardsEnergy != null && model.RewardsEnergy.Maximum > 0)
		{
			var energy = RewardAmountsManager.RewardTypes.energy;
			var energySourceData = new StarAnalyticsEvents.SourceData(energy.ToString(), sourceName, resourceName);
			gtGameManager.instance.EventHandler.Raise(new gtEvent(EDooberSpawn.SpawnDoober,
				new DooberParticleManager.DooberSpawnEventData(energy, 
					UnityEngine.Random.Range(model.RewardsEnergy.Minimum, model.RewardsEnergy.Maximum), 
					transform.position,energySourceData)));
		}

		if(model != null && model.RewardsCrowns != null && model.RewardsCrowns.Maximum > 0)
		{
			var crowns = RewardAmountsManager.RewardTypes.crowns;
			var crownsSourceData = new StarAnalyticsEvents.SourceData(crowns.ToString(), sourceName, resourceName);
			gtGameManager.instance.EventHandler.Raise(new gtEvent(EDooberSpawn.SpawnDoober,
				new DooberParticleManager.DooberSpawnEventData(crowns, 
					UnityEngine.Random.Range(model.RewardsCrowns.Minimum, model.RewardsCrowns.Maximum), 
					transform.position,crownsSourceData)));
		}

		if(model != null && model.RewardsXp != null && model.RewardsXp.Maximum > 0)
		{
			var xp = RewardAmountsManager.RewardTypes.xp;
			var xpSourceData = new StarAnalyticsEvents.SourceData(xp.ToString(), sourceName, resourceName);
			gtGameManager.instance.EventHandler.Raise(new gtEvent(EDooberSpawn.SpawnDoober,
				new DooberParticleManager.DooberSpawnEventData(xp, UnityEngine.Random.Range(model.RewardsXp.Minimum, 
					model.RewardsXp.Maximum), transform.position, xpSourceData)));
		}
	}

	/// <summary>
	/// Delays the call by two seconds.
	/// </summary>
	private static IEnumerator WaitForSliderLoad(Action call)
	{
		yield return new WaitForSeconds(2);
		call();
	}

	/// <summary>
	/// Sets progress directly, with no clamping and no energy spent. For progress above zero, the
	/// slider jumps after two seconds to the ratio, e.g. 2 of 4 gives 0.5; for zero nothing else is
	/// updated.
	/// </summary>
	public void ForceCurrentProgress(int progress)
	{
		currentUses = progress;
		if(currentUses > 0)
		{
			if(animator != null)
			{
				animator.Play("Open Task Marker");
			}
			currencyTxt.text = UsesLeft.ToString();
			Action call = () => { slider.value = (float) currentUses / (float)numberOfUses;};
			StartCoroutine(WaitForSliderLoad(call));
		}
	}

	/// <summary>
	/// Returns the marker to its unstarted state: no uses, banner hidden, slider empty.
	/// </summary>
	public void Reset()
	{
		currentUses = 0;
		isSliderUpdating = false;
		if(bannerCanvasGroup != null)
		{
			bannerCanvasGroup.alpha = 0f;
		}
		if(slider != null)
		{
			slider.value = 0f;
		}
	}

	[ContextMenu ("Progress")]
	public void ProgressTask()
	{
		// Tapped and OnProgressed fire even when a running slider animation blocks the progress.
		Safe.FireAction(Tapped, transform);

		OnProgressed.Invoke();
		if(!isSliderUpdating)
		{
			// Stops when the player cannot pay; with no StarPlayerInfo, progress is made without
			// any cost.
			if(StarPlayerInfo.Instance != null && !StarPlayerInfo.Instance.CheckCost(gtHelpers.Hash("energy"), energyCost, true))
			{
				return;
			}
			if(StarPlayerInfo.Instance != null)
			{
				StarPlayerInfo.Instance.SpendCost(gtHelpers.Hash("energy"), energyCost, transform);
				if(gtSingleton <TelrotecProjectManager>.Instance != null
					&& gtSingleton <TelrotecProjectManager>.Instance.GetCurrentProject() != null)
				{
					gtSingleton<TelrotecProjectManager>.Instance.GetCurrentProject().EnergySpent += energyCost;
				}
				if(animator != null)
				{
					animator.SetTrigger("Tap");
				}
			}
			// Increments and clamps, e.g. at 4 of 4 the count stays 4.
			currentUses = Mathf.Min(currentUses+=1, numberOfUses);
			UpdateTask();
		}
	}

	private void UpdateTask()
	{
		// Skipped while the slider is animating, so a call from SetCurrentProgress in that window
		// shows nothing new.
		if(!isSliderUpdating)
		{
			currencyTxt.text = UsesLeft.ToString();
			gtGameManager.instance.Raise(new gtEvent(ETaskMarkerUpdate_Type.TaskMarkerProgressed, this));
			StartCoroutine(UpdateSlider());
		}
	}

	private IEnumerator UpdateSlider()
	{
		// The hotspot cannot be tapped until the animation finishes.
		hotspotButton.interactable = false;
		while(isSliderUpdating)
		{
			yield return null;
		}
		isSliderUpdating = true;
		var currentTime = 0f;
		var target = (float)currentUses / (float)numberOfUses;
		var startingValue = slider.value;
		while(currentTime <= slideAnimTime)
		{
			// The curve is sampled at normalized time and capped at 1, e.g. slideAnimTime 0.5 at
			// 0.25 s samples the curve at 0.5.
			var currentDelta = Mathf.Min(slideMoveCurve.Evaluate(currentTime/slideAnimTime), 1f);
			slider.value = Mathf.Lerp(startingValue, target, currentDelta);
			currentTime += Time.deltaTime;
			yield return null;
		}
		// Snaps to the exact ratio, since the last frame of the loop can stop short of the end of
		// the curve.
		slider.value = (float)currentUses / (float)numberOfUses;
		if(slider.value >= 1f)
		{
			if(SliderFilled != null)
			{
				SliderFilled();
			}
		}

		hotspotButton.interactable = true;
		isSliderUpdating = false;
		// Reaching the last use closes the marker automatically, which starts the reward path.
		if(IsCompleted)
		{
			Close();
		}
	}
}
