/*
 * Drives a button that fans a list of option objects out along curved tweens and back, and starts
 * a house party project for a chosen role. Opening and closing are guarded by isShowingOptions and
 * do nothing while the scene camera is zoomed. The side chosen on open is kept in inverted, so
 * closing uses the same placement. StartHouseParty builds a project from partyType, begins it,
 * advances one stage and reloads the current scene. Start hides the button when a project is
 * already active.
 */
using pellaNo.UI;
using pellaNo.Objects;
using pellaNo.GameSystems;
using pellaNo.Manager;
using UnityEngine;
using System.Collections.Generic;
using pellaNo;


public class StarPartyStartButton : MonoBehaviour {
	
	public List<gtUIObject> options = new List<gtUIObject>();
	
	bool isShowingOptions = false;
	
	public string partyType;
	bool inverted = false;
	
	public void ToggleOptions()
	{
		if( isShowingOptions){
			CloseOptionChoices();
		}else{
			OpenOptionChoices();
		}
	}
	
	public void OpenOptionChoices()
	{
		
		if( isShowingOptions ){
			return;
		}
		
		SceneCamera cameraComp = Camera.main.GetComponent<SceneCamera>();
		
		if (cameraComp.GetZoom() != 0.0f)   //Don't show the previews when zoomed in
			return;
		
		
		
		isShowingOptions = true;
		
		var sceneBounds = gtGameManager.currentLocation.GetSceneBounds();
		
		Vector3 buttonPosition = new Vector3(30, 40);
		// inverted defaults to true with options placed at x 30; a camera whose local x is
		// negative flips them to x -380 and clears inverted.
		inverted = true;
		if (cameraComp.transform.localPosition.x < 0 ) {
			inverted = false;
			buttonPosition = new Vector3(-380, 40);
		}
		
		int count = 0;
		foreach( gtUIObject option in options ){
			option.gameObject.SetActive(true);
			var tween =  gtTweener.AddTween(option, 300, gtTweener.EProgressStyle.Linear);
			// Each option's list index goes to TweenCurved with the shared start point and rect;
			// the false flag here versus true in CloseOptionChoices is the only difference in the
			// call.
			tween.TweenCurved( count, buttonPosition.x, buttonPosition.y, new Rect(0, 0, 410, 65), 450, false, inverted);
			count = count + 1;
		}
			
		
	}
	
	public void CloseOptionChoices()
	{
		if( isShowingOptions == false ){
			return;
		}
		
        var cameras = Camera.main.GetComponents<SceneCamera>();
        var cameraComp = cameras[0];
		if( cameraComp.GetZoom() != 0.0f ){//Don't show the previews when zoomed in
			return;
		}
		
		Vector3 buttonPosition = new Vector3(30, 40);
		
		// Uses the side stored by the last open rather than the camera's current position, so the
		// close call matches the open call even if the camera has since moved.
		if ( !inverted ) {
			buttonPosition = new Vector3(-380, 40);
		}
		
		int count = 0;
		foreach( gtUIObject option in options ){
			var tween =  gtTweener.AddTween(option, 300, gtTweener.EProgressStyle.Linear);
			tween.TweenCurved( count, buttonPosition.x, buttonPosition.y, new Rect(0, 0, 410, 65), 450, true, inverted);
			// RemoveOptionButton deactivates each option when its tween ends, while
			// isShowingOptions is cleared at once, before the tweens finish.
			tween.WithCallback(RemoveOptionButton);
			count = count + 1;
		}
	    
		
		isShowingOptions = false;
	}

    public void RemoveOptionButton(gtTweenEvent pEvent)
    {
        if (pEvent.Target != null)
        {
            pEvent.Target.gameObject.SetActive(false);
        }
    }
	
	public void StartHouseParty(string roleType)
	{
		//We use this code to reset this location, and essentially "reload" it.
		pellaNo.GameSystems.SProjectDef projDef = pellaNo.Objects.gtStaticComponent<pellaNo.Manager.ProjectManager>.Instance.GetProjectDefByName(gtHelpers.Hash(this.partyType));
        pellaNo.GameSystems.SProjectPrefix prefix = null;
        // prefix is the definition's first prefix, or null when it has none.
        if (projDef.numPrefixes > 0)
        {
            prefix = pellaNo.Objects.gtStaticComponent<pellaNo.Manager.ProjectManager>.Instance.GetPrefixById(projDef.prefixNames[0]);
        }
        pellaNo.GameSystems.ProjectInstance instance = pellaNo.Objects.gtStaticComponent<pellaNo.Manager.ProjectManager>.Instance.CreateProjectInstance(projDef, prefix, 0.0f);
        // The role is looked up by the hash of roleType.
        instance.role = pellaNo.Objects.gtStaticComponent<pellaNo.Manager.ProjectManager>.Instance.GetRoleById(gtHelpers.Hash(roleType));
        pellaNo.Objects.gtStaticComponent<pellaNo.Manager.ProjectManager>.Instance.BeginProject(instance);
        pellaNo.Objects.gtStaticComponent<pellaNo.Manager.ProjectManager>.Instance.SucceedProjectStage(instance);
		
		pellaNo.Manager.gtGameManager.StartSceneTransition(Application.loadedLevelName);
	}
	
	void Start()
    {
        bool hasProject = false;
        if (ProjectManager.Instance.CurrActiveProject != null)
        {
            hasProject = true;
            // special_event is set only while a project is active and is removed in OnDestroy.
            gtVariableTable.SetValue("special_event", 1);
        }

        if (hasProject)
        {
            // The project has started (but has not completed), remove button and update chat
            gameObject.SetActive(false);
            gtSingleton<StarChatUIManager>.Instance.RefreshChatWindows();
        }
	}

    // Update is called once per frame
    void Update () 
	{
	}

    void OnDestroy()
    {
        gtVariableTable.RemoveValue("special_event");
    }
	
}
