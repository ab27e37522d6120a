/*
 * Shows tweets pushed over the event bus and reports when they close. A TwitterUpdate event slides
 * the tweet view in with the tweet's text, portrait and a fan-change label. The view's Closed
 * callback raises TwitterClosed with the label and queues an OnTweetClosed script trigger.
 */
using UnityEngine;
using System;
using pellaNo.Objects;
using pellaNo;
using pellaNo.Manager;
using Manager = pellaNo.Manager;

public class HudTwitterController : BaseUiController {
	IHudTwitterView view;
	ScriptManager scriptManager;
	StarPlayerInfo playerInfo;

	public void Initialize(IHudTwitterView view, ScriptManager scriptManager, StarPlayerInfo playerInfo) {
		this.view = view;
		Manager.gtGameManager.instance.EventHandler.AddCallback(pellaNo.ETwitterUpdate_Type.TwitterUpdate, OnTwitterUpdate);
		view.Closed += OnClosed;
		this.scriptManager = scriptManager;
		this.playerInfo = playerInfo;
	}

	void OnClosed(string label, string scriptName) {
		Manager.gtGameManager.instance.EventHandler.Raise(new pellaNo.gtEvent(pellaNo.ETwitterUpdate_Type.TwitterClosed, label));
		scriptManager.QueueScriptTrigger(ScriptManager.TriggerType.OnTweetClosed, label, scriptName);
	}

	void OnDestroy() {
		Manager.gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.ETwitterUpdate_Type.TwitterUpdate, OnTwitterUpdate);
	}

	void OnTwitterUpdate(pellaNo.gtEvent pEvent) {
		ZenroVel.Scripting.Actions.ShowTwitter.TweetData data = (ZenroVel.Scripting.Actions.ShowTwitter.TweetData) pEvent.UserData;
		string degBoost = string.Empty;

		const float Epsilon = 0.00001f;

		TelrotecProject project = gtSingleton<TelrotecProjectManager>.Instance.GetProject(data.ProjectId);
		
		// A label is computed only for a fame reward outside ±0.00001. It is the fan count for
		// fame after the reward minus current fans; for example, 120 − 100 gives "+20 FANS", and a
		// result of zero leaves the label empty.
		if(data.FameReward > Epsilon || data.FameReward < -Epsilon) {
			float toAdd = data.FameReward;
			int fansGainLoss = StarUtilities.GetNumFans(toAdd + StarPlayerInfo.Instance.m_CurFame) - StarPlayerInfo.Instance.m_CurFans;
			if(fansGainLoss > 0) {
				degBoost = "+" + fansGainLoss + " FANS";
			} else if(fansGainLoss < 0) {
				degBoost = fansGainLoss + " FANS";
			}
		}

		view.SlideIn();
		view.SetTweet(data.Name, data.TwitterHandle, data.Message, data.HashTags, degBoost, data.Portrait, data.Label, data.ScriptName);
	}
}
