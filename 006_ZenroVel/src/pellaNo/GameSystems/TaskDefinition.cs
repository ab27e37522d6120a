using System.Collections.Generic;

namespace pellaNo.GameSystems
{
    /// <summary>
    /// The design of one task, as loaded by gtTaskManager.LoadTaskFile: how many taps finish it,
    /// what it costs the first time and on each tap, what it pays, which variables it needs and
    /// changes, the game events it raises and its cooldown in seconds.
    /// </summary>
    public class TaskDefinition
    {
        public string TaskId;
        public int TaskIdHash;
        public string CategoryId;
        public string Text;
        public string PrevTaskId;
        public int TotalClicks;
        public int Cooldown;
        public List<TaskAmount> Rewards = new List<TaskAmount>();
        public List<TaskAmount> FirstTimeCosts = new List<TaskAmount>();
        public List<TaskAmount> PerClickCosts = new List<TaskAmount>();
        public List<TaskVarReq> VarReqs = new List<TaskVarReq>();
        public List<TaskVarChange> VarChanges = new List<TaskVarChange>();
        public List<TaskEvent> Events = new List<TaskEvent>();
    }

    /// A currency (or reward type) and an amount of it.
    public class TaskAmount
    {
        public string Name;
        public int Amount;
    }

    /// The task is available while the variable is within Min..Max.
    public class TaskVarReq
    {
        public int NameHash;
        public int Min;
        public int Max;
    }

    /// On completion the variable is set to Amount ("set") or moved by it ("change").
    public class TaskVarChange
    {
        public int NameHash;
        public string Type;
        public int Amount;
    }

    /// A game event raised on completion (gtGameManager.HandledGameEvent).
    public class TaskEvent
    {
        public string Name;
        public List<object> EventParams = new List<object>();
    }
}
