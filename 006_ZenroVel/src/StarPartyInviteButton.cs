/*
 * Decides at start whether a party-invite button stays visible under its parent anchor. When a
 * project is active, it sets special_event and scans the player's guests for one matching the
 * loaded scene's hash, the parent's name and the active project's id. A match hides the button,
 * records guest_invited_<parent name> and refreshes the chat windows. Otherwise the button is
 * hidden unless the active project has genre "soc" and is at stage WaitForWorkingFinished.
 * OnDestroy removes both variables.
 */
using pellaNo.GameSystems;
using pellaNo.Manager;
using pellaNo.UI;
using pellaNo.Objects;
using UnityEngine;
using pellaNo;

public class StarPartyInviteButton : MonoBehaviour
{
    //Spawned on an invite plane so you can spawn your friend.

    StarContactsWindow contactsWindow;

    public void OnInviteContactClicked()
    {
	}
	
	void Start () 
    {
        contactsWindow = GameObject.Find("ContactsWindow").GetComponent<StarContactsWindow>();
	
		bool invitedGuestAtLocation = false;
		
		if (ProjectManager.Instance.CurrActiveProject != null)
		{
			gtVariableTable.SetValue("special_event", 1); 
	
			for (int i = 0; i < StarPlayerInfo.Instance.m_Guests.Count; i++)
		    {
				if (StarPlayerInfo.Instance.m_Guests[i].location == gtHelpers.Hash(Application.loadedLevelName)
				    && StarPlayerInfo.Instance.m_Guests[i].anchor == transform.parent.gameObject.name
				    && StarPlayerInfo.Instance.m_Guests[i].projectId == ProjectManager.Instance.CurrActiveProject.basicData.uniqueId)
				{
					invitedGuestAtLocation = true;
				}
		    }
		}
		
		if (invitedGuestAtLocation)
		{
	        gameObject.SetActive(false);
	        gtVariableTable.SetValue("guest_invited_" + transform.parent.gameObject.name, 1);
	        gtSingleton<StarChatUIManager>.Instance.RefreshChatWindows();
		}
        else if ((ProjectManager.Instance.CurrActiveProject == null) || (ProjectManager.Instance.CurrActiveProject.projectDef.genre != "soc") || (ProjectManager.Instance.CurrActiveProject.basicData.stage != (int)EProjectStage.WaitForWorkingFinished) )
		{
			gameObject.SetActive(false);
		}
	}

    void OnDestroy()
    {
        gtVariableTable.RemoveValue( "guest_invited_" + transform.parent.gameObject.name );
        gtVariableTable.RemoveValue("special_event");
    }

	// Update is called once per frame
	void Update () 
    {
	}
}
