/*
 * Chooses, starts and tracks non-promo procedural quest packages, and saves that state. Init reads
 * a list CSV into nonPromoData. After each level load, OnLevelWasLoaded checks variables, the
 * scene and quest timers, and StartNonPromoProcedural then picks a CSV and row, loads the row's
 * package through ScriptManager, and records it in activeNonPromos and the recent-row history.
 * While an entry is active, the static GetProjectID, GetQuestID and StringPopulate calls map
 * package-local ids and %key% strings through it; CloseProcedural removes it and may start a
 * cooldown. SaveData reads and writes the static instance, so Start must have set it and Init must
 * have loaded the CSVs.
 */
using System;
using System.Collections.Generic;
using pellaNo;
using pellaNo.Collections;
using pellaNo.GameSystems;
using pellaNo.Manager;
using UnityEngine;
using Random = UnityEngine.Random;
using pellaNo.Utilities;
using System.Xml.Serialization;
using System.IO;
using ProtoBuf;

public class ProceduralsManager : MonoBehaviour
{
  #region Data Objects

    // Storage for active procedurals
    private class NonPromoProcedural
    {
        public string scene;
        public string CSV;
        public int csvRow;
        public string packageName;
        public ProjectType type;
        public int cooldownTime;
        /// <summary>
        /// A copy of the row's replacement strings, keyed by name without the surrounding percent
        /// signs.
        /// </summary>
        public Dictionary<string, string> substitutions;
        /// <summary>
        /// Keys are ids local to the package; values are ids drawn from the shared proceduralID
        /// counter.
        /// </summary>
        public Dictionary<int, int> projectIds = new Dictionary<int, int>();
        public Dictionary<int, int> questIds = new Dictionary<int, int>();
    }

    /// <summary>
    /// Shared counter for generated project and quest ids. It is decremented before each use here
    /// or restored from a save, so from the default 0 the first id handed out is -1.
    /// </summary>
    private int proceduralID;
    /// <summary>
    /// Time in seconds, on the gtHelpers.GetCurrentTimeSeconds clock, before which
    /// StartNonPromoProcedural returns without starting anything.
    /// </summary>
    private uint proceduralCooldownTime;
    private List<NonPromoProcedural> activeNonPromos = new List<NonPromoProcedural>();

    // Storage for recently played non-promo rows
    private int mostRecentCSV;
    /// <summary>
    /// Maps the hash of a CSV name to the rows started from it, newest last.
    /// StartNonPromoProcedural skips these rows and trims the list when every active row has been
    /// used.
    /// </summary>
    private Dictionary<int, List<int>> recent = new Dictionary<int, List<int>>();
    private class RecentNonPromo
    {
        public string scene;
        public string CSV;
        public int csvRow;
        public ProjectType type;
    }
    private List<RecentNonPromo> recentNonPromos = new List<RecentNonPromo>();

    private SaveData saveData;

    /// <summary>
    /// Connects this manager to the protobuf save system under the key registered in OnFirstLoad.
    /// Both methods work on the static instance, not on fields of this object.
    /// </summary>
    private class SaveData : StarSaveManager.ProtoSave
    {
        public override void Save(ref MemoryStream m)
        {
            PlayerSave.ProceduralManagerData saveData = new PlayerSave.ProceduralManagerData();
            saveData.proceduralID = instance.proceduralID;
            saveData.cooldownTime = instance.proceduralCooldownTime;
            // For each entry, only scene, CSV name, row and the two id maps are written; Load
            // reads package, cooldown and substitutions again from the CSV row.
            for (int i = 0; i < instance.activeNonPromos.Count; i++)
            {
                PlayerSave.NonPromoProcedural np = new PlayerSave.NonPromoProcedural();
                np.scene = instance.activeNonPromos[i].scene;
                np.CSV = instance.activeNonPromos[i].CSV;
                np.row = instance.activeNonPromos[i].csvRow;
                foreach(KeyValuePair<int, int> kv in instance.activeNonPromos[i].projectIds)
                {
                    PlayerSave.IntIntPair pair = new PlayerSave.IntIntPair();
                    pair.key = kv.Key;
                    pair.value = kv.Value;
                    np.projectIDs.Add(pair);
                }
                foreach (KeyValuePair<int, int> kv in instance.activeNonPromos[i].questIds)
                {
                    PlayerSave.IntIntPair pair = new PlayerSave.IntIntPair();
                    pair.key = kv.Key;
                    pair.value = kv.Value;
                    np.questIDs.Add(pair);
                }
                saveData.nonPromos.Add(np);
            }
            saveData.mostRecentNonPromoCSV = instance.mostRecentCSV;
            // Each recent list is written as its CSV hash plus the row numbers in order, so the
            // newest-last order is kept.
            foreach (KeyValuePair<int, List<int>> k in instance.recent)
            {
                PlayerSave.RecentNonPromoCSV csv = new PlayerSave.RecentNonPromoCSV();
                csv.csvHash = k.Key;
                for (int i = 0; i < k.Value.Count; i++)
                    csv.rows.Add(k.Value[i]);
                saveData.recentNonPromos.Add(csv);
            }

            // The manager's own data goes into the stream first, then the stream is passed to
            // base.Save.
            StarProtoBufSerialization.PlayerSerializer.Serialize(m, saveData);
            base.Save(ref m);
        }

        public override void Load(MemoryStream m)
        {
            PlayerSave.ProceduralManagerData saveData = (PlayerSave.ProceduralManagerData)StarProtoBufSerialization.PlayerSerializer.Deserialize(m, null, typeof(PlayerSave.ProceduralManagerData));
            instance.proceduralID = saveData.proceduralID;
            instance.proceduralCooldownTime = saveData.cooldownTime;
            for (int i = 0; i < saveData.nonPromos.Count; i++)
            {
                NonPromoProcedural np = new NonPromoProcedural();
                np.scene = saveData.nonPromos[i].scene;
                np.CSV = saveData.nonPromos[i].CSV;
                np.csvRow = saveData.nonPromos[i].row;
                for (int j = 0; j < saveData.nonPromos[i].projectIDs.Count; j++)
                    np.projectIds.Add(saveData.nonPromos[i].projectIDs[j].key, saveData.nonPromos[i].projectIDs[j].value);
                for (int j = 0; j < saveData.nonPromos[i].questIDs.Count; j++)
                    np.questIds.Add(saveData.nonPromos[i].questIDs[j].key, saveData.nonPromos[i].questIDs[j].value);
                // Pull the rest from the proper CSV
                NonPromoData.CSVData data;
                // An entry whose CSV hash is no longer in nonPromoData, or whose row was removed,
                // is dropped instead of restored.
                if (!instance.nonPromoData.CSVs.TryGetValue(gtHelpers.Hash(np.CSV), out data))
                    continue;
                NonPromoData.CSVEntry row = data.entries.Find(j => j.row == np.csvRow);
                if (row == null)
                    continue;
                // These values come from the current CSV row, so edits to the CSV take effect for
                // a restored procedural.
                np.packageName = row.package;
                np.cooldownTime = row.declineCooldown;
                np.substitutions = new Dictionary<string, string>(row.strReplacements);
                instance.activeNonPromos.Add(np);
            }

            instance.mostRecentCSV = saveData.mostRecentNonPromoCSV;
            for (int i = 0; i < saveData.recentNonPromos.Count; i++)
            {
                instance.recent.Add(saveData.recentNonPromos[i].csvHash, new List<int>());
                for (int j = 0; j < saveData.recentNonPromos[i].rows.Count; j++)
                    instance.recent[saveData.recentNonPromos[i].csvHash].Add(saveData.recentNonPromos[i].rows[j]);
            }
        }
    }

    private CompanyData companies = new CompanyData();
    /// <summary>
    /// CSV data looked up by gtHelpers.Hash of each CSV name and filled by Init; selection, forcing
    /// and Load all find rows here.
    /// </summary>
    private NonPromoData nonPromoData = new NonPromoData();
    #endregion
    #region Singleton
    private static ProceduralsManager instance = null;

    public static ProceduralsManager Instance
    {
      get
      {
        return instance;
      }
    }

    // Typed service callbacks here
    public static int GetProjectID(string package, int localId)
    {
        // A local id of 0 is treated as no id and stays 0, as it does when no manager exists.
        if (instance == null || localId == 0)
            return 0;
        return instance.internalGetProjectID(package, localId);
    }
    public static int GetQuestID(string package, int localId)
    {
        if (instance == null || localId == 0)
            return 0;
        return instance.internalGetQuestID(package, localId);
    }
    public static string StringPopulate(string package, string str)
    {
        if (instance == null)
            return str;
        return instance.internalStringPopulate(package, str);
    }

    /// <summary>
    /// Ends a package's procedural; with startCooldown, the row's decline cooldown blocks new
    /// procedurals until it has passed.
    /// </summary>
    public static void CloseProcedural(string package, bool startCooldown = false)
    {
        if (instance == null)
            return;
        instance.internalCloseProcedural(package, startCooldown);
    }
    #endregion

    /// <summary>
    /// Finds the first active entry for the package. The first time a local id is seen, it gets the
    /// next value of the shared counter, and later calls return that same value. Example: with
    /// proceduralID at 0, local ids 5 then 7 get -1 and -2, and asking for 5 again returns -1.
    /// Quest ids draw from the same counter, so generated project and quest ids do not share
    /// values. A package with no active entry gets its local id back unchanged.
    /// </summary>
    private int internalGetProjectID(string package, int localId)
    {
        for (int i = 0; i < activeNonPromos.Count; i++)
        {
            if (activeNonPromos[i].packageName == package)
            {
                if (!activeNonPromos[i].projectIds.ContainsKey(localId))
                    activeNonPromos[i].projectIds.Add(localId, --proceduralID);
                return activeNonPromos[i].projectIds[localId];
            }
        }
        return localId;
    }

    /// <summary>
    /// Works like internalGetProjectID, but for quest ids, and it decrements the same counter.
    /// </summary>
    private int internalGetQuestID(string package, int localId)
    {
        for (int i = 0; i < activeNonPromos.Count; i++)
        {
            if (activeNonPromos[i].packageName == package)
            {
                if (!activeNonPromos[i].questIds.ContainsKey(localId))
                    activeNonPromos[i].questIds.Add(localId, --proceduralID);
                return activeNonPromos[i].questIds[localId];
            }
        }
        return localId;
    }

    /// <summary>
    /// Only strings wrapped in percent signs are looked up. '%city%' becomes the key 'city', and
    /// the matching value from the package's row replacements is returned. Any other string, an
    /// unknown key, or a package with no active entry returns the input unchanged.
    /// </summary>
    private string internalStringPopulate(string package, string str)
    {
        if (!string.IsNullOrEmpty(str) && str[0] == '%' && str[str.Length - 1] == '%')
        {
            string subst = str.Substring(1, str.Length - 2);
            for (int i = 0; i < activeNonPromos.Count; i++)
            {
                if (activeNonPromos[i].packageName == package)
                {
                    if (activeNonPromos[i].substitutions.ContainsKey(subst))
                        return activeNonPromos[i].substitutions[subst];
                    return str;
                }
            }
        }
        return str;
    }

    private void internalCloseProcedural(string package, bool startCooldown)
    {
        int index = 0;
        // When no entry matches, the loop leaves index equal to Count, and the check below returns
        // without changing anything.
        for (index = 0; index < activeNonPromos.Count; index++)
        {
            if (activeNonPromos[index].packageName == package)
                break;
        }
        if (index >= activeNonPromos.Count)
            return;

        // Example: a row cooldown of 600 closed at time T blocks StartNonPromoProcedural until T +
        // 600. Without startCooldown, the previous cooldown value is left as it was.
        if (startCooldown)
            proceduralCooldownTime = (uint)activeNonPromos[index].cooldownTime + gtHelpers.GetCurrentTimeSeconds();
        activeNonPromos.RemoveAt(index);
    }

    //=============================================================================

	// Use this for initialization
    private void Start()
    {
        // The first manager to start becomes the singleton; later ones are not reachable through
        // Instance.
        if (instance != null)
            return;
        instance = this;
    }

    /// <summary>
    /// Must run before a save is loaded and before any procedural starts, because SaveData.Load and
    /// StartNonPromoProcedural look rows up in nonPromoData.
    /// </summary>
    public void Init()
    {
        companies.LoadFromCSV("CSV/company_names");

        TextAsset csvFile = StarResources.Load<TextAsset>("CSV/nonpromo_csv_list", string.Empty);
        if (csvFile == null)
            return;
        List<List<string>> csvs = gtCSV.GetCSVDataFromTextAsset(csvFile);
        // Row 0 is skipped as a header. Column 0 names a CSV to load and column 1 a ProjectType
        // name; a name that Enum.Parse rejects leaves the type Unknown instead of stopping the
        // loop.
        for (int i = 1; i < csvs.Count; i++)
        {
            ProjectType type = ProjectType.Unknown;
            try
            {
                type = (ProjectType)Enum.Parse(typeof(ProjectType), csvs[i][1]);
            }
            catch (Exception)
            {
            }

            nonPromoData.LoadFromCSV(csvs[i][0], type);
        }
    }

    //=============================================================================

    private void OnDestroy()
    {
        // The singleton is cleared only if this object holds it, so destroying a duplicate leaves
        // the live manager in place.
        if (instance == this)
            instance = null;
    }

    //=============================================================================

    public void OnFirstLoad()
    {
        // SaveData.Load reads instance and nonPromoData, so Start and Init should already have run
        // when the save data is registered and loaded here.
        if (StarProtoBufSerialization.Exists())
        {
            saveData = new SaveData();
            StarProtoBufSerialization.Instance.RegisterAndLoadSaveData("PQSD", "PROCEDURAL_QUEST_DATA", saveData);
        }
    }

    //=============================================================================

    private void OnLevelWasLoaded(int id)
    {
        // Runs only when procedurals are enabled, the scene has a StarIsoScene and every
        // TelrotecQuestManager quest is on a timer.
        if (gtVariableTable.GetValue("procedurals_active") == 0)
            return;
        StarIsoScene iso = FindObjectOfType<StarIsoScene>();
        if (iso == null)
            return;

        // When no TelrotecQuestManager exists, the timer check is skipped and a procedural may
        // still start.
        if (pellaNo.Objects.gtSingleton<TelrotecQuestManager>.Instance != null && !pellaNo.Objects.gtSingleton<TelrotecQuestManager>.Instance.AreAllQuestsOnTimer())
            return;

        StartNonPromoProcedural();
    }

    //=============================================================================

    private void StartNonPromoProcedural()
    {
        // Check if we are out of the Cooldown time
        if (gtHelpers.GetCurrentTimeSeconds() < proceduralCooldownTime)
            return;
        // Check if there is already an active non-promo
        if (activeNonPromos.Count > 0)
            return;

        // Collect the scenes where procedurals are allowed
        List<string> scenes = new List<string>();
        // A scene counts only if it names a permission variable whose value is exactly 1. The list
        // is only tested for being non-empty, because the started procedural takes its scene from
        // the chosen CSV.
        LocationData[] locations = gtGameScenes.GetScenesInBuild();
        for (int i = 0; i < locations.Length; i++)
        {
            if (string.IsNullOrEmpty(locations[i].varProceduralAllowed))
                continue;
            if (gtVariableTable.GetValue(gtHelpers.Hash(locations[i].varProceduralAllowed)) == 1)
                scenes.Add(locations[i].GetUnitySceneName());
        }
        // Exit if there is no valid scene
        if (scenes.Count <= 0)
            return;
		
        // Pull from csvs that have active entries
        List<NonPromoData.CSVData> csvOptions = new List<NonPromoData.CSVData>();
        foreach (KeyValuePair<int, NonPromoData.CSVData> kv in nonPromoData.CSVs)
        {
            if (kv.Value.HasActiveEntries())
                csvOptions.Add(kv.Value);
        }
        if (csvOptions.Count <= 0)
            return;
		

        // Select a CSV
        NonPromoData.CSVData dataset = null;
        // With one option, that CSV is used even if it ran last. With more, the most recent CSV is
        // removed first; for example, with options A, B, C and A most recent, the pick is between
        // B and C.
        if (csvOptions.Count == 1)
            dataset = csvOptions[0];
        else
        {
            // Exclude the most recent CSV
            csvOptions.RemoveAll(e => gtHelpers.Hash(e.name) == mostRecentCSV);
            dataset = csvOptions[Random.Range(0, csvOptions.Count)];
        }

        // Select a row
        List<NonPromoData.CSVEntry> rows = dataset.GetActiveEntries();
        // A single active row is used whether or not it is recent. With more rows, recent ones are
        // removed; if that empties the list, the recent list is cut down to its newest row and all
        // other active rows are allowed again. Example: active rows 1, 2, 3 with recent [1, 2, 3]
        // leaves nothing, so recent becomes [3] and the pick is from 1 and 2.
        if (rows.Count > 1)
        {
            // Remove recently played rows
            if (recent.ContainsKey(gtHelpers.Hash(dataset.name)))
            {
                for (int i = 0; i < recent[gtHelpers.Hash(dataset.name)].Count; i++)
                {
                    rows.RemoveAll(e => recent[gtHelpers.Hash(dataset.name)][i] == e.row);
                }
            }
            // Just in case we run out of options, empty out the refresh list and try again
            if (rows.Count <= 0)
            {
                // Trim noload list
                while(recent[gtHelpers.Hash(dataset.name)].Count > 1)
                    recent[gtHelpers.Hash(dataset.name)].RemoveAt(0);

                rows = dataset.GetActiveEntries();
                rows.RemoveAll(e => recent[gtHelpers.Hash(dataset.name)][0] == e.row);
            }
        }
        NonPromoData.CSVEntry selectedRow = rows[Random.Range(0, rows.Count)];

        // Store selected procedural
        NonPromoProcedural proc = new NonPromoProcedural();
        proc.scene = dataset.scene;
        proc.CSV = dataset.name;
        proc.csvRow = selectedRow.row;
        proc.type = dataset.type;
        proc.packageName = selectedRow.package;
        proc.cooldownTime = selectedRow.declineCooldown;
        proc.substitutions = new Dictionary<string, string>(selectedRow.strReplacements);

        // If the package is already loaded, the method returns before anything is recorded,
        // including the recent history.
        if(ScriptManager.Instance.IsPackageLoaded(proc.packageName))
            return;
		
        QuestPackage packageObj = StarResources.Load<QuestPackage>("GameContent/Quests/" + proc.packageName, string.Empty);
        // A package that is missing or has no script list is not made active, but the lines below
        // still record its CSV and row as recent.
        if(packageObj != null && packageObj.scripts != null)
        {
            activeNonPromos.Add(proc);
            ScriptManager.Instance.LoadPackage(packageObj, true, false);
        }

        // Rows are appended newest last; the trimming above relies on this when it keeps the final
        // element.
        mostRecentCSV = gtHelpers.Hash(dataset.name);
        if (!recent.ContainsKey(mostRecentCSV))
            recent.Add(mostRecentCSV, new List<int>());
        recent[mostRecentCSV].Add(proc.csvRow);
    }

    /// <summary>
    /// Command form: args[0] is a CSV name and args[1] a row number, and the returned string is the
    /// reply text.
    /// </summary>
    public static string ForceNonPromo(int commandName, string[] args)
    {
        if (args.Length != 2)
            return "startnonpromo given incorrect number of arguments";

        int row;
        if (!int.TryParse(args[1], out row))
            return "second parameter is not a row number";

        if (string.IsNullOrEmpty(args[0]))
            return "startnonpromo not given a csv name";

        if (Instance.ForceSpecificNonPromo(args[0], row))
            return "Started procedural " + args[0] + " row " + args[1];
        else
            return string.Format("Could not find Non Promo Procedural with CSV {0} and row {1}", args[0], row);
    }

    /// <summary>
    /// Starts a given CSV row directly. It bypasses the enable variable, the cooldown, the
    /// single-active-entry check and the recent history, so it can add a further active entry. It
    /// returns false when the CSV or row is unknown or the package is already loaded.
    /// </summary>
    public bool ForceSpecificNonPromo(string csv, int row)
    {
        int hashedCSV = gtHelpers.Hash(csv);
        if (!nonPromoData.CSVs.ContainsKey(hashedCSV))
            return false;

        var rowToUse = nonPromoData.CSVs[hashedCSV].entries.Find(e => e.row == row);
        if (rowToUse == null)
            return false;

        // Store selected procedural
        NonPromoProcedural proc = new NonPromoProcedural();
        proc.scene = nonPromoData.CSVs[hashedCSV].scene;
        proc.CSV = nonPromoData.CSVs[hashedCSV].name;
        proc.csvRow = row;
        proc.type = nonPromoData.CSVs[hashedCSV].type;
        proc.packageName = rowToUse.package;
        proc.cooldownTime = rowToUse.declineCooldown;
        proc.substitutions = new Dictionary<string, string>(rowToUse.strReplacements);

        if (ScriptManager.Instance.IsPackageLoaded(proc.packageName))
            return false;

        QuestPackage packageObj = StarResources.Load<QuestPackage>("GameContent/Quests/" + proc.packageName, string.Empty);
        if (packageObj != null && packageObj.scripts != null)
        {
            activeNonPromos.Add(proc);
            ScriptManager.Instance.LoadPackage(packageObj, true, false);
        }

        return true;
    }

    /// <summary>
    /// Only empties the active list: loaded packages stay loaded, no cooldown starts, and later
    /// GetProjectID or GetQuestID calls for those packages return their local ids.
    /// </summary>
    public static string ClearNonPromoQueue(int commandName, string[] args)
    {
        if (Instance.activeNonPromos != null)
        {
            Instance.activeNonPromos.Clear();
            return "Non-Promo procedural queue cleared.";
        }

        return "Unable to clear Non-Promo procedural queue. (queue was NULL)";
    }

    /// <summary>
    /// Writes each active entry with its list index, CSV, row and package, one per line, after a
    /// header that gives the count.
    /// </summary>
    public static string ListNonPromoQueue(int commandName, string[] args)
    {
        if (Instance.activeNonPromos != null)
        {
            string output = "Active Non-Promo Procedurals (Total: " + Instance.activeNonPromos.Count + "):\n";
            int index = 0;
            foreach (NonPromoProcedural procedural in Instance.activeNonPromos)
            {
                output += "[" + index + "]: " + procedural.CSV + " - Row:" + procedural.csvRow 
                    + " - Package: " + procedural.packageName;
                output += "\n";
                index++;
            }
            return output;
        }

        return "Unable to list Non-Promo procedural queue. (queue was NULL)";
    }

    //=============================================================================

    #region enums
    public enum ProjectType
    {
        /// <summary>
        /// Unknown is the default value and the fallback Init uses when column 1 does not name one
        /// of these members.
        /// </summary>
        Unknown,
        RadioInterview,
        Photoshoot,
        Appearance,
        Performance,
        Action,
        RapBattle,
        InterView,
        Freestyle,
        Meetup,
        Club,
        JamSession
    }
    #endregion
	
}
