/*
 * Manages the player's songs, invited guests, completed projects, reviews and song result
 * messages, all held in one static PlayerProjectData save object, and creates the store's
 * seen-item save. SetupProjectData builds and registers that object, and the methods here edit its
 * lists in place, setting markForSave where they change data. The current song is the last entry
 * of the song list, so AddNewSong starts a new song and the static song handlers move it through
 * recording, promotion and finishing using gtVariableTable flags. Vote and bracket messages are
 * kept per album id and feed song sales and the bracket weight.
 */
using AppProtos;
using PlayerSaveSerializers;
using pellaNo;
using pellaNo.Collections;
using pellaNo.GameSystems;
using pellaNo.Manager;
using pellaNo.Objects;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public partial class StarPlayerInfo : MonoBehaviour
{
    /// <summary>
    /// Both objects are static, so all instances share them, and they stay null until their setup
    /// methods run with the serialization singleton present.
    /// </summary>
    private static StarPlayerInfo.PlayerProjectData m_PlayerProjectData;
    private static StoreSave m_storeSave;

    public List<CompletedProject> m_CompletedProjects
    {
        get { return m_PlayerProjectData.m_CompletedProjects; }
        set { m_PlayerProjectData.m_CompletedProjects = value; }
    }

    public List<CompletedProject> m_ProjectReview
    {
        get { return m_PlayerProjectData.m_ProjectReview; }
        set { m_PlayerProjectData.m_ProjectReview = value; }
    }

    /// <summary>
    /// Unlike the list properties, this setter flags the project data for saving, so promotions and
    /// demotions are persisted.
    /// </summary>
    public int m_BracketWeight
    {
        get { return m_PlayerProjectData.m_BracketWeight; }
        set { m_PlayerProjectData.m_BracketWeight = value; m_PlayerProjectData.markForSave = true; }
    }

    /// <summary>
    /// Assigning is ignored because setError has an empty body; the list can only be changed in
    /// place through the getter.
    /// </summary>
    public List<SongInfo> m_SongInfo
    {
        get { return m_PlayerProjectData.m_SongInfo; }
        set { setError(); }
    }

    public List<InvitedGuest> m_Guests
    {
        get { return m_PlayerProjectData.m_Guests; }
        set { m_PlayerProjectData.m_Guests = value; }
    }

    public Dictionary<string, List<SongVoteReceivedMessageSaveData>> SongVoteReceivedMessageDictionary
    {
        get { return m_PlayerProjectData.m_SongVoteReceivedMessageSaveData; }
        set { setError(); }
    }

    public List<SongFinishedBracketChangeMessageSaveData> SongFinishedBracketChangeMessages
    {
        get { return m_PlayerProjectData.m_SongFinishedBracketChangeMessages; }
        set { setError(); }
    }

    /// <summary>
    /// Walks every message for the album and keeps the one with the greatest DateCreated, skipping
    /// null entries; on a tie the earlier one in the list wins. Returns null when the album has no
    /// list or the list holds only nulls.
    /// </summary>
    public SongVoteReceivedMessageSaveData LatestVoteReceivedMessage(string albumID)
    {
        List<SongVoteReceivedMessageSaveData> messages;
        if (SongVoteReceivedMessageDictionary.TryGetValue(albumID, out messages))
        {
            SongVoteReceivedMessageSaveData latest = null;
            foreach (SongVoteReceivedMessageSaveData message in messages)
            {
                if (message == null)
                    continue;

                if (latest == null || latest.DateCreated < message.DateCreated)
                    latest = message;
            }
            return latest;
        }
        return null;
    }

    /// <summary>
    /// Finds the newest message strictly older than currentMessage: with messages created at times
    /// 1, 3 and 5 and the current one at 5, it returns the one at 3. currentMessage must not be
    /// null, since its AlbumID is read first.
    /// </summary>
    public SongVoteReceivedMessageSaveData PreviousVoteReceivedMessage(SongVoteReceivedMessageSaveData currentMessage)
    {
        List<SongVoteReceivedMessageSaveData> messages;
        if (SongVoteReceivedMessageDictionary.TryGetValue(currentMessage.AlbumID, out messages))
        {
            SongVoteReceivedMessageSaveData previous = null;
            foreach (SongVoteReceivedMessageSaveData message in messages)
            {
                if (message == null)
                    continue;

                if (message.DateCreated >= currentMessage.DateCreated)
                    continue;

                if (previous == null || previous.DateCreated < message.DateCreated)
                    previous = message;
            }
            return previous;
        }
        return null;
    }

    public void CreateVoteReceivedMessage(string albumID, int currentVotes, long currentServerSalesFromVotes, bool songExpired)
    {
        SongVoteReceivedMessageSaveData latest = LatestVoteReceivedMessage(albumID);
        // New votes are the difference from the latest stored message: 40 votes stored and 55 now
        // gives 15, and with no earlier message all 55 count as new.
        int newVotes = currentVotes;
        if (latest != null)
        {
            newVotes = currentVotes - latest.CurrentVotes;
        }

        // The per-album list is created on the first message for that album.
        if (SongVoteReceivedMessageDictionary.ContainsKey(albumID) == false)
        {
            SongVoteReceivedMessageDictionary.Add(albumID, new List<SongVoteReceivedMessageSaveData>());
        }

        SongVoteReceivedMessageSaveData message = new SongVoteReceivedMessageSaveData(albumID, currentVotes, newVotes, currentServerSalesFromVotes, songExpired);
        SongVoteReceivedMessageDictionary[albumID].Add(message);

        // The matching song, if any, takes the server sales figure passed in.
        SongInfo song = StarGameManager.Instance.m_Player.FindSongByAlbumID(albumID);
        if (song != null)
        {
            song.ServerSideVoterSales = currentServerSalesFromVotes;
        }
    }

    public void CreateAlbumFinishedBracketChangeMessage(string albumID, int finalBracketRank, int finalGlobalRank, int bracketSongCount)
    {
        SongFinishedBracketChangeMessageSaveData message = new SongFinishedBracketChangeMessageSaveData(albumID, finalBracketRank, finalGlobalRank, bracketSongCount);
        SongFinishedBracketChangeMessages.Add(message);

        // A promotion adds 1 and a demotion subtracts 1 through the bracket weight setter, which
        // marks the data for saving; any other change type leaves the weight as it is.
        switch (message.BracketChange)
        {
            case SongFinishedBracketChangeMessageSaveData.BracketChangeType.Promotion:
                Instance.m_BracketWeight++;
                break;
            case SongFinishedBracketChangeMessageSaveData.BracketChangeType.Demotion:
                Instance.m_BracketWeight--;
                break;
        }
    }

    public bool TryGetSongFinishedMessageData(string albumID, out SongFinishedBracketChangeMessageSaveData message)
    {
        // Returns the first stored message for the album, or false with a null message when there
        // is none.
        message = SongFinishedBracketChangeMessages.Find(x => x.AlbumID == albumID);
        return message != null;
    }

    public List<string> AllAlbumServerIDs()
    {
        // One entry per song in list order, duplicates included, and songs without an album id yet
        // contribute their "N/A" placeholder.
        return m_SongInfo.Select(x => x.AlbumID).ToList();
    }

    public string FindAlbumName(string albumID)
    {
        foreach (SongInfo song in m_SongInfo)
        {
            if (song.AlbumID == albumID)
                return song.SongName;
        }
        // Returns the name of the first song with this album id, or an empty string.
        return string.Empty;
    }

    private void SetupProjectData()
    {
        if (StarProtoBufSerialization.Exists())
        {
            m_PlayerProjectData = new PlayerProjectData();
            StarProtoBufSerialization.Instance.RegisterAndLoadSaveData("PPID", "STAR_PLAYER_PROJECT_DATA", m_PlayerProjectData);
        }

        // Refreshes the current song's text variables once the data is set up.
        if (GetCurrentSong() != null)
            GetCurrentSong().SetSongVars();
    }

    /// <summary>
    /// Removes every guest invited to the given project. The edits are made on a copy that then
    /// replaces the stored list, so code holding the old list keeps its old contents.
    /// </summary>
    public void RemoveGuests(int uniqueID)
    {
        m_PlayerProjectData.markForSave = true;
        List<InvitedGuest> guests = new List<InvitedGuest>(m_PlayerProjectData.m_Guests);
        for (int i = 0; i < guests.Count; ++i)
        {
            if (uniqueID == guests[i].projectId)
            {
                guests.RemoveAt(i);
                // Steps back so the element that moved into slot i is checked too; without it, the
                // second of two adjacent matches would be skipped.
                i--;
            }
        }
        m_PlayerProjectData.m_Guests = guests;
    }

    /// <summary>
    /// Removes a guest only when both the entity name and the project id match.
    /// </summary>
    public void RemoveGuest(string name, int id)
    {
        m_PlayerProjectData.markForSave = true;
        List<InvitedGuest> guests = new List<InvitedGuest>(m_PlayerProjectData.m_Guests);
        for (int i = 0; i < guests.Count; ++i)
        {
            if (guests[i].entityName == name && id == guests[i].projectId)
            {
                guests.RemoveAt(i);
                i--;
            }
        }
        m_PlayerProjectData.m_Guests = guests;
    }

    public void AddGuest(InvitedGuest newGuest)
    {
        m_PlayerProjectData.markForSave = true;
        m_PlayerProjectData.m_Guests.Add(newGuest);
    }

    public bool IsAlreadyGuest(string name, int id)
    {
        for (int i = 0; i < m_Guests.Count; ++i)
        {
            if (m_PlayerProjectData.m_Guests[i].entityName == name && id == m_PlayerProjectData.m_Guests[i].projectId)
                return true;
        }
        return false;
    }

    public List<StarNPCManager.NPCDefinition> GetInvitedGuests(int p_ProjectID)
    {
        StarNPCManager npcManager = StarGameManager.Instance.GetComponent<StarNPCManager>();

        List<StarNPCManager.NPCDefinition> npcList = new List<StarNPCManager.NPCDefinition>();
        for (int i = 0; i < m_Guests.Count; ++i)
        {
            // Only guests of this project whose entity name contains "npc_specific_" become NPC
            // definitions; the text after that prefix is parsed as an index into the NPC manager's
            // list, so "npc_specific_12" picks entry 12. A suffix that is not a number makes
            // int.Parse throw.
            if (m_Guests[i].projectId == p_ProjectID && m_Guests[i].entityName.Contains("npc_specific_"))
            {
                int npcIndex = int.Parse(Instance.m_Guests[i].entityName.Substring("npc_specific_".Length));
                npcList.Add(npcManager.npcList[npcIndex]);
            }
        }
        return npcList;
    }

    public void AddNewSong()
    {
        m_PlayerProjectData.markForSave = true;
        SongInfo song = new SongInfo();
        m_PlayerProjectData.m_SongInfo.Add(song);
    }

    public void SetCurrentSongAlbumId(string id)
    {
        SongInfo song = GetCurrentSong();
        if (song != null)
        {
            song.AlbumID = id;
            m_PlayerProjectData.markForSave = true;
        }
    }

    /// <summary>
    /// The current song is the last one in the list, or null when there are none.
    /// </summary>
    public SongInfo GetCurrentSong()
    {
        if (m_PlayerProjectData.m_SongInfo.Count > 0)
            return m_PlayerProjectData.m_SongInfo.Last();
        return null;
    }

    public SongInfo GetSongByProjectName(string telrotecProjectName)
    {
        // Returns the first song whose promo cycle holds a project with this name, or null.
        return m_PlayerProjectData.m_SongInfo.Find(s => s.ProjectCycle.Exists(p => p.m_ProjectName == telrotecProjectName));
    }

    public SongInfo GetSongByNum(int p_SongID)
    {
        // Returns null when the index is past the end of the song list.
        if (m_PlayerProjectData.m_SongInfo.Count > p_SongID)
            return m_PlayerProjectData.m_SongInfo[p_SongID];
        return null;
    }

    public SongInfo FindSongByAlbumID(string albumID)
    {
        foreach (SongInfo song in m_SongInfo)
        {
            if (song.AlbumID == albumID)
                return song;
        }
        return null;
    }

    public int GetSongCount()
    {
        // Returns 0 before the project data has been created.
        if (m_PlayerProjectData != null)
            return m_PlayerProjectData.m_SongInfo.Count;
        return 0;
    }

    private void SetCompleteProjectVars()
    {
        for (int i = 0; i < m_PlayerProjectData.m_SongInfo.Count; ++i)
        {
            // Sets one title variable per song, named after its starting project id: a song whose
            // startingProjectID is 7 sets "p7_song_title". Songs sharing an id overwrite each
            // other, so the last one in the list wins.
            gtVariableTable.SetString(string.Format("p{0}_song_title", m_PlayerProjectData.m_SongInfo[i].startingProjectID), m_PlayerProjectData.m_SongInfo[i].SongName);
        }
    }

    // starts the first song quest the player qualifies for
    public void StartSongQuest()
    {
        // The two design lists are read in parallel, so entry i of "song_quests:lvl_reqs" is the
        // level needed for quest variable i.
        int questCount = gtVariableTable.ListManager.GetListSize("song_quests:quest_var_name");
        for (int i = 0; i < questCount; ++i)
        {
            string questVar = gtVariableTable.ListManager.GetItemAtIndex("song_quests:quest_var_name", i);
            // A non-zero quest variable means that quest was already started, so it is passed
            // over.
            if (gtVariableTable.GetValue(questVar) != 0)
                continue;

            string levelReq = gtVariableTable.ListManager.GetItemAtIndex("song_quests:lvl_reqs", i);
            // The first unstarted quest whose level requirement is at or below the player's level
            // is marked started, a new song begins and a save is requested.
            if (int.Parse(levelReq) <= m_CurLevel)
            {
                gtVariableTable.SetValue(questVar, 1);
                gtVariableTable.SetValue("song_loop_start", 1);
                AddNewSong();
                StarGameManager.Instance.DemandSave(false);
                return;
            }
        }

        // When no quest qualifies a song loop still starts with a new song, but no save is
        // requested here.
        gtVariableTable.SetValue("song_loop_start", 1);
        AddNewSong();
    }

    public void AddCompletedProject(TelrotecActiveProject project)
    {
        m_PlayerProjectData.markForSave = true;
        // The entry copies the project's name, id, progress and promo weight, then collects the
        // names of guests invited to that project id.
        CompletedProject completed = new CompletedProject(project);
        completed.AddFromGuestsList();
        m_CompletedProjects.Add(completed);
    }

    /// <summary>
    /// Marks the data for saving even when the list is empty; otherwise the oldest entry, at index
    /// 0, is removed.
    /// </summary>
    public void PopCompletedProject()
    {
        m_PlayerProjectData.markForSave = true;
        if (m_CompletedProjects.Count == 0)
            return;
        m_PlayerProjectData.m_CompletedProjects.RemoveAt(0);
    }

    public void AddProjectReview(CompletedProject t_CompleteProject)
    {
        m_PlayerProjectData.markForSave = true;
        m_PlayerProjectData.m_ProjectReview.Add(t_CompleteProject);
    }

    public void PopProjectReview()
    {
        m_PlayerProjectData.markForSave = true;
        // Callers must make sure the review list is not empty, since RemoveAt(0) throws on an
        // empty list.
        m_PlayerProjectData.m_ProjectReview.RemoveAt(0);
    }

    public static void songLoopStart()
    {
        // Moves the loop from starting to active; OnSceneChange starts another song only once both
        // flags are back at 0, which FinishSongLoop completes.
        gtVariableTable.SetValue("song_loop_active", 1);
        gtVariableTable.SetValue("song_loop_start", 0);
    }

    public static void songRecordingStart(QuestEventData eventData)
    {
        m_PlayerProjectData.markForSave = true;
        SongInfo song = Instance.GetCurrentSong();
        // The quest parameters are the project name and its weight; the weight is parsed with the
        // invariant culture so "1.5" reads the same under any device locale. Generic songs skip
        // this promo.
        if (eventData.eventParams.Count > 1 && !song.IsGeneric)
        {
            PromoProject promo = new PromoProject();
            promo.setProjectName(eventData.eventParams[0]);
            promo.m_Weight = float.Parse(eventData.eventParams[1], CultureInfo.InvariantCulture);
            song.AddPromo(promo);
        }

        if (song.IsGeneric)
        {
            // Generic songs begin a project directly: the definition is found by the hashed name
            // of the last promo in the cycle, while its role comes from the first promo.
            string projectName = song.GetProjectName();
            SProjectDef projectDef = gtStaticComponent<ProjectManager>.Instance.GetProjectDefByName(gtHelpers.Hash(projectName));
            projectDef.roleName = gtHelpers.Hash(song.GetProjectRole());
            ProjectInstance projectInstance = gtStaticComponent<ProjectManager>.Instance.CreateProjectInstance(projectDef, null, 0f);
            gtStaticComponent<ProjectManager>.Instance.BeginProject(projectInstance);

            StarEvergreenManager evergreenManager = StarGameManager.Instance.GetComponent<StarEvergreenManager>();
            if (evergreenManager != null)
            {
                gtSingleton<QuestDataManager>.Instance.AddQuestDataToList(evergreenManager.CreateRecordEVGTodo(projectDef), true);
            }
            gtSingleton<QuestDataManager>.Instance.StartQuest(gtHelpers.Hash("evergreen_record_TODO"));
        }
    }

    public static void SongRecordingStart(int projectId)
    {
        m_PlayerProjectData.markForSave = true;
        // Stores the recording project id and names its title variable after it, as
        // "p<id>_song_title".
        gtVariableTable.SetValue("current_song_recording_projectid", projectId);
        SongInfo song = Instance.GetCurrentSong();
        gtVariableTable.SetString(string.Format("p{0}_song_title", projectId), song.SongName);

        TelrotecProject project = gtSingleton<TelrotecProjectManager>.Instance.GetProject(projectId);
        // A promo is added only when the project manager knows the id; the title variable is set
        // regardless.
        if (project != null)
        {
            PromoProject promo = new PromoProject();
            promo.setProjectName(project.ProjectName);
            promo.m_Weight = project.PromoWeight;
            song.AddPromo(promo);
        }
    }

    public static void songPromoStart(int projectId)
    {
        m_PlayerProjectData.markForSave = true;
        // Clears the next-promo flag before adding this promo.
        gtVariableTable.SetValue("song_next_promo", 0);
        SongInfo song = Instance.GetCurrentSong();

        TelrotecProject project = gtSingleton<TelrotecProjectManager>.Instance.GetProject(projectId);
        if (project != null)
        {
            PromoProject promo = new PromoProject();
            promo.setProjectName(project.ProjectName);
            promo.m_Weight = project.PromoWeight;
            song.AddPromo(promo);
        }
    }

    public static void songLoopFinish()
    {
        Instance.GetCurrentSong().FinishSongLoop();
    }

    public static void songLoopChatVars(QuestEventData eventData)
    {
        SongInfo song = Instance.GetCurrentSong();
        // Location and type come from the first promo in the song's cycle; a type X is wrapped as
        // "%project_chat_X%" and filled in from the variable table.
        gtVariableTable.SetString("evgn_pro_location", gtGameManager.GetLocationDataFromSceneName(song.GetProjectLocation()).LocationName);
        gtVariableTable.SetString("evgn_pro_type", gtVariableTable.FillInString("%project_chat_" + song.GetProjectType() + "%"));
    }

    public static void songReviewPopup(QuestEventData eventData)
    {
        int reviewCount = gtVariableTable.GetValue("display_review_count");
        // Each call raises the review counter by one.
        gtVariableTable.SetValue("display_review_count", reviewCount + 1);
    }

    /// <summary>
    /// Null until SetupStoreSaveData runs with the serialization singleton present.
    /// </summary>
    public StoreSave Store { get { return m_storeSave; } }
    private void SetupStoreSaveData()
    {
        if (StarProtoBufSerialization.Exists())
        {
            m_storeSave = new StoreSave();
            StarProtoBufSerialization.Instance.RegisterAndLoadSaveData("STID", "STAR_STORE_DATA", m_storeSave);
        }
    }

}
