/*
 * Builds one expandable debug list for a quest package: a header with the checkpoint count and a
 * hidden button per checkpoint. Clicking a button writes that checkpoint to the package's variable
 * in gtVariableTable and notifies ScriptManager. Populate must run first, because it sets the
 * package and variable name that SetCheckpoint uses. Toggle shows or hides the buttons, and the
 * button of the current checkpoint is kept non-interactable.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DebugCheckpointSetterCheckpointPopulator : MonoBehaviour 
{
	#region Variables
	[SerializeField]
	private GameObject header = null;
    [SerializeField]
    private GameObject CheckpointTemplate = null;

    private QuestPackage package = null;
	private bool expanded = false;
	private string checkpointVariable = string.Empty;

    private List<GameObject> checkpoints = new List<GameObject>();

	#endregion

	public bool Populate(string packageName)
	{
		package = StarResources.Load<QuestPackage>("GameContent/Quests/" + packageName);
		// For a package named Intro the variable is PACKAGE_Intro_checkpoint. It is set even when
		// Populate then returns false.
		checkpointVariable = "PACKAGE_" + packageName + "_checkpoint";

		if(package == null ||
            header == null || 
            CheckpointTemplate == null)
		{
			return false;
		}

		int curCheckpoint = pellaNo.gtVariableTable.GetValue(checkpointVariable);

		// One checkpoint gives "Intro: 1 Checkpoint"; any other count uses the plural.
		header.GetComponentInChildren<Text>().text = packageName + ": " +
													package.checkpoints.Count +
													(package.checkpoints.Count == 1 ? " Checkpoint" : " Checkpoints");

		// Add a button for each available cheskpoint
        foreach (var c in package.checkpoints)
		{
			// Add new entry
			GameObject newButton = Instantiate(CheckpointTemplate);
			newButton.transform.SetParent(transform, false);

			// Disable if the current checkpoint
			if(curCheckpoint == c.guid)
			{
				newButton.GetComponent<Button>().interactable = false;
			}

			// Set the label
			newButton.GetComponentInChildren<Text>().text = c.name;

			// Disable display by default
			newButton.SetActive(false);

			// Set button callback
			int checkId = c.guid;
			// checkId is a per-iteration copy, so each listener keeps its own guid.
			newButton.GetComponent<Button>().onClick.AddListener(() =>
			{
				SetCheckpoint(checkId);
			});


			// Add to list
			checkpoints.Add(newButton);

		} // foreach 

		// With no checkpoints, the header cannot be clicked to expand.
		if(package.checkpoints.Count == 0)
		{
			header.GetComponent<Button>().interactable = false;
		}

        // The template is destroyed only after every clone has been made from it.
        Destroy(CheckpointTemplate);
	
		return true;
	} // function 

	public void Toggle()
	{
		expanded = !expanded;

		// Toggle active status for each checkpoint button
		foreach(GameObject button in checkpoints)
		{
			button.SetActive(expanded);
		}
	}

	public void SetCheckpoint(int guid)
	{
		pellaNo.gtVariableTable.SetValue(checkpointVariable, guid);
		ScriptManager.Instance.OnSetCheckpoint(package, guid);
		// Buttons were added in package.checkpoints order, so index i matches checkpoint i and
		// only the chosen one is disabled.
		for(int i = 0; i < checkpoints.Count; i++)
		{
			if(guid == package.checkpoints[i].guid)
			{
				checkpoints[i].GetComponent<Button>().interactable = false;
			}
			else
			{
				checkpoints[i].GetComponent<Button>().interactable = true;
			}
		}
	}
}
