/*
 * Loads quest rows from a CSV at Start, groups them by their group key, and runs one countdown per
 * group. While active, a group whose countdown reaches zero shows one random quest from that
 * group. Start matches each row's first column to a serialized quest view by name, and
 * AddQuestInfo seeds the countdown when a group first appears. Update ticks the countdowns and,
 * once an active quest's object is deactivated, restarts its group's countdown. Nothing ticks
 * until StartChatTasks is called. StopChatTasks hides every quest and re-arms the countdowns, and
 * PauseChatTasks freezes them.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;
using pellaNo.Utilities;

public class ChatInspirationQuestManager : MonoBehaviour
{
    #region Classes
    public class InspirationQuestInfo
    {
        public TestQuestProgressView questObj = null;
        public string groupKey;
        public float minCooldown = 0f;
        public float maxCooldown;
        public int numInspirationToAward = 0;
        public string costType;
        public int costCount = 0;
    }
    #endregion

    [SerializeField] private List<TestQuestProgressView> quests = new List<TestQuestProgressView>();
    [SerializeField] private string csvPath = null;
    
    private Dictionary<string, List<InspirationQuestInfo>> questGroups = new Dictionary<string, List<InspirationQuestInfo>>();
    private Dictionary<string, float> cooldowns = new Dictionary<string, float>();
    private List<InspirationQuestInfo> activeQuests = new List<InspirationQuestInfo>();
    private List<string> questGroupKeys = new List<string>();
    private bool isActive = false;
    private bool isPaused = false;
    [SerializeField]
    private string managerID;
    public string ManagerID
    {
        get { return managerID; }
        private set { managerID = value; }
    }
    void Start()
    {
        if (quests.Count <= 0) { return; }
        if (string.IsNullOrEmpty(csvPath)) { return; }
        TextAsset questsCsv = StarResources.Load<TextAsset>(csvPath);
        if (questsCsv == null) { return; }
        List<List<string>> values = gtCSV.GetCSVDataFromTextAsset(questsCsv);
        if (values == null) { return; }
        // Starting at 1 skips the header row. Each non-empty row needs at least six columns, or
        // indexing throws.
        for (int i = 1; i < values.Count; i++)
        {
            if (values[i].Count > 0) {
                InspirationQuestInfo questInfo = new InspirationQuestInfo();
                questInfo.questObj = FindQuestObject(values[i][0]);
                questInfo.groupKey = values[i][1];
                // CSV cooldowns are divided by 1000 before being ticked with Time.deltaTime, so
                // 30000 gives 30 seconds.
                questInfo.minCooldown = float.Parse(values[i][2], CultureInfo.InvariantCulture) / 1000f;
                questInfo.maxCooldown = float.Parse(values[i][3], CultureInfo.InvariantCulture) / 1000f;
                questInfo.costType = values[i][4];
                questInfo.numInspirationToAward = int.Parse(values[i][5]);
                if (questInfo.questObj != null)
                {
                    questInfo.questObj.SetForcedNumInspirationToAward(questInfo.numInspirationToAward);
                    questInfo.questObj.SetEnergyCost(questInfo.costCount);
                }
                AddQuestInfo(questInfo);
            }
        }
    }

    private TestQuestProgressView FindQuestObject(string objectName)
    {
        foreach (TestQuestProgressView quest in quests)
        {
            if (quest == null) { continue; }
            // The comparison ignores case.
            if (string.Compare(quest.name, objectName, true) == 0)
            {
                return quest;
            }
        }
        return null;
    }

    private static System.Predicate<InspirationQuestInfo> alg;
    private void AddQuestInfo(InspirationQuestInfo questInfo)
    {
        if (questInfo == null) { return; }
        if (!questGroups.ContainsKey(questInfo.groupKey)) {
            questGroups[questInfo.groupKey] = new List<InspirationQuestInfo>();
            // The first quest row of a group sets its initial countdown range, and later rows in
            // that group do not change it.
            cooldowns[questInfo.groupKey] = Random.Range(questInfo.minCooldown, questInfo.maxCooldown);
            questGroupKeys.Add(questInfo.groupKey);
        }
        questGroups[questInfo.groupKey].Add(questInfo);
    }

    void Update()
    {
        if (!isActive) { return; }
        if (isPaused) { return; }
        foreach (string key in questGroupKeys)
        {
            // A countdown at or below zero is idle. StartChatQuestInGroup pins it to 0, so a group
            // shows at most one quest per countdown until that quest closes.
            if (cooldowns[key] > 0f) {
                cooldowns[key] -= Time.deltaTime;
                if (cooldowns[key] <= 0f) {
                    StartChatQuestInGroup(key); // Start quests from each group randomly after cooldown passes
                }
            }
        }
        bool clear = false;
        foreach (InspirationQuestInfo questInfo in activeQuests)
        {
            if (questInfo.questObj == null) { continue; }
            if (questInfo.questObj.gameObject.activeSelf == false ) {
                StartCooldownForGroup(questInfo);
                clear = true;
            }
        }
        if (clear) {
            // Removal happens after the loop because changing activeQuests inside the foreach
            // would throw.
            activeQuests.RemoveAll(item => item.questObj != null && item.questObj.gameObject.activeSelf == false);
        }
    }

    private void StartCooldownForGroup(InspirationQuestInfo questInfo)
    {
        if (questInfo == null) { return; }
        // The new countdown uses the range of the quest that just finished, not the group's first
        // row.
        cooldowns[questInfo.groupKey] = Random.Range(questInfo.minCooldown, questInfo.maxCooldown);
    }

    private InspirationQuestInfo GetRandomChatQuestInGroup(string key)
    {
        if (!questGroups.ContainsKey(key)) { return null; }
        if (questGroups[key] == null) { return null; }
        // The integer Random.Range excludes its maximum. A group is never empty, because
        // AddQuestInfo adds an entry whenever it creates the list.
        int index = Random.Range(0, questGroups[key].Count);
        return questGroups[key][index];
    }

    private void StartChatQuestInGroup(string key)
    {
        InspirationQuestInfo quest = GetRandomChatQuestInGroup(key);
        if (quest == null) { return; }
        Safe.SetActive(quest.questObj, true);
        if (cooldowns.ContainsKey(key)) { cooldowns[key] = 0f; }
        activeQuests.Add(quest);
    }

    private void HideAllChatQuests()
    {
        foreach (string key in questGroups.Keys)
        {
            foreach (InspirationQuestInfo quest in questGroups[key])
            {
                Safe.SetActive(quest.questObj, false);
            }
        }
    }

    public void StartChatTasks(string groupKeyToStartTaskFor)
    {
        // Activation happens even with an empty key, so countdowns start ticking without an
        // immediate quest.
        isActive = true;
        if (!string.IsNullOrEmpty(groupKeyToStartTaskFor)) {
            StartChatQuestInGroup(groupKeyToStartTaskFor);
        }
    }

    public void StopChatTasks()
    {
        if (!isActive) { return; }
        isActive = false;
        isPaused = false;
        HideAllChatQuests();
        // Only groups that had a shown quest get a fresh countdown. Groups still counting keep
        // their remaining time.
        foreach (InspirationQuestInfo questInfo in activeQuests) { StartCooldownForGroup(questInfo); }
        activeQuests.Clear();
    }

    public void PauseChatTasks(bool pause)
    {
        // While paused, Update returns early, so quests hidden here are not mistaken for finished
        // ones and keep their place in activeQuests.
        isPaused = pause;
        foreach (InspirationQuestInfo quest in activeQuests)
        {
            Safe.SetActive(quest.questObj, !isPaused);
        }
    }
}
