/*
 * Drives the street-cred HUD from the player's level and XP. Initialize subscribes to level and XP
 * currency events, gives the view functions that read the current level and XP, and pushes the
 * starting values. An XP event sends fresh values to the view, and a filled level meter queues an
 * OnLeveledUp trigger carrying the current level. Clicking the portrait flips the debug UI toggle
 * found by tag, and that toggle is looked up again after each level load.
 */
using UnityEngine;
using System;
using pellaNo.Objects;
using pellaNo.Manager;
using Manager = pellaNo.Manager;

public class HudStreetCredUiController : BaseUiController {
	IHudStreetCredView view;

	UIToggle debugUiToggle;

	public void Initialize(IHudStreetCredView view) {
		this.view = view;
		Manager.gtGameManager.instance.EventHandler.AddCallback(pellaNo.ECurrencyUpdate_Type.Level, OnLevel);
		Manager.gtGameManager.instance.EventHandler.AddCallback(pellaNo.ECurrencyUpdate_Type.XP, OnXp);
		
		view.PortraitClicked += OnPortraitClicked;
		view.LevelMeterFilled += OnLevelMeterFilled;

		int curLevel = StarPlayerInfo.Instance.m_CurLevel;
		HudCurrencyView.PercentNumber curXp = new HudCurrencyView.PercentNumber {
			Current = StarPlayerInfo.Instance.m_CurXP,
			Max = StarPlayerInfo.Instance.m_GoalXP
		};

		view.SetStreetCreedFunc(()=>StarPlayerInfo.Instance.m_CurLevel);
		view.SetXpFunc(() => new HudCurrencyView.PercentNumber {
			Current = StarPlayerInfo.Instance.m_CurXP,
			Max = StarPlayerInfo.Instance.m_GoalXP
		});

		view.SetStreetCred(curLevel);
		view.SetXp(curXp);

		GetDebugUI();
	}

	void OnLevelMeterFilled() {
		ScriptManager.Instance.QueueScriptTrigger(ScriptManager.TriggerType.OnLeveledUp, StarPlayerInfo.Instance.m_CurLevel.ToString(), string.Empty);
	}

	void OnDestroy() {
		Manager.gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.ECurrencyUpdate_Type.Level, OnLevel);
		Manager.gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.ECurrencyUpdate_Type.XP, OnXp);
	}

	void OnLevelWasLoaded(int sceneNum) {
		GetDebugUI();
	}

	/// <summary>
	/// If the tagged object or its UIToggle is not found, the previously stored toggle is kept.
	/// </summary>
	void GetDebugUI() {
		GameObject go = GameObject.FindGameObjectWithTag("DebugUI");
		if(go != null) {
			UIToggle toggle = go.GetComponent<UIToggle>();
			if(toggle != null) {
				debugUiToggle = toggle;
			}
		}
	}

	void OnPortraitClicked() {
		if(debugUiToggle != null) {
			debugUiToggle.Toggle();
		}
	}

	/// <summary>
	/// Both values are read from the player info when the event fires, not from the event payload.
	/// </summary>
	void OnXp(pellaNo.gtEvent pEvent) {
		int xp = StarPlayerInfo.Instance.m_CurXP;
		int maxXp = StarPlayerInfo.Instance.m_GoalXP;
		view.UpdateXp(new HudCurrencyView.PercentNumber{Current = xp, Max = maxXp});
	}

	void OnLevel(pellaNo.gtEvent pEvent) {

	}
}
