using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class HudQuestActiveView : MonoBehaviour
{
	[SerializeField]
	private HudQuestObjectiveView objective;						// The quest obj.

    [SerializeField]
	private float completeTransitionDelay = 1;						// The delayed to transition into the quest complete mode

    [SerializeField]
	private float questCompleteDelay = 3f;							// Delayed before going back to an in progress objective data

	private HudQuestData questData;									// The received quest to view
	private HudObjectiveData objectiveData;							// The objective data for the quest obj

	/// <summary>
	/// -1 means no fixed objective; any other value selects that objective ID once, then resets.
	/// </summary>
	private int focusObjective = -1;								// Fixed the objective to this id format: -1 not fixed objective

    private float currentQuestCompleteDelay;						// Next quest complete delay c
	private bool isCompleted;										// Has this quest been completed?
	private bool wasEmpty;											// Was this quest previously "incomplete" ?
	private bool newQuest;                                          // Was this quest brand new and should skip updating ?

    /// <summary>
    /// Callback for when an objective is about to be focused on to set the Project.
    /// </summary>
    public event Action<int> SettingObjectiveToProject;

    /// <summary>
    /// The ID of the current quest, or -1 if there is none.
    /// </summary>
    public int QuestID
    {
        // -1 stands for no quest in all three ID getters.
        get { return (questData != null) ? questData.questID : -1;  }
    }

	public int ObjectiveID
	{
		get { return ( objectiveData != null ) ? objectiveData.objectiveID : -1; }
	}

    public int ProjectID
    {
		get
		{
			// A projectID of 0 means the objective has no project.
			var hudData = ( questData != null ) ? questData.objectives.FirstOrDefault( o => o != null && o.status == HudObjectiveStatus.Incomplete && o.projectID != 0 ) : null;
			return ( hudData != null ) ? hudData.projectID : -1;
		}
    }

	public bool HasActiveQuest
	{
		get
		{
			// This throws if any objective entry is null, unlike ProjectID, which skips nulls.
			return ( questData != null ) ? questData.objectives.Any( o => o.status == HudObjectiveStatus.Incomplete ) : false;
		}
	}

	public bool HasActiveProject
	{
		get { return ( questData != null ) ? questData.hasActiveProject : false; }
		set
		{
			if( questData != null )
				questData.hasActiveProject = value;
		}
	}

    /// <summary>
    /// Is the objective currently updating.  Should interactions be prevented ?
    /// </summary>
    public bool IsUpdatingRoutine { get; set; }

    /// <summary>
    /// Called on awake.
	/// </summary>
	private void Awake()
	{
		currentQuestCompleteDelay = questCompleteDelay;                                                     // Set the next quest delay to an appropriate time when we load in.

		objective.IsRush = true;                                                                            // Set the objective to show the "rush" icon.

		objective.IsActiveObjective = true;                                                                 // Set the Objective to be an active objective - we should never see non-active objectives

		// With false, this only marks the view as empty; the placeholder text is set on the next
		// line.
		SetToEmpty( false );                                                                                // Set the quest to no objective state.

		objective.SetObjective( new HudObjectiveData { description = "No Current Objectives", status = HudObjectiveStatus.Incomplete, objectiveType = QuestObjectiveTypes.Normal } );

        // Bind the objective setting to projects so if we select an objective, the project info shows up.
	    objective.SettingToProject += projectId => Safe.FireAction(SettingObjectiveToProject, projectId);
	}

	/// <summary>
	/// Sets the view to empty.
	/// </summary>
	/// <param name="questComplete">if set to <c>true</c> [quest complete].</param>
	private void SetToEmpty( bool questComplete )
	{
	    wasEmpty = true;

	    if ( questComplete )
	    {
	        objective.SetObjective( new HudObjectiveData {description = "Quest Complete", status = HudObjectiveStatus.Incomplete, objectiveType = QuestObjectiveTypes.Normal} );
	    }
	}

    /// <summary>
    /// Invokable external event to mark the quest as complete.
    /// </summary>
    public void CompleteQuest()
    {
        // Once the quest is flagged completed, repeat calls do nothing.
        if ( isCompleted ) return;

        UpdateObjective( new HudObjectiveData { description = "Quest Complete", status = HudObjectiveStatus.Incomplete, objectiveType = QuestObjectiveTypes.Normal }, false );
    }

    /// <summary>
    /// Updates this instance.
    /// </summary>
	private void Update()
	{
		objective.UpdateTimer();                                                                            // Update the timer widget within the objective itself.

		// Taps are blocked while a transition coroutine runs.
		objective.SetInteractableState( !IsUpdatingRoutine );																// Interactable state is determined by routine updates - so the player cant spam it.
    }

	/// <summary>
	/// Sets the data based on what the current focused quest is.
    /// </summary>
    /// <param name="qData">The q data.</param>
    /// <param name="focuseObj">The focuse object.</param>
	public void SetQuestData( HudQuestData qData, int focuseObj = -1 )
	{
        // The next UpdateBasedOnCurrentQuestData treats this as a fresh quest.
        newQuest = true;                                                                            // We should bypass any updating on this call if we got here, no matter what
	    focusObjective = focuseObj;                                                                     // The Objective to focus on i.e. not the "active" one
		questData = qData;                                                                              // Set the quest
	}

    /// <summary>
    /// Updates the project on the objective
    /// </summary>
    /// <param name="currentProgress">The float to update the view</param>
	public void UpdateProject( float currentProgress )
	{
	    objective.UpdateProjectMeter( currentProgress );
	}

    /// <summary>
    /// Updates the objective data and logic if we have new quest data to view
    /// </summary>
	public void UpdateBasedOnCurrentQuestData()
	{
		if( questData != null )                                                                                 // Do we have valid quest data ?
		{
			// With no focus, the incomplete objective with the highest projectID is chosen, so
			// project objectives come first.
			var activeObjective			= ( focusObjective != -1 ) ? questData.objectives.FirstOrDefault( o => o.objectiveID == focusObjective ) : questData.objectives.OrderByDescending( o => o.projectID ).FirstOrDefault( o => o.status == HudObjectiveStatus.Incomplete );
		    // The focus applies to one update only.
		    focusObjective              = -1;

            if( activeObjective != null )                                                                       // It is found that we have an active objective to view and update
            {
		        UpdateObjective(activeObjective, (!wasEmpty  && !isCompleted && !newQuest));                   // Update the objective, reduce the delay if are not transitioning from no active quest ( empty )
                wasEmpty = false;                                                                               // Only the first update will have a "true" wasempty
            }
            else if( questData.objectives.All( o => o.status == HudObjectiveStatus.Complete ) )                                                            // So far, nothing found as an active quest, interate through the objectives and check if they are all complete
            {
                isCompleted = true;                                                                                    // Signifies ia quest complete match found, indicate that this quest is complete and should be overriding objective updates
                UpdateObjective( new HudObjectiveData { description = "Quest Complete", status = HudObjectiveStatus.Incomplete, objectiveType = QuestObjectiveTypes.Normal }, true );                                   // No longer have an active quest - update the visual to display quest complete
                currentQuestCompleteDelay = questCompleteDelay;
            }
        }

	    newQuest = false;
	}

	/// <summary>
	/// Updates the objective data
	/// </summary>
	/// <param name="oData">The Objective data to set</param>
	/// <param name="isCompleted">Is the objective completed ?</param>
	public void UpdateObjective( HudObjectiveData oData, bool isCompleted = false )
	{
	    // A completed update applies at once; anything else queues behind running transitions.
	    if ( isCompleted )
	    {
	        objective.SetCompleteObjectiveState(true);
	        objectiveData = oData;
	    }
	    else
	    {
            StartCoroutine(UpdateObjectiveRoutine(oData, completeTransitionDelay, 0f));                              // Slight delay to show "complete" before we transition off
        }
	}

    /// <summary>
    /// Delayed Complete call
    /// </summary>
    /// <param name="oData">The Objective data to set</param>
    /// <param name="delay">The time to wait</param>
    public void DelayedComplete(HudObjectiveData oData, float delay )
	{
        // The delay argument is ignored; the wait is always 3 seconds.
        StartCoroutine(DelayedCompleteRoutine(oData, 3f));
    }

	//
	// Routines
	//

    /// <summary>
    /// The routine for delayed completion.
	/// </summary>
	private IEnumerator DelayedCompleteRoutine( HudObjectiveData oData, float delay )
	{
	    while( IsUpdatingRoutine ) yield return null;

	    IsUpdatingRoutine = true;

        yield return new WaitForSeconds( delay );                                                          // Transition 

        // This marks the previous objective complete, and throws if none has been set yet.
        objectiveData.status = HudObjectiveStatus.Complete;
	    UpdateObjective( oData, true );

	    IsUpdatingRoutine = false;
    }

    /// <summary>
    /// Updates the objective attributes via a coroutine to add the transition effect
    /// </summary>
    /// <param name="oData">The Objective data</param>
    /// <param name="inDelay">The time before it transitions out of the current state</param>
    /// <param name="stayDelay">The time before allowing</param>
    /// <returns></returns>
    private IEnumerator UpdateObjectiveRoutine( HudObjectiveData oData, float inDelay, float stayDelay )
    {
        while ( IsUpdatingRoutine ) yield return null;

        IsUpdatingRoutine = true;

        yield return new WaitForSeconds(inDelay);                   // Pause to give a chance to see the complete state

        objectiveData = oData;
        objective.TransitionToNewObjective( oData );                          // Call the transition to incomplete state

        yield return new WaitForSeconds( stayDelay );               // Disable any updates for a set period of time.

        IsUpdatingRoutine = false;
    }

    public void SetStyleBonus()
    {
        objective.SetStyleBonus();
    }
}
