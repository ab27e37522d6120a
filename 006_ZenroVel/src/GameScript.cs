using UnityEngine;
using System.Collections.Generic;
using System;


/// <summary>
/// The 'main' class for scripts. Holds one to many triggers which hold one to many actions.
/// </summary>
public class GameScript : ScriptableObject
{
    #region ENUMS

    public enum Categories
    {
        Other = 0,
        Quest,
        Project,
        Dialogue,
        Camera,
        Characters,
        Utility,
        Sound,
        Furniture,
        Clothing,
        PlayerStats,
        Tutorial,
        SceneTransitions,
		Analytics,
    }

    public enum LocationType
    {
        /// <summary>
        /// this script should be executed while a player is not in the crib, household, or other arbitrary scene load
		/// </summary>
		/// 
		Player,
        Scene,

        /// <summary>
        /// this script as a result of the player interacting with something in the crib or being loaded into the crib from some save state
		/// </summary>
		Crib,

        /// <summary>
        /// or player entering a home, this script will be triggered - typically preceded by a SCREEN_TRANSITION script
		/// </summary>
		Interior,

        /// <summary>
        /// or player not in a home, this script will be triggered - typically preceded by a SCREEN_TRANSITION script
        /// 
        ///  the above two scenarios need to be separated by a script or something because they both lead to mostly 
        /// the same scene and only differ in if the player opens the overworld map, but the exterior script would 
        /// then trigger after the overworld opens.
        /// </summary>
        Exterior
    }

    #endregion

    #region SERIALIZED

    public List<QuestPackage> questPackages;

    public LocationType LocalType;

    public int Priority;
    public bool IgnorePriority;

    public List<ScriptVariableCondition> Conditions;

    public List<ScriptTrigger> Triggers;
	
	public bool runDuringChat;
    #endregion

    #region UNSERIALIZED

    public int TruePriority
    {
        get
        {
            // Returns -1 whenever IgnorePriority is set, whatever the packages or Priority hold.
            // Otherwise the first package's priority is added to Priority, or zero when there are
            // no packages. For example, package priority 10 with Priority 3 gives 13.
            return IgnorePriority ? -1 : (questPackages.Count > 0 ? questPackages[0].priority : 0) + Priority;
        }
    }

    public bool IsForProcedural
    {
        get
        {
            // Only a script with exactly one quest package can count as procedural. With zero or
            // several packages this is false, whatever flag the packages carry.
            return questPackages.Count != 1 ? false : questPackages[0].isForProcedural;
        }
    }

    #endregion

    #region HIDDEN SERIALIZED
    public string Scene = string.Empty;
    public int EntryQuestId = -1;
    public ScriptVariableCondition.ConditionalTypes ConditionType;
    public ScriptVariable[] LocalVariables;

    #endregion
    public int RefCount { get; set; }

    public int AdjustedEntryQuestID
    {
        get
        {
            // IsForProcedural has already guaranteed exactly one package here, so indexing element
            // 0 is in range. A non-procedural script returns EntryQuestId unchanged, which can be
            // -1.
            return IsForProcedural ? ProceduralsManager.GetQuestID(questPackages[0].name, EntryQuestId) : EntryQuestId;
        }
    }

    public void Initialize()
    {
        questPackages = new List<QuestPackage>();
        Conditions = new List<ScriptVariableCondition>();
        Triggers = new List<ScriptTrigger>();
    }

    /// <summary>
    /// An empty condition list always passes. Any ConditionType outside AND, OR and XOR fails. AND
    /// and OR stop at the first condition that decides the result.
    /// </summary>
    public bool AreConditionsTrue()
    {
        if (Conditions.Count == 0)
            return true;

        if (ConditionType == ScriptVariableCondition.ConditionalTypes.AND)
        {
            for (int i = 0; i < Conditions.Count; i++)
            {
                if (!Conditions[i].IsTrue(this))
                    return false;
            }
            return true;
        }
        else if (ConditionType == ScriptVariableCondition.ConditionalTypes.OR)
        {
            for (int i = 0; i < Conditions.Count; i++)
            {
                if (Conditions[i].IsTrue(this))
                    return true;
            }
            return false;
        }
        else if (ConditionType == ScriptVariableCondition.ConditionalTypes.XOR)
        {
            // XOR here means exactly one condition is true, not odd parity. Three true conditions
            // give false, because the loop returns as soon as a second match is found.
            bool result = false;

            for (int i = 0; i < Conditions.Count; i++)
            {
                if (Conditions[i].IsTrue(this))
                {
                    if (result)
                        return false;
                    else
                        result = true;
                }
            }

            return result;
        }

        return false;
    }

    /// <summary>
    /// The checkpoint is read from the package-scoped variable "PACKAGE_&lt;name&gt;_checkpoint".
    /// The read happens only when there is exactly one package. Otherwise -1 is returned.
    /// </summary>
    public int GetCurrentCheckpoint()
    {
        if (questPackages.Count == 1)
            return pellaNo.gtVariableTable.GetValue("PACKAGE_" + questPackages[0].name + "_checkpoint");

        return -1;
    }

    /// <summary>
    /// Unity does not serialize the auto-property back-reference on a trigger, so it is rebuilt
    /// each time the asset loads. Null entries in Triggers are skipped.
    /// </summary>
    void OnEnable()
    {
        // Triggers must be non-null when OnEnable runs, or this loop throws. A freshly created
        // instance gets its lists only from Initialize.
        for (int i = 0; i < Triggers.Count; i++)
        {
            if (Triggers[i] != null)
                Triggers[i].script = this;
        }
    }


    #region CLASSES

    /// <summary>
    /// Defines a Trigger
    /// </summary>
    [Serializable]
    public abstract class ScriptTrigger : ScriptableObject, IListViewItem
    {
        #region HIDDEN
        [SerializeField][HideInInspector] private bool disableTrigger;
        [SerializeField][HideInInspector] private string scriptTag;
        [SerializeField][HideInInspector] private string scriptComment;
        /// <summary>
        /// A new trigger starts on CheckpointAny, so it is valid at every checkpoint until one is
        /// set.
        /// </summary>
        [HideInInspector][SerializeField] int checkpoint = QuestPackage.CheckpointAny;
        #endregion

        #region VISIBLE
        public List<ScriptAction> Actions;
        #endregion

        #region UNSERIALIZED
        [HideInInspector]
        public GameScript script { get; set; }

        /// <summary>
        /// true if the trigger is not to be executed
        /// </summary>
        public bool Disabled { get { return disableTrigger; } set { disableTrigger = value; } }

        /// <summary>
        /// true to execute the trigger each time it's checked
        /// </summary>
        public bool Enabled { get { return !disableTrigger; } set { disableTrigger = !value; } }

        /// <summary>
        /// tag for organization and queries
        /// </summary>
        public string Tag { get { return scriptTag; } set { scriptTag = value; } }

        /// <summary>
        /// For notes, really an unneeded property
        /// </summary>
        public string Comment { get { return scriptComment; } set { scriptComment = value; } }

        public int Checkpoint { get { return checkpoint; } set { checkpoint = value; } }
        #endregion

        #region SERIALIZED
        [HideInInspector]
        public List<ScriptVariableCondition> Variables;
        [HideInInspector]
        public ScriptVariableCondition.ConditionalTypes ConditionType;
        #endregion

        #region ABSTRACT METHODS
        public abstract ScriptManager.TriggerType GetTriggerType();
        public abstract string GetSummary();

        #endregion


        public virtual bool CheckParameters(string param) { return true; }

        public void Initialize()
        {
            Actions = new List<ScriptAction>();
            Variables = new List<ScriptVariableCondition>();
        }

        /// <summary>
        /// The rules match GameScript.AreConditionsTrue. An empty list passes, and XOR requires
        /// exactly one true entry. The conditions are evaluated against the owning script passed
        /// in, not the script property.
        /// </summary>
        public bool AreConditionsTrue(GameScript scr)
        {
            if (Variables.Count == 0)
                return true;

            if (ConditionType == ScriptVariableCondition.ConditionalTypes.AND)
            {
                for (int i = 0; i < Variables.Count; i++)
                {
                    if (!Variables[i].IsTrue(scr))
                        return false;
                }
                return true;
            }
            else if (ConditionType == ScriptVariableCondition.ConditionalTypes.OR)
            {
                for (int i = 0; i < Variables.Count; i++)
                {
                    if (Variables[i].IsTrue(scr))
                        return true;
                }
                return false;
            }
            else if (ConditionType == ScriptVariableCondition.ConditionalTypes.XOR)
            {
                bool result = false;

                for (int i = 0; i < Variables.Count; i++)
                {
                    if (Variables[i].IsTrue(scr))
                    {
                        if (result)
                            return false;
                        else
                            result = true;
                    }
                }

                return result;
            }

            return false;
        }

        public bool IsCheckpointValid(int currentCheckpointGuid)
        {
            // CheckpointAny acts as a wildcard on either side. A trigger set to Any matches every
            // checkpoint, and a current value of Any matches every trigger.
            return currentCheckpointGuid == checkpoint || checkpoint == QuestPackage.CheckpointAny || currentCheckpointGuid == QuestPackage.CheckpointAny;
        }

        /// <summary>
        /// verbose refers to not omitting things like booleans that have a default value, this way the title is as verbose as possible to identify the object easier
        /// or recreate its initial state visually without having to dig into Unity's class.
        /// </summary>
        /// <returns></returns>
        public string AsVerboseString(bool UseMarkup = false)
        {
            string title = string.Empty;

            // With markup on, an orange colour tag is opened here and closed only at the very end.
            // This way the condition text after WHEN inherits the orange. The inner tags must stay
            // balanced inside it.
            title += UseMarkup ? "<color=orange>" : string.Empty;
            title += UseMarkup ? "<color=lime>" : string.Empty;
            title += GetTriggerType().ToString() + (UseMarkup ? "</color><b>" : string.Empty);
            title += "(";
            title += (UseMarkup ? "</b><color=cyan>" : string.Empty) + GetSummary() + (UseMarkup ? "</color><b>" : string.Empty);
            title += ")";
            title += UseMarkup ? "</b>" : string.Empty;

            // The first condition is written without a joiner. Each later one is prefixed by the
            // ConditionType name, for example "a Equals 1  AND  b LessThan 3".
            if (Variables.Count > 0)
            {
                title += (UseMarkup ? "<b>" : string.Empty) + "  WHEN  " + (UseMarkup ? "</b>" : string.Empty);
                title += Variables[0].AsVerboseString(UseMarkup);

                for (int i = 1; i < Variables.Count; i++)
                {
                    title += "  " + (UseMarkup ? "<b>" : string.Empty) + ConditionType.ToString() + (UseMarkup ? "</b>" : string.Empty) + "  ";
                    title += Variables[i].AsVerboseString(UseMarkup);
                }
            }

            title += UseMarkup ? "</color>" : string.Empty;

            return title;
        }
    }

    /// <summary>
    /// Defines an Action
    /// </summary>
    [Serializable]
    public abstract class ScriptAction : ScriptableObject, IListViewItem
    {
        #region HIDDEN
        [SerializeField][HideInInspector] private bool disableAction;
        [SerializeField][HideInInspector] private string scriptTag;
        [SerializeField][HideInInspector] private string scriptComment;
        #endregion

        /// <summary>
        /// true if the action is not to be executed
        /// </summary>
        public bool Disabled { get { return disableAction; } set { disableAction = value; } }

        /// <summary>
        /// true to execute the action
        /// </summary>
        public bool Enabled { get { return !disableAction; } set { disableAction = !value; } }

        /// <summary>
        /// For usage in Query loops
        /// </summary>
        public string Tag { get { return scriptTag; } set { scriptTag = value; } }
        /// <summary>
        /// For notes, really a useless property, might be removed
        /// </summary>
        public string Comment { get { return scriptComment; } set { scriptComment = value; } }


        #region ABSTRACT METHODS
        public abstract string GetSummary();
        public abstract ScriptManager.ActionType GetActionType();
        #endregion

        /// <summary>
        /// The base action does nothing and reports false. Subclasses override this to do their
        /// work.
        /// </summary>
        public virtual bool Execute(ScriptManager.ScriptInstance instance) { return false; }

        public virtual string AsString()
        {
            return GetActionType().ToString() + " " + GetSummary();
        }

        public string AsVerboseString(bool UseMarkup = false)
        {
            string title = string.Empty;

            title += UseMarkup ? "\t<color=orange><b>" : string.Empty;
            title += "{";
            title += (UseMarkup ? "</b><color=lime>" : string.Empty) + GetActionType().ToString() + (UseMarkup ? "</color><b>" : string.Empty);
            title += "}   ";
            title += ParametersAsVerboseString(UseMarkup);
            title += UseMarkup ? "</b></color>" : string.Empty;

            return title;
        }

        public virtual string ParametersAsVerboseString(bool UseMarkup = false)
        {
            return GetSummary();
        }

        protected static string FormatParameter(string name, object data, bool UseMarkup = false)
        {
            // When data is null, data.ToString() throws. Callers must pass a non-null value.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(32);

            if (UseMarkup)
            {
                // This starts by closing a <b> and ends by reopening one. It assumes it is placed
                // inside the bold span that AsVerboseString opens around the parameters.
                builder.Append("{</b><color=lime>");
                builder.Append(name);
                builder.Append("</color><b>=</b><color=cyan>");
                builder.Append(data.ToString());
                builder.Append("</color><b>}");
            }
            else
            {
                builder.Append("{");
                builder.Append(name);
                builder.Append("=");
                builder.Append(data.ToString());
                builder.Append("}");
            }

            return builder.ToString();
        }
    }

    #endregion

    [Serializable]
    public class ScriptVariableCondition
    {
        #region ENUMS

        public enum VariableOperatorType
        {
            Equals = 0,
            NotEquals,
            GreaterThan,
            LessThan,
            GreaterThanOrEqual,
            LessThanOrEqual
        }

        public enum ScopeType
        {
            Global = 0,
            ScriptPackage,
            Override,
        }

        public enum ConditionalTypes
        {
            AND = 0,        // executed if all Variables return true. 
            OR,             // executed if any Variable returns true
            XOR,            // exedcuted only if one Variable returns true
        }

        #endregion

        public bool IsLocal;
        public ScopeType Scope;
        public string VariableName;
        public VariableOperatorType Operator;
        public string Value;
        public bool InvertConditional;

        #region UNNEEDED

        /// <summary>
        /// Only the ScriptPackage scope with exactly one package is rewritten to
        /// "PACKAGE_&lt;package&gt;_&lt;VariableName&gt;". Global, Override and every other package
        /// count use the bare name.
        /// </summary>
        public string GetTrueName(GameScript scr)
        {
            switch (Scope)
            {
                case ScopeType.ScriptPackage:
                    {
                        if (scr.questPackages.Count == 1)
                            return "PACKAGE_" + scr.questPackages[0].name + "_" + VariableName;

                        break;
                    }
            }

            return VariableName;
        }

        public bool IsTrue(GameScript scr)
        {
            ScriptManager mgr = ScriptManager.Instance;
            // When there is no ScriptManager instance, the condition is false. The result is not
            // inverted, so InvertConditional cannot turn it true.
            if (mgr == null) return false;

            int toCompare = 0;

            // A missing name or a Value that is not an integer fails outright, again without the
            // inversion. Every comparison is done as an int, so "5.0" or "abc" never matches.
            if (string.IsNullOrEmpty(VariableName) || !Int32.TryParse(Value, out toCompare)) return false;

            bool value = false;

            switch (Operator)
            {
                case VariableOperatorType.Equals:
                    value = pellaNo.gtVariableTable.GetValue(GetTrueName(scr)) == toCompare; break;
                case VariableOperatorType.NotEquals:
                    value = pellaNo.gtVariableTable.GetValue(GetTrueName(scr)) != toCompare; break;
                case VariableOperatorType.GreaterThan:
                    value = pellaNo.gtVariableTable.GetValue(GetTrueName(scr)) > toCompare; break;
                case VariableOperatorType.LessThan:
                    value = pellaNo.gtVariableTable.GetValue(GetTrueName(scr)) < toCompare; break;
                case VariableOperatorType.GreaterThanOrEqual:
                    value = pellaNo.gtVariableTable.GetValue(GetTrueName(scr)) >= toCompare; break;
                case VariableOperatorType.LessThanOrEqual:
                    value = pellaNo.gtVariableTable.GetValue(GetTrueName(scr)) <= toCompare; break;
            }

            // The inversion applies only after a successful comparison. An unknown operator leaves
            // value false, so inverting it gives true.
            return InvertConditional ? !value : value;
        }

        public string AsVerboseString(bool UseMarkup = false)
        {
            string title = string.Empty;

            title += (UseMarkup ? "<color=lime>" : "") + VariableName + (UseMarkup ? "</color> " : " ");
            title += Operator.ToString();
            // Value must be non-null here, because calling ToString on a null string throws.
            title += (UseMarkup ? " <color=cyan>" : " ") + Value.ToString() + (UseMarkup ? "</color>" : "");

            return title;
        }

        #endregion
    }

    /// <summary>
    /// Some actions name the script attributes as GameScript.Internal.*; these are the same
    /// attributes under that name.
    /// </summary>
    public static class Internal
    {
        public class ScriptCategoriesAttribute : global::ScriptCategoriesAttribute
        {
            public ScriptCategoriesAttribute(Categories category) : base(category) { }
        }

        public class ScriptActionAttribute : global::ScriptActionAttribute { }
    }

}

#region ATTRIBUTES
/// <summary>
/// attribute for auto generating Triggers for viewing and editing in-editor
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public class ScriptTriggerAttribute : System.Attribute { }

/// <summary>
/// attribute for auto generating Actions for viewing and editing in-editor
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public class ScriptActionAttribute : System.Attribute { }

/// <summary>
/// attribute for organizing Triggers and Actions into sub-menus, 
/// </summary>
public class ScriptCategoriesAttribute : System.Attribute
{
    public readonly GameScript.Categories Category;
    public ScriptCategoriesAttribute(GameScript.Categories category) { Category = category; }
}

#endregion
