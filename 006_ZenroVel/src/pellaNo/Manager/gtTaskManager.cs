/*
 * Binds the tasks of the loaded scene to saved progress and to definitions read from JSON task
 * files. Progress lives in the TaskManagerSave object, which is registered with the protobuf save
 * system on Awake. StartCategory adds categories to it, and RegisterTask hands each task the
 * TaskSaveData record found there. Definitions are matched to tasks by TaskDefinitionId, either
 * when a task registers or when a later task file loads, so the two calls may come in either
 * order. Completion flows from the task through the returned callback to every listener.
 */
using System.Collections.Generic;
using System.IO;
using LitJson;
using UnityEngine;
using pellaNo.GameSystems;
using pellaNo.Objects;
using PlayerSave;

namespace pellaNo.Manager
{
    /// <summary>
    /// Keeps the tasks of the loaded scene and their saved progress. Progress is kept per active
    /// category (a quest category, or a project's), each holding one TaskSaveData per task id hash,
    /// and saved as "TMSD". Tasks register on Start and get back the callback they call when they
    /// complete; that callback marks the save and tells every listener added with
    /// AddTaskCompleteCallback. Task definitions come from task files (LoadTaskFile).
    /// </summary>
    public class gtTaskManager : gtStaticComponent<gtTaskManager>
    {
        /// <summary>
        /// The returned completion callback and the listeners added with AddTaskCompleteCallback
        /// share this signature and receive the task that finished.
        /// </summary>
        public delegate void TaskCompletedCallback(pellaNo.GameSystems.Task task);

        /// <summary>
        /// Its saveData.activeCategories list is the only store of categories and per-task
        /// progress; StartCategory, RegisterTask and FindCategory all read it through this field.
        /// </summary>
        public TaskManagerSave saveData = new TaskManagerSave();

        /// <summary>
        /// Holds only the tasks of the current scene; LoadTaskFile walks it to attach definitions
        /// that arrive after a task registered.
        /// </summary>
        private List<pellaNo.GameSystems.Task> registeredTasks = new List<pellaNo.GameSystems.Task>();
        private List<TaskCompletedCallback> taskCompleteCallbacks = new List<TaskCompletedCallback>();
        /// <summary>
        /// Keyed by the TaskId string; a later definition with the same TaskId, even from another
        /// file, replaces the earlier one.
        /// </summary>
        private Dictionary<string, TaskDefinition> definitions = new Dictionary<string, TaskDefinition>();
        /// <summary>
        /// Keyed by file name alone, so the same name under another bundle is not read again.
        /// </summary>
        private List<string> loadedTaskFiles = new List<string>();

        protected override void OnAwake()
        {
            base.OnAwake();
            // Without the serialization singleton the save object is never registered, so nothing
            // is loaded into it here.
            if (StarProtoBufSerialization.Exists())
            {
                StarProtoBufSerialization.Instance.RegisterAndLoadSaveData("TMSD", "TASK_MANAGER_DATA", saveData);
            }
        }

        /// <summary>
        /// The tasks belong to the scene being left, so they are dropped.
        /// </summary>
        public override void OnPreSceneChange(string sceneName)
        {
            base.OnPreSceneChange(sceneName);
            // Only the task references are dropped; their progress stays in the categories of the
            // save data.
            registeredTasks.Clear();
        }

        /// <summary>
        /// Opens a category of tasks for a project (0 for none); a category already open for the
        /// same id and project is kept with its progress.
        /// </summary>
        public void StartCategory(TaskTypes type, int categoryId, int projectId, int maxActiveTasks)
        {
            // A category is identified by both ids, so categoryId 3 for project 0 and categoryId 3
            // for project 7 are two separate entries.
            ActiveCategory category = FindCategory(categoryId, projectId);
            if (category == null)
            {
                category = new ActiveCategory();
                category.activeCategoryId = categoryId;
                category.activeProjectId = projectId;
                saveData.saveData.activeCategories.Add(category);
            }
            // Type and limit are overwritten even for an existing category, so reopening one
            // updates them while its taskSaveData is kept.
            category.activeCategoryType = (int)type;
            category.maxActiveTasks = maxActiveTasks;
            saveData.markForSave = true;
        }

        /// <summary>
        /// Gives the task its saved progress from the first category open for the project (a new
        /// task starts active) and returns the callback it calls on completion.
        /// </summary>
        public TaskCompletedCallback RegisterTask(pellaNo.GameSystems.Task task, int projectId)
        {
            // A repeated registration is not added twice, but the lookup below still runs and the
            // callback is returned again.
            if (!registeredTasks.Contains(task))
            {
                registeredTasks.Add(task);
            }
            ActiveCategory category = null;
            // Only the project id is compared; when several categories share a project, the first
            // in list order is used whatever its category id or type.
            foreach (ActiveCategory activeCategory in saveData.saveData.activeCategories)
            {
                if (activeCategory.activeProjectId == projectId)
                {
                    category = activeCategory;
                    break;
                }
            }
            // With no category open for the project, the task's SaveData is left unchanged and no
            // record is created.
            if (category != null)
            {
                // Records are keyed by the hash of the definition id, so two tasks with the same
                // definition id in one category share a record.
                int taskId = gtHelpers.Hash(task.TaskDefinitionId);
                IntTaskSaveDataPair pair = category.taskSaveData.Find(p => p.key == taskId);
                if (pair == null)
                {
                    pair = new IntTaskSaveDataPair();
                    pair.key = taskId;
                    pair.value = new TaskSaveData();
                    pair.value.isActive = true;
                    category.taskSaveData.Add(pair);
                    saveData.markForSave = true;
                }
                task.SaveData = pair.value;
            }
            AssignDefinition(task);
            // Every task gets the same private handler, which marks the save and fans out to the
            // listeners.
            return OnTaskCompleted;
        }

        /// <summary>
        /// Reads a task file (a JSON array of task definitions, the TextAsset fileName from the
        /// bundle or Resources) once, and gives the registered tasks their definitions.
        /// </summary>
        public void LoadTaskFile(string bundleName, string fileName)
        {
            // The file is read at most once per name, but the loop below runs on every call, so
            // repeating the call attaches definitions to tasks registered since.
            if (!loadedTaskFiles.Contains(fileName))
            {
                loadedTaskFiles.Add(fileName);
                TextAsset file = StarResources.Load<TextAsset>(fileName, bundleName);
                // A missing asset still stays in loadedTaskFiles, so a later call with that name
                // does not try it again.
                if (file != null)
                {
                    JsonData tasks = JsonMapper.ToObject(file.text);
                    for (int x = 0; x < tasks.Count; ++x)
                    {
                        TaskDefinition definition = ReadDefinition(tasks[x]);
                        definitions[definition.TaskId] = definition;
                    }
                }
            }
            for (int x = 0; x < registeredTasks.Count; ++x)
            {
                AssignDefinition(registeredTasks[x]);
            }
        }

        public void UnRegisterTask(pellaNo.GameSystems.Task task)
        {
            registeredTasks.Remove(task);
        }

        public void AddTaskCompleteCallback(TaskCompletedCallback callback)
        {
            if (!taskCompleteCallbacks.Contains(callback))
            {
                taskCompleteCallbacks.Add(callback);
            }
        }

        /// <summary>
        /// Listeners run in the order they were added; AddTaskCompleteCallback skips duplicates, so
        /// each runs once per completion.
        /// </summary>
        private void OnTaskCompleted(pellaNo.GameSystems.Task task)
        {
            saveData.markForSave = true;
            for (int x = 0; x < taskCompleteCallbacks.Count; ++x)
            {
                taskCompleteCallbacks[x](task);
            }
        }

        private void AssignDefinition(pellaNo.GameSystems.Task task)
        {
            TaskDefinition definition;
            // Only fills a missing definition: a task that already has one keeps it, and an empty
            // or unknown id leaves it null until a later LoadTaskFile finds it.
            if (task.Definition == null && !string.IsNullOrEmpty(task.TaskDefinitionId) && definitions.TryGetValue(task.TaskDefinitionId, out definition))
            {
                task.Definition = definition;
            }
        }

        private static TaskDefinition ReadDefinition(JsonData data)
        {
            TaskDefinition definition = new TaskDefinition();
            definition.TaskId = ReadString(data, "TaskId");
            definition.TaskIdHash = gtHelpers.Hash(definition.TaskId);
            definition.CategoryId = ReadString(data, "CategoryId");
            definition.Text = ReadString(data, "Text");
            definition.PrevTaskId = ReadString(data, "PrevTaskId");
            definition.TotalClicks = ReadInt(data, "TotalClicks");
            definition.Cooldown = ReadInt(data, "Cooldown");
            ReadAmounts(data, "Rewards", definition.Rewards);
            ReadAmounts(data, "FirstTimeCosts", definition.FirstTimeCosts);
            ReadAmounts(data, "PerClickCosts", definition.PerClickCosts);
            foreach (JsonData entry in ReadList(data, "VarReqs"))
            {
                TaskVarReq req = new TaskVarReq();
                req.NameHash = gtHelpers.Hash(ReadString(entry, "Name"));
                // An absent bound becomes int.MinValue or int.MaxValue, so an entry with only
                // "Min": 5 accepts any value from 5 up.
                req.Min = entry.ContainsKey("Min") ? (int)entry["Min"] : int.MinValue;
                req.Max = entry.ContainsKey("Max") ? (int)entry["Max"] : int.MaxValue;
                definition.VarReqs.Add(req);
            }
            foreach (JsonData entry in ReadList(data, "VarChanges"))
            {
                TaskVarChange change = new TaskVarChange();
                change.NameHash = gtHelpers.Hash(ReadString(entry, "Name"));
                change.Type = ReadString(entry, "Type");
                change.Amount = ReadInt(entry, "Amount");
                definition.VarChanges.Add(change);
            }
            foreach (JsonData entry in ReadList(data, "Events"))
            {
                TaskEvent taskEvent = new TaskEvent();
                taskEvent.Name = ReadString(entry, "Name");
                foreach (JsonData param in ReadList(entry, "EventParams"))
                {
                    // JSON integers stay boxed ints and anything else becomes its text, so 3 stays
                    // the int 3 while "3" and 3.5 become strings.
                    taskEvent.EventParams.Add(param.IsInt ? (object)(int)param : param.ToString());
                }
                definition.Events.Add(taskEvent);
            }
            return definition;
        }

        private static void ReadAmounts(JsonData data, string key, List<TaskAmount> amounts)
        {
            foreach (JsonData entry in ReadList(data, key))
            {
                TaskAmount amount = new TaskAmount();
                amount.Name = ReadString(entry, "Name");
                amount.Amount = ReadInt(entry, "Amount");
                amounts.Add(amount);
            }
        }

        /// <summary>
        /// A missing key, a null value or a non-array value all yield an empty list, so every list
        /// section of a definition may be left out.
        /// </summary>
        private static List<JsonData> ReadList(JsonData data, string key)
        {
            List<JsonData> list = new List<JsonData>();
            if (data.ContainsKey(key) && data[key] != null && data[key].IsArray)
            {
                for (int x = 0; x < data[key].Count; ++x)
                {
                    list.Add(data[key][x]);
                }
            }
            return list;
        }

        /// <summary>
        /// A missing or null value reads as an empty string; a number reads as its text.
        /// </summary>
        private static string ReadString(JsonData data, string key)
        {
            return (data.ContainsKey(key) && data[key] != null) ? data[key].ToString() : string.Empty;
        }

        /// <summary>
        /// Only JSON integers count; 2.0 or "2" read as 0, as does a missing key.
        /// </summary>
        private static int ReadInt(JsonData data, string key)
        {
            return (data.ContainsKey(key) && data[key] != null && data[key].IsInt) ? (int)data[key] : 0;
        }

        private ActiveCategory FindCategory(int categoryId, int projectId)
        {
            foreach (ActiveCategory category in saveData.saveData.activeCategories)
            {
                if (category.activeCategoryId == categoryId && category.activeProjectId == projectId)
                {
                    return category;
                }
            }
            return null;
        }

        /// <summary>
        /// The save wrapper registered under "TMSD"; its inner TaskManagerSaveData is what is
        /// written and read.
        /// </summary>
        public class TaskManagerSave : StarSaveManager.ProtoSave
        {
            public TaskManagerSaveData saveData = new TaskManagerSaveData();

            public override void Save(ref MemoryStream m)
            {
                StarProtoBufSerialization.PlayerSerializer.Serialize(m, saveData);
                base.Save(ref m);
            }

            public override void Load(MemoryStream m)
            {
                // The existing object is passed to Deserialize and the result replaces the field;
                // the manager reaches categories through saveData.saveData on every call, so it
                // sees the loaded data.
                saveData = (TaskManagerSaveData)StarProtoBufSerialization.PlayerSerializer.Deserialize(m, saveData, typeof(TaskManagerSaveData));
            }
        }
    }
}
