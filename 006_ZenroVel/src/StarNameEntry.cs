/*
 * Runs the player name entry dialog, which opens through the static enterName quest handler or
 * when Update sees the player-info flag while the dialog is hidden. Done rejects a first or last
 * name that is empty or still equals the text filled in from the field's string tag. In that case
 * it shows a message, unless a dialog is already open. Otherwise it stores the names in the
 * variable table and player info, clears the flag and hides the dialog.
 */
using UnityEngine;
using pellaNo;
using pellaNo.Objects;
using pellaNo.Manager;

public class StarNameEntry : MonoBehaviour {
	public GameObject holder;
	public UnityEngine.UI.InputField firstNameInput;
	public UnityEngine.UI.InputField lastNameInput;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (!holder.activeSelf && StarPlayerInfo.Instance.m_showNameEntryDialog) {
			ShowNameEntry();
		}
	}

	public void ShowNameEntry() {
		StarPlayerInfo.Instance.m_showNameEntryDialog = true;
		holder.SetActive (true);
		// The camera's HUD flag is set while the dialog is open and cleared when it closes.
		Camera.main.GetComponent<SceneCamera> ().isHudCamera = true;
	}
	
	public void OnDoneButtonClicked() {
		if(firstNameInput.text == gtVariableTable.FillInString(firstNameInput.GetComponent<StarStringManagerText>().m_StringTag) || firstNameInput.text == string.Empty ||
		   lastNameInput.text == gtVariableTable.FillInString(lastNameInput.GetComponent<StarStringManagerText>().m_StringTag) || lastNameInput.text == string.Empty) {
			if (gtStaticComponent<StarDialogManager>.Instance.isDialogOpened())
            return;
			gtStaticComponent<StarDialogManager>.Instance.SetupDialog(string.Empty, gtVariableTable.GetString ("missing_name"), gtVariableTable.GetString ("general_okay"), null, null, null);
			return;
		}
		gtVariableTable.SetString (gtHelpers.Hash ("avatar_first_name"), firstNameInput.text);
		gtVariableTable.SetString (gtHelpers.Hash ("avatar_last_name"), lastNameInput.text);
		gtVariableTable.SetString (gtHelpers.Hash ("avatar_name"), firstNameInput.text + " " + lastNameInput.text);
		gtVariableTable.SetValue (gtHelpers.Hash ("changed_name"), 1);

		// set player info
		StarPlayerInfo.Instance.SetName (firstNameInput.text, lastNameInput.text);
		Camera.main.GetComponent<SceneCamera> ().isHudCamera = false;
		this.holder.SetActive (false);
		StarPlayerInfo.Instance.m_showNameEntryDialog = false;
		gtSingleton<StarChatUIManager>.Instance.RefreshChatWindows();
	}


	public static void enterName(QuestEventData eventData)
	{
		// Finds the dialog by its full scene path under SceneHudCanvas.
		GameObject box = GameObject.Find ("/SceneHudCanvas/NameEntryBox");
		box.GetComponent<StarNameEntry> ().ShowNameEntry ();
	}

}
