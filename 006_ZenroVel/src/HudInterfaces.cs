/*
 * Contracts between HUD views and the code that drives them: each interface lists the setters a
 * view must accept and the events it raises when clicked, closed or finished. Views holding a
 * value usually expose both a Set and an Update method for it; the contract alone does not fix how
 * the two differ, so check the implementing view before choosing. Methods returning a Unity
 * Coroutine let a caller yield on the slide or countdown to wait for it to end. Time values are
 * passed as uint seconds, so negative times cannot be expressed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public interface IHudContactsView
{
	event Action ContactsButtonClicked;
}

/// <summary>
/// Energy arrives as a PercentNumber while the meter takes a raw float, and the timer comes as an
/// already formatted string, so formatting stays with the caller.
/// </summary>
public interface IHudCurrencyView
{
	void SetEnergy(HudCurrencyView.PercentNumber percentNumber);
	void SetEnergyTimer(string energyTimer);
	void SetSoftCurrency(int newAmount);
	void SetrPremiumCurrency(int newAmount);
	void SetEnergyMeter(float newAmount);
	void UpdateEnergy(HudCurrencyView.PercentNumber percentNumber);
	void UpdateEnergyTimer(string energyTimer);
	void UpdateSoftCurrency(int newAmount);
	void UpdatePremiumCurrency(int newAmount);
	void UpdateEnergyMeter(float newAmount);
}

/// <summary>
/// Declares the same event signature as IHudCustomizeView, so one public event on a class
/// implementing both satisfies both interfaces unless one is implemented explicitly.
/// </summary>
public interface IHudCustomizeCribView
{
	event Action CustomizeButtonClicked;
}

public interface IHudCustomizeView
{
	event Action CustomizeButtonClicked;
}

/// <summary>
/// Rank is passed as a letter string rather than a number, so ordering ranks is the caller's job.
/// </summary>
public interface IHudFansView
{
	void SetRankTitle(string title);
	void SetFansAmount(int amount);
	void SetRank(string rankLetter);
	void UpdateRankTitle(string title);
	void UpdateFansAmount(int amount);
	void UpdateRank(string rankLetter);
}

public interface IHudHousePartyView
{
	event Action HousePartyButtonClicked;
}

public interface IHudHubView
{
	event Action HubButtonClicked;
}

/// <summary>
/// SetInspiration is overloaded: one takes display text directly, the other a PercentNumber the
/// view formats itself.
/// </summary>
public interface IHudInspirationView
{
	void SetInspiration(string txt);
	void SetInspiration(HudCurrencyView.PercentNumber percentNumber);
	void UpdateInspiration(HudCurrencyView.PercentNumber percentNumber);
	void Show();
	void Hide();
}

/// <summary>
/// ExitButtonClicked passes a string to subscribers; OverrideLocation is a read-write property, so
/// the view holds that state between calls.
/// </summary>
public interface IHudLocationView
{
	event Action<string> ExitButtonClicked;
	void SetExteriorInfo(string sceneName);
	void SetInteriorInfo(string sceneName, string macroName);
	string OverrideLocation { get; set; }
}

/// <summary>
/// The saveState flags default to true; pass false for a temporary change that should not overwrite
/// the stored state of the element.
/// </summary>
public interface IHudManagerView
{
	void HideHud();
	void ShowHud();
	Coroutine SlideBottomHudOut();
	Coroutine SlideBottomHudIn();
	void ShowPhoneNotification();
	void SetHudElementVisibleState(bool isVisible, HudElements elementType, bool saveState = true);
	void SetHudElementEnabledState(bool isEnabled, HudElements elementType, bool saveState = true);
	Transform GetHudElement(HudElements elementType);
	HudManagerView.HudCanvasGroupState GetHudElementVisibleAndEnabledState(HudElements elementType);
	void HideAssociatedPopup(HudElements elementType);
	DialogPopupsView Dialogs { get; }
	Canvas HudCanvas { get; }
	void ShowTopHud(bool b, bool includeSales = true);
	void SwitchToChatPanel(bool b);
}

/// <summary>
/// Works in quest and project objects and event data, where IHudObjectiveView below works in plain
/// text and numbers.
/// </summary>
public interface IHudObjectiveListView
{
	void SetCollectObjective(TelrotecQuest quest);
	void SetRushObjective(string text, uint seconds);
	void SetQuestObjective(string text);
	void SetQuestComplete(string questId);
	void RaiseProjectComplete(TelrotecProjectManager.ProjectCompleteEventData pced);
	void UpdateProjectMeter(TelrotecProjectManager.ProjectProgressEventData pped);
	void UpdateObjectiveText(TelrotecQuest quest, int objectiveId);
	void UpdateProjectTimer(TelrotecActiveProject project, TelrotecProjectManager.ProjectTimeUpdateEventData ptued);
	void UpdateRushTimer(uint seconds);
	void AddQuestItem(TelrotecQuest quest);
	void RemoveQuestItem(TelrotecQuest quest);
	void ProjectStarted(TelrotecActiveProject project, TelrotecProjectManager.ProjectStartEventData psed);
	RectTransform GetDooberSpawnPoint();
}

public interface IHudObjectiveView
{
	event Action CollectClicked;
	void SetProjectObjective(string text, uint seconds);
	void SetCollectObjective(string text);
	void SetRushObjective(string text, uint seconds);
	void SetQuestObjective(string text);
	void SetQuestComplete();
	void RaiseProjectComplete();
	void UpdateProjectMeter(float value);
	void UpdateObjectiveText(string text);
	void UpdateProjectTimer(uint seconds);
	void UpdateRushTimer(uint seconds);
	RectTransform GetDooberSpawnPoint();
}

/// <summary>
/// All three methods return a Coroutine, so a caller can yield on the slide or the auto-open
/// countdown before acting.
/// </summary>
public interface IHudPhoneNotificationView
{
	event Action OpenPhoneClicked;
	Coroutine SlideIn();
	Coroutine SlideOut();
	Coroutine StartAutoOpenCountdown();
}

/// <summary>
/// PhoneHidden hands subscribers the OpenPhoneData, carrying the data given by SetPhoneData back to
/// the listener.
/// </summary>
public interface IHudPhoneView
{
	event Action GiftButtonClicked;
	event Action PhoneVisible;
	event Action<ZenroVel.Scripting.Actions.OpenPhone.OpenPhoneData> PhoneHidden;
	event Action SlidingOut;
	bool IsPhoneOut { get; }
	StarSpineComponent GetCharacter();
	string GetIdentifier();
	void SetPhoneData(ZenroVel.Scripting.Actions.OpenPhone.OpenPhoneData phoneData);
	void SetFans(int fans);
	void SetStyle(int style);
	void SetTime(string time);
	void UpdateTime(string time);
	void UpdateFans(int fans);
	void UpdateStyle(int style);
	void SlidePhoneIn();
	void SlidePhoneOut();
	RectTransform GetDialogueSpawnPoint();
}

/// <summary>
/// HasStyleBonus is an event of Func&lt;int, bool&gt;; with several subscribers, invoking it
/// returns only the last handler's result. AddQuest's force flag defaults to false.
/// </summary>
public interface IHudQuestMediator
{
	event Action<int, int> RushTimerClicked;
	event Action<int> GetUpdateOnProject;
	event Func<int, bool> HasStyleBonus;
	void AddQuest(HudQuestData qData, bool force = false);
	void FillQuests(List<HudQuestData> questDatas, bool dontSet);
	void RemoveQuest(int QuestID);
	void UpdateObjective(int questID, int objID, HudObjectiveStatus status);
	void UpdateProjectMeter(int projectID, float progress);
	void ForceQuestToCurrent(int questID);
	void ForceQuestToProject(int projectID);
	void ResetPinned();
	int GetCurrentActiveQuestID();
	bool ActiveProjectInScene { get; set; }
	RectTransform GetDooberSpawnPoint();
}

/// <summary>
/// Sales use long, so totals beyond the int range of about 2.1 billion still fit.
/// </summary>
public interface IHudSongSales
{
	void SetSongTitle(string songTitle);
	void StartedNewSongLoop();
	void SetSongSales(long songSales);
	void UpdateSongSales(long songSales);
	void FinishedSongLoop();
}

/// <summary>
/// SetStreetCreedFunc and SetXpFunc hand the view functions it can call to read current values
/// itself instead of waiting for a push.
/// </summary>
public interface IHudStreetCredView
{
	event Action PortraitClicked;
	event Action LevelMeterFilled;
	void SetStreetCred(int amount);
	void SetXp(HudCurrencyView.PercentNumber percentNumber);
	void SetStreetCreedFunc(Func<int> func);
	void SetXpFunc(Func<HudCurrencyView.PercentNumber> func);
	void RaiseOnLevelUp();
	void UpdateXp(HudCurrencyView.PercentNumber percentNumber);
}

public interface IHudTwitterView
{
	event Action OkClicked;
	event Action<string, string> Closed;
	void SlideIn();
	void SlideOut();
	void SetTweet(string characterName, string twitterHandle, string message, string hashTags, string fansGained, Sprite characterPortrait, string scriptLabel, string scriptName);
}

/// <summary>
/// Extends IEventSystemHandler so Unity's ExecuteEvents can send Hide and Show to any component
/// implementing it, without a direct reference.
/// </summary>
public interface IHudView : IEventSystemHandler
{
	void Hide();
	void Show();
}

public interface IProjectCompletePopupView
{
	event Action<RectTransform> Closed;
	void Show(ProjectCompletePopupView.ProjectCompletePopupData data);
}

/// <summary>
/// RequestProgress passes a string up to the listener, and SliderFilled signals the slider reaching
/// its end, separate from Closed.
/// </summary>
public interface IQuestTaskView
{
	event Action Opened;
	event Action<string> RequestProgress;
	event Action SliderFilled;
	event Action Closed;
	void Open();
	void Close();
	void ProgressTask();
	void SetPosition(MarkerManager.MarkerPositionModel posModel);
	void SetData(TaskMarkerDataModel tmdm);
}

/// <summary>
/// Setup takes a RoyaltyCheckData record; GetDooberSpawnOrigin gives the transform used as a spawn
/// origin.
/// </summary>
public interface IRoyaltyCheckView
{
	event Action OnCollectClicked;
	event Action OnOkClicked;
	event Action OnClose;
	void Setup(RoyaltyCheckPopupview.RoyaltyCheckData data);
	void Close();
	Transform GetDooberSpawnOrigin();
}
