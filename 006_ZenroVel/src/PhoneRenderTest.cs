/*
 * Steps through the NPC asset list one entry per call, keeping its cursor in the variable table
 * under "test_npc_index", and raises a phone notification built from that NPC's name.
 */
using UnityEngine;
using pellaNo;
using ZenroVel.Scripting.Actions;

public class PhoneRenderTest : MonoBehaviour {

	private StarNPCPrefabManager npcManager;

	void Start () 
	{

	}
	
	void Update ()
	{

	}

	public void RenderCurrentNPCIndex()
	{
		//GetData
		if(npcManager == null && StarGameManager.Instance != null)
		{
			npcManager = StarGameManager.Instance.GetComponent<StarNPCPrefabManager>();
		}
		
		if(npcManager == null)
		{
			return;
		}

		int index = gtVariableTable.GetValue("test_npc_index");
		// With 3 NPCs a stored 3 wraps to 0, and 1 is saved for the next call.
		if(index >= npcManager.npcAssetList.NpcList.Count)
		{
			index = 0;
		}
		
		NPCData data = npcManager.npcAssetList.NpcList[index];
		gtVariableTable.SetValue("test_npc_index", index+1);
		
		OpenPhone.OpenPhoneData ndata = new OpenPhone.OpenPhoneData( data.name, data.name, string.Empty );
		StarGameManager.Instance.EventHandler.Raise(
			new gtEvent(EPhoneUpdate_Type.OpenPhoneNotification, ndata)
			);
	}
}
