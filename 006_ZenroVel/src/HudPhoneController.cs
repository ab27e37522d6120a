/*
 * Connects the phone HUD view to the game's event bus and script system. Initialize subscribes to
 * the open-notification and close phone events and to the view's visible, sliding-out and hidden
 * callbacks, and sets PhoneVisible to false. An open event looks up the NPC, fills the view and
 * closes the main menu; a close event slides the phone out. The view's callbacks then update the
 * shared variable table, raise status events and, once the phone is hidden, queue an OnPhoneClosed
 * script trigger. OnDestroy removes the bus callbacks.
 */
using UnityEngine;
using System;
using pellaNo.Objects;
using pellaNo;
using pellaNo.Manager;
using Manager = pellaNo.Manager;

public class HudPhoneController : BaseUiController {
	IHudPhoneView view;

	StarNPCPrefabManager npcManager;
	ScriptManager scriptManager;

	MainMenu mainMenu;

	public void Initialize(IHudPhoneView view, MainMenu mainMenu, StarNPCPrefabManager npcManager, ScriptManager scriptManager) {
		this.view = view;
		this.npcManager = npcManager;
		this.scriptManager = scriptManager;
		Manager.gtGameManager.instance.EventHandler.AddCallback(EPhoneUpdate_Type.OpenPhoneNotification, OnOpenPhone);
		Manager.gtGameManager.instance.EventHandler.AddCallback(EPhoneUpdate_Type.ClosePhone, OnClosePhone);

		view.PhoneVisible += OnPhoneVisible;
		view.SlidingOut += OnSlidingOut;
		view.PhoneHidden += OnPhoneHidden;

		this.mainMenu = mainMenu;
		
		gtVariableTable.SetString(gtHelpers.Hash("PhoneVisible"), "false");
	}

	void OnDestroy() {
		Manager.gtGameManager.instance.EventHandler.RemoveCallbacks(EPhoneUpdate_Type.OpenPhoneNotification, OnOpenPhone);
		Manager.gtGameManager.instance.EventHandler.RemoveCallbacks(EPhoneUpdate_Type.ClosePhone, OnClosePhone);
	}

	void OnPhoneHidden(ZenroVel.Scripting.Actions.OpenPhone.OpenPhoneData data) {

		//raise event
		Manager.gtGameManager.instance.EventHandler.Raise(new gtEvent(pellaNo.EPhoneUpdate_Type.PhoneClosed, view.GetIdentifier()));
		// The trigger key joins the identifier and character ID with a pipe, for example
		// "call1|npc7".
		scriptManager.QueueScriptTrigger(ScriptManager.TriggerType.OnPhoneClosed, data.identifier + "|" + data.characterID, data.scriptName);
	}

	void OnSlidingOut() {
		gtVariableTable.SetString(gtHelpers.Hash("CurrentPhoneCharacter"), string.Empty);
		gtVariableTable.SetString(gtHelpers.Hash("PhoneVisible"), "false");
		Manager.gtGameManager.instance.EventHandler.Raise(new gtEvent(pellaNo.EPhoneUpdate_Type.IsHiding, view.GetIdentifier()));
	}

	void OnPhoneVisible() {
		gtVariableTable.SetString(gtHelpers.Hash("PhoneVisible"), "true");
		Manager.gtGameManager.instance.EventHandler.Raise(new gtEvent(pellaNo.EPhoneUpdate_Type.IsVisible, view.GetDialogueSpawnPoint()));
	}

	void OnOpenPhone(pellaNo.gtEvent pEvent) {

		ZenroVel.Scripting.Actions.OpenPhone.OpenPhoneData data = (ZenroVel.Scripting.Actions.OpenPhone.OpenPhoneData) pEvent.UserData;
		// Nothing is shown when no NPC list is loaded, the list is empty, or the character ID
		// matches no NPC.
		if(npcManager.npcAssetList == null || npcManager.npcAssetList.NpcList.Count == 0) {
			return;
		}

		NPCData npcData = npcManager.GetNPC(data.characterID);

		if(npcData == null) {
			return;
		}

		// npcData cannot be null here, so the stored display name is always used.
		gtVariableTable.SetString(gtHelpers.Hash("CurrentPhoneCharacter"), (npcData == null ? data.characterID : npcData.DisplayName));
		
		view.SetPhoneData(data);
		view.SetFans(666);
		view.SetStyle(npcData.BaseStyle);
		view.SetTime(System.DateTime.Now.ToShortTimeString());
		// Only a concrete HudPhoneView receives the full NPC record; other view implementations
		// get just the data, fans, style and time.
		if(view is HudPhoneView) {
			HudPhoneView v = view as HudPhoneView;
			v.SetCharacter(npcData);
		}

		if(mainMenu != null) {
			mainMenu.Close();
		}
	}

	void OnClosePhone(pellaNo.gtEvent pEvent) {
		view.SlidePhoneOut();
	}
}
