/*
 * Hides itself while its parent has a StarNPCComponent and, when destroyed, removes five
 * variable-table entries, four of them keyed by its parent's name.
 */
using UnityEngine;
using pellaNo;

public class StarDateInviteButton : MonoBehaviour
{
	private StarContactsWindow contactsWindow;
	public void OnInviteContactClicked()
	{
	}

	void Start()
	{
	}

	void OnDestroy()
	{
		gtVariableTable.RemoveValue(transform.parent.gameObject.name + "_npc_invited_friend_level");
		gtVariableTable.RemoveValue(transform.parent.gameObject.name + "_npc_invited_romance_level");
		gtVariableTable.RemoveValue("npc_invited_index_" + transform.parent.gameObject.name);
		gtVariableTable.RemoveValue("date_invited_" + transform.parent.gameObject.name);
		gtVariableTable.RemoveValue("special_event");
	}

	// Update is called once per frame
	void Update()
	{
		// Once deactivated, Update stops running, so the object stays hidden.
		if (transform.parent != null && transform.parent.GetComponent<StarNPCComponent>() != null)
		{
			gameObject.SetActive(false);
			return;
		}
	}
}
