/*
 * A clickable task that builds its own HUD canvas and UI object when it starts, registers with
 * gtTaskManager and keeps the completion callback returned. Each Progress call checks and spends
 * the task's costs and counts one click. Progressed then checks the click total, and once it
 * reaches the definition's target, CompleteTask grants rewards, applies variable changes, raises
 * game events, starts a cooldown, resets the clicks and invokes the callback. Definition and
 * SaveData are the shared state every method reads, and they must be assigned for the UI to be
 * linked to the task.
 */
using UnityEngine;
using System.Linq;

using pellaNo.Objects;
using pellaNo.Manager;
using pellaNo.UI;
using TaskSaveData = PlayerSave.TaskSaveData;


namespace pellaNo.GameSystems
{
    public class Task : MonoBehaviour
    {
        private const string taskTableTypeId = "TKSD";
        private const string taskTableNamePrefix = "task_data";
        private const int variableTableVersion = 1;
        private TaskDefinition taskDefinition = null;
        private TaskSaveData saveData = null;
        /// <summary>
        /// Assigned only in Start, and only when a gtTaskManager exists. CompleteTask invokes it
        /// without a null check.
        /// </summary>
        private gtTaskManager.TaskCompletedCallback taskCompleteCallback = null;

        public TaskUIObject taskUIObject = null;
        public string TaskDefinitionId;
        public TaskDefinition Definition { get { return taskDefinition; } set { taskDefinition = value; } }
        public TaskSaveData SaveData { get { return saveData; } set { saveData = value; } }
        /// <summary>
        /// Template passed to TaskUIObject.CreateObject. taskUIObject holds the instance created
        /// from it.
        /// </summary>
        public TaskUIObject UIObject = null;
        public gtCanvas taskCanvas = null;
		
        // Initialise Task and add to gtTaskManager
        public virtual void Start()
        {
            // Without a template, Start does nothing: no canvas, no registration, and taskUIObject
            // stays null, while SetActive dereferences it.
            if (UIObject == null)
                return;

            taskCanvas = gtCanvas.CreateUICanvas();
            taskCanvas.transform.SetParent(this.transform);
            taskCanvas.transform.localScale = Vector3.one;
            taskCanvas.transform.localPosition = Vector3.zero;
            // overrideSorting lets this nested canvas use the "Hud" sorting layer instead of
            // inheriting its parent canvas's ordering.
            taskCanvas.canvas.overrideSorting = true;
            taskCanvas.canvas.sortingLayerName = "Hud";
            
            taskUIObject = TaskUIObject.CreateObject<TaskUIObject>(UIObject, "task_object");
            taskUIObject.transform.SetParent(taskCanvas.transform);
            taskUIObject.transform.localScale = Vector3.one;
            taskUIObject.transform.localPosition = Vector3.zero;
            taskUIObject.Start();
			
            if (gtStaticComponent<gtTaskManager>.Exists())
            {
                if (gtStaticComponent<ProjectManager>.Instance.CurrActiveProject != null)
                {
                    // Registration is keyed by the active project's name hash, or by 0 when no
                    // project is active.
                    taskCompleteCallback = gtStaticComponent<gtTaskManager>.Instance.RegisterTask(this, gtStaticComponent<ProjectManager>.Instance.CurrActiveProject.projectDef.nameHash);
                }
                else
                {
                    taskCompleteCallback = gtStaticComponent<gtTaskManager>.Instance.RegisterTask(this, 0);
                }

                gtStaticComponent<gtTaskManager>.Instance.LoadTaskFile("shared_tasks", "shared_tasks");
            }

            // When either value is still unset at this point, the UI object is hidden and never
            // linked to this task.
            if (taskDefinition == null || saveData == null)
            {
                taskUIObject.gameObject.SetActive(false);
                return;
            }

            taskUIObject.SetTaskReference(this);
            // Hiding goes through SetActive, which also writes isActive back into the save data.
            if (!saveData.isActive)
            {
                SetActive(false);
            }

        }
		
        public void OnDestroy()
        {
            if (gtStaticComponent<gtTaskManager>.Exists())
            {
                gtStaticComponent<gtTaskManager>.Instance.UnRegisterTask(this);
            }
        }

        public virtual bool Progress()
        {
            // The save is marked dirty even when the click is rejected.
            gtStaticComponent<gtTaskManager>.Instance.saveData.markForSave = true;
            var progressed = !IsTaskCompleted();
            // The click counts only if the task is not yet complete and every cost can be paid.
            // Costs are spent before totalClicks is incremented, so the totalClicks == 0 test in
            // the cost methods sees the first click. For example, with TotalClicks 3, the first
            // call pays first-time and per-click costs and clicks become 1. Later calls pay only
            // per-click costs. At 3 clicks, Progress returns false until CompleteTask resets the
            // count.
            if (progressed && CheckAndSpendCosts())
            {
                saveData.totalClicks++;
                return true;
            }
            return false;
        }
		
        /// <summary>
        /// Completion runs from here, after Progress, once clicks reach the target.
        /// </summary>
        public virtual bool Progressed()
        {
            if (IsTaskCompleted())
            {
                CompleteTask();
                return true;
            }
            return false;
        }

        public virtual void SetActive(bool isActive)
        {
            saveData.isActive = isActive;
            if (isActive)
            {
                taskUIObject.ShowTask();
                return;
            }
            taskUIObject.HideTask();
        }
		
        public virtual bool IsAvailable()
        {
            // cooldownLeft holds an absolute time in seconds, not a remaining duration, so
            // availability resumes once the clock passes it.
            return CheckVarReqs() && saveData.cooldownLeft <= gtHelpers.GetCurrentTimeSeconds();
        }
		
        public virtual bool IsActive()
        {
            return saveData.isActive;
        }
		
        public virtual bool IsDisabled()
        {
            // A task with a predecessor, meaning PrevTaskId is non-empty, counts as disabled for
            // as long as it is inactive.
            return saveData.isDisabled || 
                (!string.IsNullOrEmpty(Definition.PrevTaskId) && !IsActive());
        }
		
        public virtual void SetDisabled(bool disabled)
        {
            saveData.isDisabled = disabled;
        }
		
        public virtual bool IsTaskCompleted()
        {
            // Because the test is >=, a TotalClicks of 0 makes the task complete immediately.
            return saveData.totalClicks >= Definition.TotalClicks;
        }
		
        protected virtual void CompleteTask()
        {
            StarGameManager.Instance.DemandSave(false);

            for (int i = 0; i < Definition.Rewards.Count; ++i)
            {
                gtStaticComponent<gtRewardManager>.Instance.GenerateReward(gameObject.transform.position, Definition.Rewards[i].Name, Definition.Rewards[i].Amount, -1);

                if (StarAnalytics.exists())
                {
                    StarAnalyticsEvents.SourceEvent(Definition.Rewards[i].Name, "Task", Definition.TaskId, Definition.Rewards[i].Amount);
                }
            }

            // Each completion has a 5% chance of one extra "energy" reward.
            if (Random.Range(0f, 1f) < 0.05f)
            {
                gtStaticComponent<gtRewardManager>.Instance.GenerateReward(gameObject.transform.position, "energy", 1, -1);
            }

            for (int i = 0; i < Definition.VarChanges.Count; ++i)
            {
                TaskVarChange varChange = Definition.VarChanges[i];
                int varAmount = gtVariableTable.GetValue(varChange.NameHash);
                // Any type other than "set" or "change" leaves the value as read, and it is still
                // written back.
                switch (varChange.Type)
                {
                    case "set":
                        varAmount = varChange.Amount;
                        break;
                    case "change":
                        varAmount += varChange.Amount;
                        break;
                }
                gtVariableTable.SetValue(varChange.NameHash, varAmount);
                gtSingleton<StarChatUIManager>.Instance.RefreshChatWindows();
            }
			
            for (int i = 0; i < Definition.Events.Count; ++i)
            {
                gtGameManager.instance.HandledGameEvent(Definition.Events[i].Name, Definition.Events[i].EventParams);
            }
			
            // For example, with the time at 1000 and a Cooldown of 60, cooldownLeft becomes 1060,
            // and IsAvailable is false until the clock reaches 1060.
            saveData.cooldownLeft = gtHelpers.GetCurrentTimeSeconds() + (uint)Definition.Cooldown;
            // Resetting the clicks lets the task repeat. It also means first-time costs are
            // charged again on the first click of every cycle.
            saveData.totalClicks = 0;

            if (gtSingleton<QuestDataManager>.Exists())
            {
                // Do the Quest Hack
                gtSingleton<QuestDataManager>.Instance.GoalProgressCheck(gtHelpers.Hash("task"), Definition.TaskIdHash);
            }
		
            taskCompleteCallback(this);
        }

        private bool CheckVarReqs()
        {
            for (int i = 0; i < Definition.VarReqs.Count; ++i)
            {
                int varAmount = gtVariableTable.GetValue(Definition.VarReqs[i].NameHash);
                if (varAmount < Definition.VarReqs[i].Min ||
                    varAmount > Definition.VarReqs[i].Max)
                {
                    return false;
                }
            }
            return true;
        }
		
        private bool CheckAndSpendCosts()
        {
            var canSpend = true;
            if (saveData.totalClicks == 0)
            {
                for (int i = 0; i < Definition.FirstTimeCosts.Count; ++i)
                {
                    // The && short-circuits, so once one check fails, later CheckCost calls are
                    // skipped.
                    canSpend = canSpend && gtGameManager.instance.CheckCost(gtHelpers.Hash(Definition.FirstTimeCosts[i].Name), Definition.FirstTimeCosts[i].Amount, true);
                }
            }
            for (int i = 0; i < Definition.PerClickCosts.Count; ++i)
            {
                canSpend = canSpend && gtGameManager.instance.CheckCost(gtHelpers.Hash(Definition.PerClickCosts[i].Name), Definition.PerClickCosts[i].Amount, true);
            }
            // Nothing is spent unless every cost check passed, so this method never charges only
            // part of the costs.
            if (canSpend)
            {
                SpendCosts();
            }
            return canSpend;
        }
		
        private void SpendCosts()
        {

            // SpendCosts runs before totalClicks is incremented, so this test matches the one in
            // CheckAndSpendCosts.
            if (saveData.totalClicks == 0)
            {
                for (int i = 0; i < Definition.FirstTimeCosts.Count; ++i)
                {
                    gtGameManager.instance.SpendCost(gtHelpers.Hash(Definition.FirstTimeCosts[i].Name), Definition.FirstTimeCosts[i].Amount);

                    // Only first-time costs are reported to analytics. Per-click costs are spent
                    // silently.
                    if (StarAnalytics.exists())
                    {
                        StarAnalyticsEvents.SinkEvent(Definition.FirstTimeCosts[i].Name, "task", Definition.TaskId, "task", Definition.FirstTimeCosts[i].Amount, "self");
                    }
                }
            }
            for (int i = 0; i < Definition.PerClickCosts.Count; ++i)
            {
                gtGameManager.instance.SpendCost(gtHelpers.Hash(Definition.PerClickCosts[i].Name), Definition.PerClickCosts[i].Amount);
            }
        }
    }
	
}
