/*
 * Keeps the registry of project definitions and the player's started projects, tracks which one is
 * current, and moves each project through start, pause and resume, completion and a later trending
 * countdown. Initialize loads setup data and subscribes to progress, task-marker, dialog-closed
 * and level events, and Cleanup removes the same five subscriptions. Update links each active
 * project to its definition by id, completes the current one when its point goal or time limit is
 * reached, and raises a completion event for trending projects whose timer has run out. A
 * completed project stays in ActiveProjects until the dialog-closed event removes it and, if it
 * has a trending limit, moves it to TrendingProjects. The nested SaveData writes both lists and
 * the current id through protobuf and rebuilds them on load, holding the current project in
 * NextCurrentProject until OnSceneLoaded resumes it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using pellaNo;
using pellaNo.Objects;
using pellaNo.Manager;
using UnityEngine;
using ProtoBuf;

//Manages and provides data for the current
//active project in the game.

public class TelrotecProjectManager : pellaNo.Objects.gtSingleton<TelrotecProjectManager>
{
    /// <summary>
    /// Upper bound of the star rating. CalculateStarRating clamps to it, and RewardCrewForProject
    /// interpolates against it, so changing it shifts both the rating buckets and the crew reward
    /// curve.
    /// </summary>
    private const int MaxStars = 5;

    //A dictionary of all visible projects
    private Dictionary<int, TelrotecProject> Projects = new Dictionary<int, TelrotecProject>();

    //A list of all active projects.
    private List<TelrotecActiveProject> ActiveProjects = new List<TelrotecActiveProject>();

    //A list of all trending projects.
    private List<TelrotecActiveProject> TrendingProjects = new List<TelrotecActiveProject>();

    /// <summary>
    /// Trending projects whose completion event has already been raised, so Update does not raise
    /// it again every frame. Entries leave this list in TrendingCompleteAcknowledged.
    /// </summary>
    private List<TelrotecActiveProject> TrendingCompleteProjects = new List<TelrotecActiveProject>();

    //The current active project
    private TelrotecActiveProject CurrentProject;
    /// <summary>
    /// Project to make current after the next scene load. SaveData.Load sets it, and OnSceneLoaded
    /// resumes it and then clears it.
    /// </summary>
    public TelrotecActiveProject NextCurrentProject;

    public uint DEBUGMaxProjectTime = 630720000;
    public uint DEBUGMaxTrendingTime = 630720000;

    /// <summary>
    /// Created only in OnFirstLoad, and only when the serializer exists. The event handlers set
    /// markForSave on it to request a save.
    /// </summary>
    private SaveData saveData;

    /// <summary>
    /// Filled from the project_setup CSV in Initialize.
    /// </summary>
    public ProjectSetupData setupData = new ProjectSetupData();

    /// <summary>
    /// Used by AddPushNotifications: 15 minutes becomes a 900-second cutoff.
    /// </summary>
    public static int minutesBeforeProjectComplete = 15;

    public TelrotecProjectManager()
    {
    }

    //////////////////////////////////////////////////////////////////////////
    /// Event data classes
    public class ProjectStartEventData
    {
        public int ProjectID;
        /// <summary>
        /// Defaults to an empty string rather than null, for projects that have no file name.
        /// </summary>
        public string FileName = string.Empty;
        public ProjectStartEventData()
        {
        }
    }

    /// <summary>
    /// Payload of ProjectPaused, carrying only the id of the project that stops being current.
    /// </summary>
    public class ProjectPauseEventData
    {
        public int ProjectID;
        public ProjectPauseEventData()
        {
        }
    }

    /// <summary>
    /// Payload of ProjectResumed. ResumeProject also reuses the same instance for the
    /// ProjectProgressed event it raises.
    /// </summary>
    public class ProjectResumeEventData
    {
        public int ProjectID;
        public string FileName = string.Empty;
        public ProjectResumeEventData()
        {
        }
    }

    public class ProjectProgressEventData
    {
        public int ProjectID;
        /// <summary>
        /// The project's CurrentProgress at the moment points were added, not the points earned by
        /// that event.
        /// </summary>
        public float Progress;
        public ProjectProgressEventData()
        {
        }
    }

    /// <summary>
    /// Raised from UpdateProject on every frame for each uncompleted project that has a time limit,
    /// so listeners can refresh countdowns.
    /// </summary>
    public class ProjectTimeUpdateEventData
    {
        public int ProjectID;
        public ProjectTimeUpdateEventData()
        {
        }
    }

    /// <summary>
    /// Raised once per project by Update when its trending timer is finished. The project stays
    /// listed until TrendingCompleteAcknowledged is called.
    /// </summary>
    public class ProjectTrendingCompleteEventData
    {
        public int ProjectID;
        public ProjectTrendingCompleteEventData()
        {
        }
    }

    /// <summary>
    /// Built in ProjectComplete and raised with ProjectCompleted.
    /// OnProjectCompleteDialogClosedEvent expects the same object back as the event's UserData, and
    /// reads ProjectID, Project, StarRating and CrewRewards from it.
    /// </summary>
    public class ProjectCompleteEventData
    {
        public int ProjectID;
        public TelrotecProject Project;
        public int StarRating;
        public bool WasCurrent;
        public List<TelrotecProjectNPC> CrewRewards;

        /// <summary>
        /// These three song fields are filled only for Promo projects while song_loop_active is 1.
        /// They stay at their defaults otherwise.
        /// </summary>
        public int songSales;
        public int previousTotal;
        public string songName;

        public ProjectCompleteEventData()
        {
        }
    }

    /// <summary>
    /// Must run before any of the handled events are raised. It loads the setup CSV, then registers
    /// five handlers that Cleanup removes in the same order.
    /// </summary>
    public void Initialize()
	{
		setupData.LoadFromCSV("CSV/project_setup");

		pellaNo.Manager.gtGameManager.instance.AddCallback(EProjectStatusUpdate_Type.ProjectProgressAdded, new gtEventHandler.CallbackFunction(this.OnProjectProgressUpdatedEvent), null);
        pellaNo.Manager.gtGameManager.instance.AddCallback(ETaskMarkerUpdate_Type.TaskMarkerCompleted, new gtEventHandler.CallbackFunction(this.OnTaskMarkerCompletedEvent), null);
        pellaNo.Manager.gtGameManager.instance.AddCallback(ETaskMarkerUpdate_Type.TaskMarkerProgressed, new gtEventHandler.CallbackFunction(this.OnTaskMarkerProgressedEvent), null);
        pellaNo.Manager.gtGameManager.instance.AddCallback(EProjectStatusUpdate_Type.ProjectCompleteDialogClosed, new gtEventHandler.CallbackFunction(this.OnProjectCompleteDialogClosedEvent), null);
        pellaNo.Manager.gtGameManager.instance.AddCallback(ECurrencyUpdate_Type.Level, new gtEventHandler.CallbackFunction(this.OnLevelUp), null);
    }


    /// <summary>
    /// Registers saveData with the protobuf serializer, so that the saved lists are loaded into
    /// this manager through SaveData.Load. If the serializer does not exist, saveData stays null.
    /// </summary>
    public void OnFirstLoad()
    {
        if (StarProtoBufSerialization.Exists())
        {
            saveData = new SaveData();
            StarProtoBufSerialization.Instance.RegisterAndLoadSaveData("NPSD", "TELROTEC_PROJECT_MANAGER_DATA", saveData);
        }
    }

    /// <summary>
    /// Mirrors the five subscriptions made in Initialize by passing delegates for the same handler
    /// methods.
    /// </summary>
    protected override void Cleanup()
    {
        pellaNo.Manager.gtGameManager.instance.RemoveCallbacks(EProjectStatusUpdate_Type.ProjectProgressAdded, new gtEventHandler.CallbackFunction(this.OnProjectProgressUpdatedEvent));
        pellaNo.Manager.gtGameManager.instance.RemoveCallbacks(ETaskMarkerUpdate_Type.TaskMarkerCompleted, new gtEventHandler.CallbackFunction(this.OnTaskMarkerCompletedEvent));
        pellaNo.Manager.gtGameManager.instance.RemoveCallbacks(ETaskMarkerUpdate_Type.TaskMarkerProgressed, new gtEventHandler.CallbackFunction(this.OnTaskMarkerProgressedEvent));
        pellaNo.Manager.gtGameManager.instance.RemoveCallbacks(EProjectStatusUpdate_Type.ProjectCompleteDialogClosed, new gtEventHandler.CallbackFunction(this.OnProjectCompleteDialogClosedEvent));
        pellaNo.Manager.gtGameManager.instance.RemoveCallbacks(ECurrencyUpdate_Type.Level, new gtEventHandler.CallbackFunction(OnLevelUp));
    }

    /// <summary>
    /// If the pending project's definition cannot be found, the pending project is dropped. The
    /// current project is then paused, and the pending one is resumed. ResumeProject ignores null,
    /// so with nothing pending the manager ends with no current project.
    /// </summary>
    public void OnSceneLoaded()
    {
        if (NextCurrentProject != null)
        {
            if (NextCurrentProject.LinkedProject == null)
            {
                NextCurrentProject.LinkedProject = GetProject(NextCurrentProject.id);
                if (NextCurrentProject.LinkedProject == null)
                {
                    NextCurrentProject = null;
                }
            }
        }
        // Pausing first means listeners see ProjectPaused for the old project before
        // ProjectResumed for the new one.
        PauseProject();
        ResumeProject(NextCurrentProject);
        NextCurrentProject = null;
    }

    // Update is called once per frame
    public void Update()
    {
        // Indexed loop over the live list; ProjectComplete does not remove entries, so indices
        // stay valid during the pass.
        for (int i = 0; i < ActiveProjects.Count; ++i)
        {
            TelrotecActiveProject ap = ActiveProjects[i];
            // Lazy linking for entries restored from a save. Projects whose definition is not
            // registered yet are skipped until a later frame.
            if (ap.LinkedProject == null)
            {
                ap.LinkedProject = GetProject(ap.id);
                if (ap.LinkedProject == null)
                {
                    continue;
                }
            }

			//Do not update the active project if the HUD isn't "ready" yet.  This deals with "restart mission"
			UISceneManager uis = StarGameManager.Instance.gameObject.GetComponent<UISceneManager>();
			// Breaking here skips every remaining active project for this frame while the HUD is
			// not loaded. The trending loop below still runs.
			if (uis == null || uis.HudLoaded == false)
			{
				break;
			}

            if (ap.completed == false)
            {
                // Only the current project can complete through this check. Other uncompleted
                // projects just get time updates.
                if (ap == CurrentProject)
                {
                    // Completes when a timed project (TimeLimit 0 means untimed) has no time left
                    // while its own scene is loaded, or when points reach the goal. For example,
                    // with a goal of 100, a progress of 100 completes the project whatever the
                    // time.
                    if ((ap.RemainingTimeSigned <= 0 && ap.LinkedProject.TimeLimit != 0 && UnityEngine.Application.loadedLevelName == ap.ProjectScene) ||
                        ap.ProjectPointProgress >= ap.LinkedProject.ProjectPointGoal)
                    {
                        ProjectComplete(ap);
                        // Skips the time update for this frame. ProjectComplete sets completed, so
                        // later frames skip this entry too, until the dialog-closed handler
                        // removes it.
                        continue;
                    }
                }

                UpdateProject(ap);
            }

           
        }

        // Trending projects are only checked for expiry here; they receive no time updates.
        for (int i = 0; i < TrendingProjects.Count; ++i)
        {
            TelrotecActiveProject ap = TrendingProjects[i];
            if (ap.LinkedProject == null)
            {
                ap.LinkedProject = GetProject(ap.id);
                if (ap.LinkedProject == null)
                {
                    continue;
                }
            }

            // A TrendingStartTime of 0 counts as already expired.
            if (ap.TrendingStartTime == 0 || ap.TrendingRemainingTimeSigned <= 0)
            {
                // The membership check keeps TrendingComplete from firing on every frame until the
                // project is acknowledged.
                if (!TrendingCompleteProjects.Contains(ap))
                {
                    TrendingComplete(ap);
                    TrendingCompleteProjects.Add(ap);
                }
            }
        }
    }

    //////////////////////////////////////////////////////////////////////////
    /// Update methods for projects
    static private void UpdateProject(TelrotecActiveProject ap)
    {
        //Check for time limit expiration
        if (ap.LinkedProject.TimeLimit != 0)
        {
            // Carries only the id; listeners read the remaining time from the project itself.
            ProjectTimeUpdateEventData etd = new ProjectTimeUpdateEventData();
            etd.ProjectID = ap.LinkedProject.ProjectID;
            pellaNo.Manager.gtGameManager.instance.Raise(new gtEvent(EProjectStatusUpdate_Type.ProjectTimeUpdate, etd));
        }
    }

    private void ProjectComplete(TelrotecActiveProject ap)
    {
        // Pairs with the increment in StartProject. It is clamped so the counter never stays
        // negative: 0 becomes -1, then is reset to 0.
        gtVariableTable.SetValue("active_projects", gtVariableTable.GetValue("active_projects") - 1);
        if (gtVariableTable.GetValue("active_projects") < 0)
        {
            gtVariableTable.SetValue("active_projects", 0);
        }

        StarPlayerInfo.Instance.m_ProjectsComplete++;

        //Send the event
        ProjectCompleteEventData evd = new ProjectCompleteEventData();
        // Compared before anything changes CurrentProject. The dialog-closed handler clears
        // CurrentProject later.
        evd.WasCurrent = (ap == CurrentProject);
        evd.ProjectID = ap.LinkedProject.ProjectID;
        evd.Project = ap.LinkedProject;
        // Rating from the progress fraction, e.g. a progress of 0.6 gives 3 stars.
        evd.StarRating = CalculateStarRating(ap.CurrentProgress);
        // The event holds the project's own InvitedNPCs list, not a copy.
        evd.CrewRewards = ap.InvitedNPCs;
        // Plays one sound per project type; any other type plays none.
        switch (ap.LinkedProject.ProjType)
        {
            case ProjectType.Professional:
                StarSFXManager.TriggerSFX(sfxTriggerEvent.OnProfProjectComplete, null);
                break;
            case ProjectType.Promo:
                StarSFXManager.TriggerSFX(sfxTriggerEvent.OnPromoProjectComplete, null);
                break;
            case ProjectType.Social:
                StarSFXManager.TriggerSFX(sfxTriggerEvent.OnSocProjectComplete, null);
                break;
        }
        // Crew relationships are rewarded before the promo song bookkeeping below, which can
        // return early.
        RewardCrewForProject(ap, evd.StarRating);

        switch (ap.LinkedProject.ProjType)
        {
            case ProjectType.Professional:
                //nothing special happens here
                break;
            case ProjectType.Promo:
                {
                    if (gtVariableTable.GetValue("song_loop_active") == 1)
                    {
                        StarPlayerInfo.Instance.AddCompletedProject(ap);

                        //we must grab it after adding the completed project, as the sales for the song will be added there.
                        StarPlayerInfo.Instance.AddProjectReview(StarPlayerInfo.Instance.m_CompletedProjects[0]);

                        StarPlayerInfo.SongInfo song = StarPlayerInfo.Instance.GetCurrentSong();

                        // Matched by project name: only the promo belonging to the song currently
                        // in the loop gets fresh sales computed.
                        if (song != null && song.GetProjectName().Equals(ap.LinkedProject.ProjectName))
                        {
                            //This is our "current song", ensure its sales are calculated here and now and
							//that the button to start the next project is visible.

                            bool analyticsRecorded = song.TotalSales == 0;

                            //get the song id.
                            StarPlayerInfo.Instance.m_CompletedProjects[0].m_ProjectSongID = StarPlayerInfo.Instance.m_SongInfo.Count - 1;

                            //get the song weight
                            StarPlayerInfo.Instance.m_CompletedProjects[0].m_ProjectSongWeight = song.GetProjectWeight();

                            // Removes the promo from the song, and sets the song_next_promo flag
                            // that the block's comment ties to the next project's button.
                            song.PopProject();
							gtVariableTable.SetValue("song_next_promo", 1);

                            StarNPCManager npcMgr = StarGameManager.Instance.GetComponent<StarNPCManager>();
                            // Without an NPC manager, the review and completed project pushed
                            // above are popped, and the method returns at once. That return also
                            // skips setting completed and raising ProjectCompleted.
                            if (npcMgr == null)
                            {
                                StarPlayerInfo.Instance.PopProjectReview();
                                StarPlayerInfo.Instance.PopCompletedProject();
                                return;
                            }

                            // The star rating is scaled to a 0.2–1.0 factor, e.g. 4 stars gives
                            // 0.8. The sales figure also depends on the promo weight and the ids
                            // of the invited crew.
                            int sales = TelrotecSongSales.GetSalesForProject(ap.LinkedProject.PromoWeight, CalculateStarRating(ap.CurrentProgress) * 0.2f, ap.InvitedNPCs.Select(n => n.NpcID).ToList());

                            // Taken before UpdateClientSideProjectSales adds this project's sales,
                            // so the event can show the total before and after.
                            evd.previousTotal = (int)song.TotalSales;
                            // Stored on the active project so it is saved, and so the else branch
                            // can rebuild the figures if this promo completes again.
                            evd.songSales = ap.SongSales = sales;
                            evd.songName = song.Rap.title;
                            
                            // Uses the review pushed by AddProjectReview above.
                            song.UpdateClientSideProjectSales(StarPlayerInfo.Instance.m_ProjectReview[0], sales);

                            if(analyticsRecorded)
                                StarAnalyticsEvents.RapRecordedEvent(song.Rap.mixtapeMode, song.Rap.allLyricsRandom, song.Rap.mixtapeTheme, song.FreestyleCharacterCountPerLine, song.Rap.raplibWordChoices);
                        }
                        else
                        {
                            // Reuses sales computed earlier: previousTotal is the song total minus
                            // this project's share. For example, a total of 5000 with SongSales
                            // 1200 gives 3800.
                            if (ap.SongSales > 0)
                            {
                                evd.previousTotal = (int)song.TotalSales - ap.SongSales;
                                evd.songSales = ap.SongSales;
                                evd.songName = song.Rap.title;
                            }
                        }

                        // Undoes both pushes made at the start of this block once the song figures
                        // have been read.
                        StarPlayerInfo.Instance.PopProjectReview();
                        StarPlayerInfo.Instance.PopCompletedProject();
                    }
                }
                break;

            case ProjectType.Social:
                break;

            default:
                break;
        }

        // Set before the event is raised, so listeners and later Update frames see the project as
        // done.
        ap.completed = true;
        pellaNo.Manager.gtGameManager.instance.Raise(new gtEvent(EProjectStatusUpdate_Type.ProjectCompleted, evd));
    }

    private void TrendingComplete(TelrotecActiveProject ap)
    {
        //This one is pretty straightforward, doesn't hold any important values
        ProjectTrendingCompleteEventData evd = new ProjectTrendingCompleteEventData();
        // Only the id is sent; listeners answer by calling TrendingCompleteAcknowledged with it.
        evd.ProjectID = ap.LinkedProject.ProjectID;
        pellaNo.Manager.gtGameManager.instance.Raise(new gtEvent(EProjectStatusUpdate_Type.ProjectTrendingCompleted, evd));
    }
    /// <summary>
    /// Removes every entry with this id from both trending lists. After that, Save no longer writes
    /// the project.
    /// </summary>
    public void TrendingCompleteAcknowledged(int projectID)
    {
        //Mark it as done so the update stops trying to send more
        TrendingProjects.RemoveAll(p => p.id == projectID);
        TrendingCompleteProjects.RemoveAll(p => p.id == projectID);
    }

    /// <summary>
    /// Only projects with a positive trending limit start a timer and join TrendingProjects. The
    /// only caller shown ignores the return value, so other projects simply drop out of tracking.
    /// </summary>
    private bool StartTrendingTimer(TelrotecActiveProject ap)
    {
        if (ap.LinkedProject.TrendingTimeLimit > 0)
        {
            ap.TrendingStartTime = gtHelpers.GetCurrentTimeSeconds();
            TrendingProjects.Add(ap);
            return true;
        }
        return false;
    }

    //NpcID:NpcID:NpcID:
    private string GetNPCInfoString(List<TelrotecProjectNPC> npcList)
    {
        // Each id is followed by a colon, so the result ends with a trailing separator. An empty
        // crew list gives an empty string.
        StringBuilder builder = new StringBuilder();
        for (int i = 0; i < npcList.Count; ++i)
        {
            builder.Append(npcList[i].NpcID).Append(":");
        }
        return builder.ToString();
    }

    private int CalculateStarRating(float progress)
    {
        // Progress is treated as a fraction: it is multiplied by 5, truncated and clamped to 1–5.
        // For example, 0.59 gives 2.95, which becomes 2; 0 gives 1; 1.3 gives 6, which is clamped
        // to 5.
        return Mathf.Clamp((int)(progress * MaxStars), 1, MaxStars);
    }

    //////////////////////////////////////////////////////////////////////////
    /// Procedural Project Registration
    public void RegisterProject(TelrotecProject newProject, bool procedural, string package, int origID)
    {
        // The first registration under an id wins; re-registering does not replace the definition
        // or relink anything.
        if (Projects.ContainsKey(newProject.ProjectID))
        {
            return;
        }

        Projects.Add(newProject.ProjectID, newProject);

        // An active project already saved under this id gets linked at the bottom of the method.
        TelrotecActiveProject ap = ActiveProjects.Find(i => i.id == newProject.ProjectID);
        // A procedural project may come back with a new id. The first active entry still carrying
        // origID is renamed to the new id, so later lookups and saves use it.
        if (ap == null && procedural)
        {
            //Most likely this is the first one after a load
            //Need to update the old one to the new ID
            for (int i = 0; i < ActiveProjects.Count; ++i)
            {
                if (ActiveProjects[i].id == origID)
                {
                    ap = ActiveProjects[i];
                    ap.id = newProject.ProjectID;
                    break;
                }
            }
            
            //Otherwise, this is procedural, it hasn't been started yet, and isn't of concern.
        }
        // Linking here saves Update from resolving the entry through GetProject later.
        if (ap != null)
        {
            ap.LinkedProject = newProject;
        }
    }

    //////////////////////////////////////////////////////////////////////////
    /// Public accessors
    public void StartProject(int projectID)
    {
        // Starting a project that is already active just makes it current, or does nothing if it
        // is completed. Either way, it returns before the counter or the list changes.
        foreach (TelrotecActiveProject b in ActiveProjects)
        {
            if (b.LinkedProject != null && b.LinkedProject.ProjectID == projectID)
            {
                if (b.completed == false)
                {
                    PauseProject();
                    ResumeProject(b);
                }
                return;
            }
        }
        // Raised here and lowered in ProjectComplete.
        gtVariableTable.SetValue("active_projects", gtVariableTable.GetValue("active_projects") + 1);

        // Unknown ids stop here, with no active project created and no events raised.
        if (!Projects.ContainsKey(projectID))
        {
            return;
        }

        TelrotecProject proj = Projects[projectID];

        TelrotecActiveProject ap = new TelrotecActiveProject();
        ap.LinkedProject = proj;
        ap.id = projectID;
        // StartTime and ProjectScene are saved. Update's time-out check uses ProjectScene, and so
        // do the location queries below.
        ap.StartTime = gtHelpers.GetCurrentTimeSeconds();
        ap.ProjectScene = Application.loadedLevelName;
        ap.scriptPriority = ScriptManager.Instance.Priority;

		// A player whose style meets the threshold starts with 20% of the goal, e.g. a goal of 250
		// starts at 50 points. The flag is saved along with the points.
		if(StarPlayerInfo.Instance.m_CurStyle >= proj.StyleThreshold)
		{
			ap.ProjectPointProgress = (int)(proj.ProjectPointGoal * 0.2f);
			ap.RecievedStyleGoal = true;
		}
        gtVariableTable.RemoveValue(gtHelpers.Hash(TelrotecProject.tresholdPrefix + proj.ToString()));//this will keep crew tresholds from never updating.
		

        // The new project becomes current directly, and the Started event is raised after that, so
        // listeners can query GetCurrentProject.
        ActiveProjects.Add(ap);
        CurrentProject = ap;

        ProjectStartEventData evd = new ProjectStartEventData();
        evd.ProjectID = CurrentProject.LinkedProject.ProjectID;
        evd.FileName = CurrentProject.LinkedProject.FileName;
        pellaNo.Manager.gtGameManager.instance.Raise(new gtEvent(EProjectStatusUpdate_Type.ProjectStarted, evd));

		// While the song loop is active, a promo start is also reported to the player info.
		if (proj.ProjType == ProjectType.Promo && gtVariableTable.GetValue("song_loop_active") == 1)
		{
			StarPlayerInfo.songPromoStart(ap.LinkedProject.ProjectID);
		}
        StarSFXManager.TriggerSFX(sfxTriggerEvent.OnProjectStart, null);

        if (StarAnalytics.exists())
        {
            string projType = string.Empty;
            // A negative id marks the project as procedural, and is checked before the type. A
            // type not listed leaves an empty label here.
            if (proj.ProjectID < 0)
            {
                projType = "PROCEDURAL";
            }
            else if (proj.ProjType == ProjectType.Professional)
            {
                projType = "PROFESSIONAL";
            }
            else if (proj.ProjType == ProjectType.Promo)
            {
                projType = "PROMOTION";
            }
            else if (proj.ProjType == ProjectType.Social)
            {
                projType = "HANGOUT";
            }
            gtVariableTable.SetString("analyticType", projType);
            gtVariableTable.SetString("mid", proj.FileName);
            // The mission file name goes both into the variable table and into PlayerPrefs.
            PlayerPrefs.SetString("mid", proj.FileName); 

            StarAnalyticsEvents.MissionStartedEvent(CurrentProject.LinkedProject.FileName, projType);
        }

        // Player customizations are refreshed only when the project names a customization file.
        if (!String.IsNullOrEmpty(CurrentProject.LinkedProject.ActiveProjectCustomizationFile))
        {
            StarPlayerInfo.UpdatePlayerCustomizations();
        }
    }

    public void PauseProject()
    {
        // No-op with no current project. Pausing never removes anything from ActiveProjects.
        if (CurrentProject == null)
        {
            return;
        }
        ProjectPauseEventData evd = new ProjectPauseEventData();
        evd.ProjectID = CurrentProject.LinkedProject.ProjectID;
        pellaNo.Manager.gtGameManager.instance.Raise(new gtEvent(EProjectStatusUpdate_Type.ProjectPaused, evd));
        CurrentProject = null;
    }

    public void ResumeProject(TelrotecActiveProject project)
    {
        // A null project is ignored, which leaves CurrentProject unchanged. OnSceneLoaded relies
        // on that after pausing.
        if (project == null)
        {
            return;
        }
        CurrentProject = project;
        ProjectResumeEventData evd = new ProjectResumeEventData();
        evd.ProjectID = CurrentProject.LinkedProject.ProjectID;
        evd.FileName = CurrentProject.LinkedProject.FileName;
        pellaNo.Manager.gtGameManager.instance.Raise(new gtEvent(EProjectStatusUpdate_Type.ProjectResumed, evd));

        //Hotfix: Manually set up markers for project characters
        foreach (TelrotecProjectNPC npc in CurrentProject.InvitedNPCs)
        {
			// Markers are looked up by slot id; slots without a marker in the loaded scene are
			// skipped.
			StarCrewPlacementMarker marker = ScriptManager.Instance.markerManager.GetMarkerById(npc.Slot);
            if (marker != null)
            {
                marker.CrewMemberSelected(npc.NpcID);
            }
        }

        //Spawn Required Occupations for empty slots
        foreach (TelrotecUnoccupiedCrewSlot slot in CurrentProject.EmptySlots)
        {
			// Each empty slot's marker gets its occupation filter and is switched on, so the
			// player can fill it.
			StarCrewPlacementMarker marker = ScriptManager.Instance.markerManager.GetMarkerById(slot.Slot);
            if (marker != null)
            {
                marker.RequiredOccupation = slot.CharacterOccupationFilter;
                ScriptManager.Instance.markerManager.SetCrewMarkerActive(slot.Slot);
            }
        }

        //Raise the progressed event
        pellaNo.Manager.gtGameManager.instance.Raise(new gtEvent(EProjectStatusUpdate_Type.ProjectProgressed, evd));


        //Analytics in the event of restarting stuff
        string projType = "PROJECT";
        // Falls back to "PROJECT" when no type matches, unlike StartProject, which leaves the
        // label empty.
        if (project.LinkedProject.ProjectID < 0)
        {
            projType = "PROCEDURAL";
        }
        else if (project.LinkedProject.ProjType == ProjectType.Professional)
        {
            projType = "PROFESSIONAL";
        }
        else if (project.LinkedProject.ProjType == ProjectType.Promo)
        {
            projType = "PROMOTION";
        }
        else if (project.LinkedProject.ProjType == ProjectType.Social)
        {
            projType = "HANGOUT";
        }
        gtVariableTable.SetString("analyticType", projType);
        gtVariableTable.SetString("mid", project.LinkedProject.FileName);
        PlayerPrefs.SetString("mid", project.LinkedProject.FileName);
    }

    //Public Accessors
    public TelrotecProject GetProject(string projectName)
    {
        // Hashes the name and scans the definitions linearly, returning the first whose NameHash
        // matches, or null.
        int csv_hash = gtHelpers.Hash(projectName);
        foreach (var project in Projects)
        {
            if (project.Value.NameHash == csv_hash)
            {
                return project.Value;
            }
        }

        return null;
    }

    public TelrotecProject GetProject(int projectID)
    {
        // Returns null for ids not registered yet, which Update and OnSceneLoaded take as "not
        // linked yet".
        if (Projects.ContainsKey(projectID))
        {
            return Projects[projectID];
        }
        return null;
    }

    public TelrotecActiveProject GetActiveProject(string projectName)
    {
        int csv_hash = gtHelpers.Hash(projectName);
        foreach (TelrotecActiveProject proj in ActiveProjects)
        {
            // Unlinked entries are skipped, so a project restored from a save is not found by name
            // until it has been linked.
            if (proj.LinkedProject != null && proj.LinkedProject.NameHash == csv_hash)
            {
                return proj;
            }
        }
        return null;
    }

    public TelrotecActiveProject GetActiveProject(int projectID)
    {
        foreach (TelrotecActiveProject proj in ActiveProjects)
        {
            // Matches on LinkedProject's id rather than the stored id, so unlinked entries are
            // never returned.
            if (proj.LinkedProject != null && proj.LinkedProject.ProjectID == projectID)
            {
                return proj;
            }
        }
        return null;
    }

    public TelrotecActiveProject GetCurrentProject()
    {
        // Null when no project is current, for example after PauseProject or after the completion
        // dialog closes.
        return CurrentProject;
    }

    public Dictionary<int, TelrotecProject> GetAllProjects()
    {
        // Returns the live dictionary, so changes made by callers affect the manager.
        return Projects;
    }

    public List<TelrotecActiveProject> GetAllActiveProjects()
    {
        // Live list, which also holds completed entries awaiting their dialog and entries not
        // linked yet.
        return ActiveProjects;
    }

    public int GetActiveProjectCountForLocation(string sceneName)
    {
        int count = 0;
        for (int i = 0; i < ActiveProjects.Count; ++i)
        {
            // Matches on the scene recorded at start, whether or not the project is completed or
            // linked.
            if (ActiveProjects[i].ProjectScene == sceneName)
            {
                ++count;
            }
        }
        return count;
    }

    public List<TelrotecActiveProject> GetActiveProjectsForLocation(string sceneName)
    {
        List<TelrotecActiveProject> projects = new List<TelrotecActiveProject>();
        for (int i = 0; i < ActiveProjects.Count; ++i)
        {
            if (ActiveProjects[i].ProjectScene == sceneName)
            {
                projects.Add(ActiveProjects[i]);
            }
        }
        return projects;
    }

    public List<TelrotecActiveProject> GetAllTrendingProjects()
    {
        return TrendingProjects;
    }

    //////////////////////////////////////////////////////////////////////////
    /// This one literally removes any procedural projects that are
    /// just hanging around with nothing attached to them.
    public void ClearUnlinkedProjects()
    {
        // Decrementing i after RemoveAt re-checks the element that shifted into the freed index.
        for (int i = 0; i < ActiveProjects.Count; ++i)
        {
            if (ActiveProjects[i].LinkedProject == null)
            {
                ActiveProjects.RemoveAt(i);
                --i;
            }
        }
        for (int i = 0; i < TrendingProjects.Count; ++i)
        {
            if (TrendingProjects[i].LinkedProject == null)
            {
                TrendingProjects.RemoveAt(i);
                --i;
            }
        }
    }

    private void RewardCrewForProject(TelrotecActiveProject proj, int starRating)
    {
        // Null input is ignored. Crew whose contact cannot be found are skipped, and their
        // RewardsGiven is not counted.
        if (proj == null)
        {
            return;
        }

        StarContactManager contactMgr = StarGameManager.Instance.GetComponent<StarContactManager>();
        foreach (TelrotecProjectNPC crew in proj.InvitedNPCs)
        {
            StarContactManager.CrewDefinition contact = contactMgr.FindContact(crew.NpcID);
            if (contact != null)
            {
                // Interpolates between the project's Min and Max reward by star rating. For
                // example, with Min 10 and Max 30, 3 stars gives a ratio of 0.5, a delta of 20 and
                // a reward of 20. 1 star gives Min, and 5 stars gives Max.
                float ratio = (float)(starRating - 1) / (float)(MaxStars - 1);
                int delta = proj.LinkedProject.RelationReward.Max - proj.LinkedProject.RelationReward.Min;
                int reward = (int)(ratio * (float)delta) + proj.LinkedProject.RelationReward.Min;
                contact.relationshipValue += reward;
                crew.RewardsGiven++;
            }
        }
    }

    public void ForceCompleteProject(int projectID)
    {
        // Removes the project directly, without a completion event, reward, counter change or
        // trending timer.
        TelrotecActiveProject proj = ActiveProjects.FirstOrDefault(p => p.LinkedProject.ProjectID == projectID);
        if (proj != null)
        {
            proj.completed = true;
            ActiveProjects.Remove(proj);
        }
    }

    public void ForceCompleteTrendingProject(int projectID)
    {
        // Drops the project from trending without raising or waiting for any event.
        TelrotecActiveProject proj = TrendingProjects.FirstOrDefault(p => p.LinkedProject.ProjectID == projectID);
        if (proj != null)
        {
            TrendingProjects.Remove(proj);
        }
    }

    //////////////////////////////////////////////////////////////////////////
    /// Event Handling
    public void OnProjectProgressUpdatedEvent(gtEvent e)
    {
        // UserData is unboxed as a float. The points are truncated when added, e.g. 2.7 adds 2.
        // Events arriving with no current project are ignored.
        float pointsEarned = (float)e.UserData;
        if (CurrentProject != null)
        {
            CurrentProject.ProjectPointProgress += (int)pointsEarned;
            ProjectProgressEventData epd = new ProjectProgressEventData();
            epd.ProjectID = CurrentProject.LinkedProject.ProjectID;
            epd.Progress = CurrentProject.CurrentProgress;

            pellaNo.Manager.gtGameManager.instance.Raise(new gtEvent(EProjectStatusUpdate_Type.ProjectProgressed, epd));
            saveData.markForSave = true;
        }
    }

    public void OnTaskMarkerCompletedEvent(gtEvent e)
    {
        // The marker's name is matched against the location stored on the project's task markers.
        TestQuestProgressView marker = e.UserData as TestQuestProgressView;
        if (CurrentProject != null && marker != null)
        {
            // FindIndex returns -1 when no marker has this name, in which case nothing is
            // removed.
            int markerIndex = CurrentProject.ActiveTaskMarkers.FindIndex(i => i.location == marker.name);
            if (markerIndex >= 0)
            {
                CurrentProject.ActiveTaskMarkers.RemoveAt(markerIndex);
            }
            saveData.markForSave = true;
        }
    }

    public void OnTaskMarkerProgressedEvent(gtEvent e)
    {
        TestQuestProgressView marker = e.UserData as TestQuestProgressView;
        if (CurrentProject != null && marker != null)
        {
            // Adds one step of progress to the task marker whose location matches the marker's
            // name.
            TelrotecActiveProject.ActiveTaskMarker amarker = CurrentProject.ActiveTaskMarkers.Find(i => i.location == marker.name);
            amarker.progress++;
            saveData.markForSave = true;
        }
    }

    public void OnProjectCompleteDialogClosedEvent(gtEvent e)
    {
        // Expects the ProjectCompleteEventData raised by ProjectComplete to come back as the
        // UserData.
        ProjectCompleteEventData data = e.UserData as ProjectCompleteEventData;
        //Great Job messages are handled through the variable table
        gtVariableTable.SetValue(data.Project.VariableHash, data.StarRating);
        // Written to the variable table and force-saved as a local variable.
        ScriptManager.Instance.ForceSaveLocalVariable(data.Project.VariableHash);

        //Set up the Trendy UI
        gtVariableTable.SetValue("TweetTimer", (int)data.Project.TrendingTimeLimit);
        gtVariableTable.SetString("tweeter_timer", gtHelpers.BlSecondsDurationInFriendlyShort((uint)gtVariableTable.GetValue("TweetTimer")));

        // Looked up by LinkedProject's id among the active projects, before the removal below.
        TelrotecActiveProject proj = GetActiveProject(data.ProjectID);
        if (StarAnalytics.exists())
        {
            //Analytics in case of winning
            string projType = string.Empty;
            // Order differs from the other labels: procedural first, then promo and social, and
            // everything else counts as professional.
            if (proj.LinkedProject.ProjectID < 0)
            {
                projType = "PROCEDURAL";
            }
            else if (proj.LinkedProject.ProjType == ProjectType.Promo)
            {
                projType = "PROMOTION";
            }
            else if (proj.LinkedProject.ProjType == ProjectType.Social)
            {
                projType = "HANGOUT";
            }
            else
            {
                projType = "PROFESSIONAL";
            }

            bool fanSent = false;
            string crewinfo = GetNPCInfoString(data.CrewRewards);
            int totalmoney = 0;
            int totalxp = 0;
            string lastnpc = "none";

            StarAnalyticsEvents.MissionCompletedEvent(data.Project.FileName, data.StarRating, fanSent, data.CrewRewards.Count, crewinfo, totalmoney, totalxp, lastnpc, projType, proj.EnergySpent);
        }

        // References to the project are cleared before it leaves the list, so neither current nor
        // pending points at a removed entry.
        if (proj == CurrentProject)
        {
            CurrentProject = null;
        }
        if (proj == NextCurrentProject)
        {
            NextCurrentProject = null;
        }

        // Removal ends active tracking; the trending timer then adds the same object to
        // TrendingProjects if the project has a limit.
        ActiveProjects.Remove(proj);

        //Trending time!
        StartTrendingTimer(proj);

    }

    public void OnLevelUp(gtEvent e)
    {
        // Removes each project's threshold variable, keyed by the prefix plus the ProjectID,
        // wherever one exists.
        foreach (var item in Projects)
        {
            int hash = gtHelpers.Hash(TelrotecProject.tresholdPrefix + item.Value.ProjectID);
            if (gtVariableTable.ValueExists(hash))
            {
                gtVariableTable.RemoveValue(hash);
            }
        }
    }

	public void AddPushNotifications()
	{
		foreach(TelrotecActiveProject proj in ActiveProjects)
		{
			if(proj.LinkedProject == null)
				continue;

			// 15 minutes gives 900 seconds. A project with 3600 seconds left is scheduled for 2700
			// seconds from now.
			int sendNotificationCutOff = minutesBeforeProjectComplete * 60;//seconds.

			ProjectType projType = proj.LinkedProject.ProjType;
			int timeValue = proj.RemainingTimeSigned - sendNotificationCutOff;
			// Projects with 15 minutes or less left, including those already past their time, get
			// no notification.
			if(timeValue > 0)
			{
				StarGameManager.Instance.GetComponent<StarNotificationManager>().AddProjectAlmostOverNotification(projType, timeValue);
			}
		}
	}

    #region Save Data

    /// <summary>
    /// Works on the singleton's lists directly rather than on state of its own.
    /// </summary>
    class SaveData : StarSaveManager.ProtoSave
    {
        public SaveData() : base() { }

        public override void Save(ref MemoryStream m)
        {
            PlayerSave.TelrotecProjectSaveData data = new PlayerSave.TelrotecProjectSaveData();

            // activeId keeps its default when nothing is current. Load treats 0 as "no current
            // project".
            if (TelrotecProjectManager.Instance.CurrentProject != null && TelrotecProjectManager.Instance.CurrentProject.LinkedProject != null)
            {
                data.activeId = TelrotecProjectManager.Instance.CurrentProject.LinkedProject.ProjectID;
            }

            // Active and trending entries are written together. Load separates them again by
            // TrendingStartTime.
            List<TelrotecActiveProject> projList = new List<TelrotecActiveProject>();
            projList.AddRange(TelrotecProjectManager.Instance.GetAllActiveProjects());
            projList.AddRange(TelrotecProjectManager.Instance.GetAllTrendingProjects());

            foreach (TelrotecActiveProject item in projList)
            {
                PlayerSave.TelrotecProjectInstance instance = new PlayerSave.TelrotecProjectInstance();
                // The stored id is saved, not LinkedProject's id, so entries that are not linked
                // yet persist as well.
                instance.projectID = item.id;
                instance.scene = item.ProjectScene;
                instance.startTime = item.StartTime;
                instance.trendingStartTime = item.TrendingStartTime;
                instance.progress = item.ProjectPointProgress;
                instance.energySpent = item.EnergySpent;
                instance.styleBonus = item.RecievedStyleGoal;
                instance.songSales = item.SongSales;
                instance.priority = item.scriptPriority;

                foreach (TelrotecActiveProject.ActiveTaskMarker marker in item.ActiveTaskMarkers)
                {
                    PlayerSave.ProjectTaskMarker pmarker = new PlayerSave.ProjectTaskMarker();
                    pmarker.location = marker.location;
                    pmarker.ID = marker.id;
                    pmarker.progress = marker.progress;
                    instance.markers.Add(pmarker);
                }

                data.projectList.Add(instance);
            }

            // The project data is written before base.Save adds its own part to the stream.
            StarProtoBufSerialization.PlayerSerializer.Serialize(m, data);

            base.Save(ref m);
        }

        public override void Load(MemoryStream m)
        {
            PlayerSave.TelrotecProjectSaveData protoSave = (PlayerSave.TelrotecProjectSaveData)StarProtoBufSerialization.PlayerSerializer.Deserialize(m, null, typeof(PlayerSave.TelrotecProjectSaveData));

            // Rebuilds the readable trending timer from the stored TweetTimer value.
            gtVariableTable.SetString("tweeter_timer", gtHelpers.BlSecondsDurationInFriendlyShort((uint)gtVariableTable.GetValue("TweetTimer")));

            foreach (PlayerSave.TelrotecProjectInstance item in protoSave.projectList)
            {
                // LinkedProject is left unset. RegisterProject or Update links it once the
                // definition is registered.
                TelrotecActiveProject ap = new TelrotecActiveProject();
                ap.id = item.projectID;
                ap.ProjectScene = item.scene;
                ap.StartTime = item.startTime;
                ap.TrendingStartTime = item.trendingStartTime;
                ap.ProjectPointProgress = item.progress;
                ap.EnergySpent = item.energySpent;
                ap.scriptPriority = item.priority;
                ap.RecievedStyleGoal = item.styleBonus;
                ap.SongSales = item.songSales;
                foreach (PlayerSave.ProjectTaskMarker marker in item.markers)
                {
                    TelrotecActiveProject.ActiveTaskMarker amarker = new TelrotecActiveProject.ActiveTaskMarker();
                    amarker.location = marker.location;
                    amarker.id = marker.ID;
                    amarker.progress = marker.progress;
                    ap.ActiveTaskMarkers.Add(amarker);
                }

                // A positive trending start sends the entry back to TrendingProjects. Everything
                // else returns to ActiveProjects.
                if (ap.TrendingStartTime > 0)
                {
                    TelrotecProjectManager.Instance.TrendingProjects.Add(ap);
                }
                else
                {
                    TelrotecProjectManager.Instance.ActiveProjects.Add(ap);
                }
            }

            // Only ActiveProjects is searched, so a trending or missing id leaves
            // NextCurrentProject null.
            if (protoSave.activeId != 0)
            {
				TelrotecProjectManager.Instance.NextCurrentProject = TelrotecProjectManager.Instance.ActiveProjects.Find(i => i.id == protoSave.activeId);
            }
        }
    }

    #endregion
}
