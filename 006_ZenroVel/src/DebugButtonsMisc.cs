/*
 * Debug menu actions that change player currency, XP, friends and unlocks through StarPlayerInfo
 * and StarGameManager, raise gtEvents for HUD, doober and performance toggles, or show and hide
 * scene objects directly. Toggle state and cached scene references live in static fields, so every
 * instance shares them and they outlive any single instance. OnLevelWasLoaded resets most of that
 * state after a scene load. Several player-data methods return without effect when the singleton
 * they use is null.
 */
using UnityEngine;
using pellaNo;
using pellaNo.Manager;
using ZenroVel.Scripting.Actions;
using System;
using AppProtos;
using pellaNo.Objects;
using static StarLogger;

public class DebugButtonsMisc : MonoBehaviour
{
    #region DebugMisc

    static bool showingCharacterInfo = false;
    static bool shortWaitTimers = false;
    static GameObject charContainer = null;

	static GameObject hudRef = null;
	static GameObject FPSRef = null;
	
	static bool showBG = true;
	static bool showBGEffects = true;
	static bool showScene = true;
	static bool showFurniture = true;
	static bool showHud = true;
	static bool showFPS = true;
	
	
	/// <summary>
	/// After a scene load the cached HUD and FPS references are dropped, so the next toggle
	/// searches the new scene. The listed flags are set to false, so the next toggle of each turns
	/// it on; for example, ToggleBackground then raises BG with true.
	/// </summary>
	void OnLevelWasLoaded(int level){
		showBG = false;
		showBGEffects = false;
		showScene = false;
		showFurniture = false;
		hudRef = null;
		FPSRef = null;
		showFPS = false;
	}
	
    public void DebugUnlockCribChat()
    {
        if (StarPlayerInfo.Instance != null)
        {
            StarPlayerInfo.Instance.UnlockCribChat();
        }
    }

	public void DebugAddFriends()
	{
		string[] toAdd = { "DEMO0001", "DEMO0002", "DEMO0003", "DEMO0004", "DEMO0005" };

		if (StarPlayerInfo.Instance != null)
		{
			for (int i = 0; i < toAdd.Length; i++)
			{
				// Skips the local player's own id and ids already friended, so repeated calls add
				// nothing new.
				if (toAdd[i] != NetworkUserProxy.Instance.ZenmetorId && !StarPlayerInfo.Instance.IsFriendPlayerId(toAdd[i]))
				{
					StarPlayerInfo.Instance.AddLocalFriendPlayerId(toAdd[i]);
				}
			}
		}
	}

	public void ToggleShowAllCharacters()
	{
		if (charContainer == null)
		{
			// The container is looked up once and cached statically; if nothing named Characters
			// exists, the method does nothing and searches again on the next call.
			charContainer = GameObject.Find("Characters");
		}

		if (charContainer != null)
		{
			Safe.SetActive(charContainer, !charContainer.activeSelf);
		}
	}
	
	public void MaxEnergy()
	{
		if (StarPlayerInfo.Instance != null)
		{
			StarPlayerInfo.Instance.SetCurrency(gtHelpers.Hash("energy"), StarPlayerInfo.Instance.m_MaxEnergy);
		}
	}

	public void AddSoftCurrency(int amount = 1000)
	{
		if (StarPlayerInfo.Instance != null)
		{
			// Sets the new total rather than a delta; for example, 2500 cash with the default 1000
			// becomes 3500.
			StarPlayerInfo.Instance.SetCurrency(gtHelpers.Hash("cash"), StarPlayerInfo.Instance.m_Cash + amount);
		}
	}

	public void AddHardCurrency(int amount = 100)
	{
		if (StarPlayerInfo.Instance != null)
		{
			StarPlayerInfo.Instance.SetCurrency(gtHelpers.Hash("prem"), StarPlayerInfo.Instance.m_Prem + amount);
		}
	}

	public void SpendHardCurrency(int amount = 10)
	{
		// Spends only when CheckCost passes for the amount; otherwise nothing happens.
		if (StarGameManager.Instance != null && StarGameManager.Instance.CheckCost(gtHelpers.Hash("prem"), amount))
		{
			StarGameManager.Instance.SpendCost(gtHelpers.Hash("prem"), amount);
		}
	}
	
	public void ShowHud(bool show = true)
	{
		if(show)
		{
			// Showing raises both the display and the enable events and enables app entries;
			// hiding mirrors this with HideAll, DisableAll and false.
			gtGameManager.instance.EventHandler.Raise(new gtEvent(EDisplayHud_Type.ShowAll, null));
			gtGameManager.instance.EventHandler.Raise(new gtEvent(EEnableHud_Type.EnableAll, null));
			EnableApp.EnableAll(true);
		}
		else
		{
			gtGameManager.instance.EventHandler.Raise(new gtEvent(EDisplayHud_Type.HideAll, null));
			gtGameManager.instance.EventHandler.Raise(new gtEvent(EEnableHud_Type.DisableAll, null));
			EnableApp.EnableAll(false);
		}
	}

	public void ToggleCharacterInfo()
	{
		showingCharacterInfo = !showingCharacterInfo;
		// Only characters present at this moment are affected; ones spawned later get no display
		// until the flag is toggled again.
		StarSpineComponent[] allCharacters = FindObjectsOfType<StarSpineComponent>();
		foreach (StarSpineComponent spine in allCharacters)
		{
			if (showingCharacterInfo)
			{
				GameObject prefab = GameObject.Instantiate(Resources.Load("Prefabs/DebugCharacterDisplay")) as GameObject;
				// The fixed name lets the off pass find this instance with Transform.Find.
				prefab.name = "DebugCharacterDisplay";
				prefab.transform.SetParent(spine.transform);
				prefab.transform.localPosition = Vector3.zero;
				prefab.transform.localScale = Vector3.one;
				DebugCharacterInfoDisplayPanelController controller = prefab.GetComponentInChildren<DebugCharacterInfoDisplayPanelController>();
				// A prefab without the controller stays attached but is never bound to the
				// character.
				if (controller == null)
				{
					continue;
				}
				// Assigning the component triggers a Refresh on the controller at once.
				controller.AttachedComponent = spine;
			}
			else
			{
				Transform child = spine.gameObject.transform.Find("DebugCharacterDisplay");
				if (child != null)
				{
					GameObject prefabInstance = child.gameObject;
					if (prefabInstance != null)
					{
						Destroy(prefabInstance);
					}
				}
			}
		}
	}
	
	public void CrashGame()
	{
        if (!Application.isEditor)
        {
            // Outside the editor, Crash calls itself with no base case, so the call stack
            // overflows and the process ends.
            Crash(1);
        }
	}
	
	void Crash(int i){
		Crash(i++);
	}
	
	public void DumpSizeSummary(){
		// logFunction is swapped for a no-op during the two output calls, then restored to the
		// previous delegate.
		var altLog = StarLogger.ProfileMemoryScript.logFunction;
		StarLogger.ProfileMemoryScript.logFunction = (string l) => {};
		
		StarLogger.ProfileMemoryScript.OnOutputSummary();
		StarLogger.ProfileMemoryScript.OnOutput<Texture>();
		
		StarLogger.ProfileMemoryScript.logFunction = altLog;
	}

	public void TestNotification()
	{
		StarNotificationManager.DebugTestPushNotification = !StarNotificationManager.DebugTestPushNotification;
	}

	public void DrainEnergy()
	{
		if (StarPlayerInfo.Instance != null)
		{
			StarPlayerInfo.Instance.SetCurrency(gtHelpers.Hash("energy"), 0);
		}
	}

	public void ForceSyncFailure()
	{
		// A default Error is passed, so FailureSync runs its failure path without a real cause.
		Error fake = new Error();
		StarSyncProcess.FailureSync(fake, "Debug Forced. Ignore");
	}

	public void SpawnProjectProgress(int amount)
	{
		StarAnalyticsEvents.SourceData source = new StarAnalyticsEvents.SourceData(
			RewardAmountsManager.RewardTypes.project.ToString(),
			"DEBUG_MENU",
			"DEBUGGING");

		DooberParticleManager.DooberSpawnEventData eventData = new DooberParticleManager.DooberSpawnEventData(
			RewardAmountsManager.RewardTypes.project, amount, Vector3.zero, source);

		gtGameManager.instance.EventHandler.Raise(new gtEvent(EDooberSpawn.SpawnDoober, eventData));
	}

	public void RefreshDoors()
	{
		TelrotecEntranceButton.RefreshAll();
	}

	public void IncrementLevel()
	{
		if(StarPlayerInfo.Instance == null)
		{
			return;
		}

		int curXp = StarPlayerInfo.Instance.m_CurXP;
		int goalXp = StarPlayerInfo.Instance.m_GoalXP;

		// Adds exactly the XP still missing to reach the goal. For example, 40 of 100 adds 60, and
		// at or past the goal nothing is added.
		if((goalXp - curXp) > 0)
		{
			StarPlayerInfo.Instance.AddXP(goalXp - curXp);
		}
	}

	public void DecrementLevel()
	{
		StarPlayerInfo.Instance.DebugDecrementLevel();
	}

	public void ToggleBackground(){
		showBG = !showBG;
		
		gtGameManager.instance.EventHandler.Raise(new gtEvent(EDebugPerformanceToggles.BG, showBG));
	}
	
	public void ToggleBGEffects(){
		showBGEffects = !showBGEffects;
		// Only the direct children of each tagged object are switched, and they are set to the
		// shared flag rather than flipped one by one, so children left in mixed states all end up
		// matching it.
		var objects = GameObject.FindGameObjectsWithTag("BGEffect");
		
		for(int i = 0; i < objects.Length; i++){
			foreach(Transform obj in objects[i].transform){
				obj.gameObject.SetActive(showBGEffects);
			}
		}
	}
	
	public void ToggleScene(){
		showScene = !showScene;
		gtGameManager.instance.EventHandler.Raise(new gtEvent(EDebugPerformanceToggles.Scene, showScene));
	}
	
	public void ToggleFurniture(){
		showFurniture = !showFurniture;
		var objects = GameObject.FindGameObjectsWithTag("Furniture");
		
		for(int i = 0; i < objects.Length; i++){
			foreach(Transform obj in objects[i].transform){
				obj.gameObject.SetActive(showFurniture);
			}
		}
	}
	
	public void ToogleHud(){
		// The canvas is cached once found, and showHud flips only when the canvas exists.
		hudRef = hudRef ?? GameObject.Find("Hud Canvas");
		
		if(hudRef != null){
			showHud = !showHud;
			hudRef.SetActive(showHud);
		}
	}
	
	public void ToggleFPSCounter(){
		FPSRef = FPSRef ?? GameObject.Find("FPS Canvas");
		
		if(FPSRef != null){
			showFPS = !showFPS;
			FPSRef.SetActive(showFPS);
		}
	}
	
	public void ToggleShortWaitTimers()
	{
		shortWaitTimers = !shortWaitTimers;
        // The product is 630,720,000, which fits within uint range; with short timers on, all
        // three limits drop to 120 instead.
        uint waitTime = 60 * 60 * 24 * 365 * 20;
        if (shortWaitTimers)
        {
            waitTime = 120;
        }
		
		// The same value goes to the project, trending and objective limits, so all three switch
		// together.
		gtSingleton<TelrotecProjectManager>.Instance.DEBUGMaxProjectTime = waitTime;
		gtSingleton<TelrotecProjectManager>.Instance.DEBUGMaxTrendingTime = waitTime;
		gtSingleton<TelrotecQuestManager>.Instance.DEBUGMaxObjectiveTime = waitTime;
	}

	public void UnlockAllStoreItems()
	{
		gtVariableTable.SetValue(gtHelpers.Hash("unlock_store"), 1);
		StarPlayerInfo.Instance.storeData = new ClothingStoreDataModel(!StarPlayerInfo.Instance.m_isBoy);
	}
	
    #endregion
}
