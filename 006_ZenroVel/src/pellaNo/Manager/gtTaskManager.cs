using System.Collections.Generic;
using System.IO;
using pellaNo.Objects;
using PlayerSave;

namespace pellaNo.Manager
{
    /// <summary>
    /// Keeps the tasks of the loaded scene and their saved progress. Progress is kept per active
    /// category (a quest category, or a project's), each holding one TaskSaveData per task id hash,
    /// and saved as "TMSD". Tasks register on Start and get back the callback they call when they
    /// complete; that callback marks the save and tells every listener added with
    /// AddTaskCompleteCallback.
    /// </summary>
    public class gtTaskManager : gtStaticComponent<gtTaskManager>
    {
        public delegate void TaskCompletedCallback(pellaNo.GameSystems.Task task);

        public TaskManagerSave saveData = new TaskManagerSave();

        private List<pellaNo.GameSystems.Task> registeredTasks = new List<pellaNo.GameSystems.Task>();
        private List<TaskCompletedCallback> taskCompleteCallbacks = new List<TaskCompletedCallback>();

        protected override void OnAwake()
        {
            base.OnAwake();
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
            registeredTasks.Clear();
        }

        /// <summary>
        /// Opens a category of tasks for a project (0 for none); a category already open for the
        /// same id and project is kept with its progress.
        /// </summary>
        public void StartCategory(TaskTypes type, int categoryId, int projectId, int maxActiveTasks)
        {
            ActiveCategory category = FindCategory(categoryId, projectId);
            if (category == null)
            {
                category = new ActiveCategory();
                category.activeCategoryId = categoryId;
                category.activeProjectId = projectId;
                saveData.saveData.activeCategories.Add(category);
            }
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
            if (!registeredTasks.Contains(task))
            {
                registeredTasks.Add(task);
            }
            ActiveCategory category = null;
            foreach (ActiveCategory activeCategory in saveData.saveData.activeCategories)
            {
                if (activeCategory.activeProjectId == projectId)
                {
                    category = activeCategory;
                    break;
                }
            }
            if (category != null)
            {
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
            return OnTaskCompleted;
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

        private void OnTaskCompleted(pellaNo.GameSystems.Task task)
        {
            saveData.markForSave = true;
            for (int x = 0; x < taskCompleteCallbacks.Count; ++x)
            {
                taskCompleteCallbacks[x](task);
            }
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
                saveData = (TaskManagerSaveData)StarProtoBufSerialization.PlayerSerializer.Deserialize(m, saveData, typeof(TaskManagerSaveData));
            }
        }
    }
}
