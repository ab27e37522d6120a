using UnityEngine;
using static GameScript.Internal;
using pellaNo.Manager;
using pellaNo;
using pellaNo.Objects;
using Zenmetor.Localization;

namespace ZenroVel.Scripting.Actions
{
    /// <summary>
    /// a script action which will wait for the number of milliseconds specified before continuing or sending the specified trigger
    /// </summary>
    [GameScript.Internal.ScriptCategoriesAttribute(GameScript.Categories.Utility)]
    [ScriptAction]
    public class Wait : GameScript.ScriptAction
    {
        /// <summary>
        /// Time to wait in Milliseconds
        /// </summary>
        public float TimeInMilliseconds = 0;
        /// <summary>
        /// Whether to trigger script actions after waiting
        /// </summary>
        public bool SendTrigger = false;
        /// <summary>
        /// Whether to wait for any currently executing actions to finish before continuing
        /// </summary>
        public bool BlockFollowingActions = true;
        /// <summary>
        /// Id for the trigger if <see cref="SendTrigger"/> is true
        /// </summary>
        public string TriggerId = string.Empty;
        /// <summary>
        /// returns <see cref="ScriptManager.ActionType.Wait"/>
        /// </summary>
        /// <returns><see cref="ScriptManager.ActionType.Wait"/></returns>
        public override ScriptManager.ActionType GetActionType() { return ScriptManager.ActionType.Wait; }
        /// <summary>
        /// Returns a string with the number of milliseonds that will be waiting
        /// </summary>
        /// <returns>a string with the number of milliseonds that will be waiting</returns>
        public override string GetSummary()
        {
            // The time shown is in milliseconds, not seconds.
            return string.Format("Time: {0}", TimeInMilliseconds);
        }
        /// <summary>
        /// Wait for the specified number of milliseconds and then either continue with the script or send the specified trigger.
        /// </summary>
        /// <param name="instance">script that triggered this action</param>
        /// <returns>true</returns>
        public override bool Execute(ScriptManager.ScriptInstance instance)
        {
            // A wait shorter than 1 ms is skipped with a warning, and the script continues at
            // once.
            if (TimeInMilliseconds < 1f)
            {
                ScriptManager.Instance.LogScriptWarning("Specified time is less than one millisecond, ignoring the wait", instance);
                return false;
            }

            // The position is advanced before suspending, so the requeued instance resumes at the
            // next action instead of rerunning this one.
            instance.pos++;

            if (SendTrigger)
            {
                if (BlockFollowingActions)
                {
                    // The delay is converted to seconds, so 1500 ms becomes 1.5 s. The instance is
                    // requeued before the trigger is queued.
                    ScriptManager.Instance.StartCoroutine(ScriptManager.WaitForTime(TimeInMilliseconds / 1000.0f,() =>
                    {
                        ScriptManager.Instance.QueueScriptInstance(instance);
                        ScriptManager.Instance.QueueScriptTrigger(ScriptManager.TriggerType.OnWaitTimer, TriggerId, string.Empty);
                    }));
                }
                else
                {
                    // The script goes on at once, so pos is stepped back for RunScript to advance.
                    // This callback only queues the trigger.
                    instance.pos--;
                    ScriptManager.Instance.StartCoroutine(ScriptManager.WaitForTime(TimeInMilliseconds / 1000.0f, () =>
                    {
                        ScriptManager.Instance.QueueScriptTrigger(ScriptManager.TriggerType.OnWaitTimer, TriggerId, string.Empty);
                    }));
                    return false;
                }
            }
            else
            {                
                // With no trigger, the callback just requeues the instance after the delay.
                ScriptManager.Instance.StartCoroutine(ScriptManager.WaitForTime(TimeInMilliseconds / 1000.0f, () =>
                {
                    ScriptManager.Instance.QueueScriptInstance(instance);
                }));
            }

            // Returning true suspends the instance here. The callback above is what queues it
            // again.
            return true;
        }
        /// <summary>
        /// Returns a string representing all parameters in this action
        /// </summary>
        /// <param name="UseMarkup">if true, add markup. Default value: false</param>
        /// <returns>a string representing all parameters in this action</returns>
        public override string ParametersAsVerboseString(bool UseMarkup = false)
        {
            string Summary = string.Empty;
            // The parameters are joined with no separator.
            Summary += FormatParameter("Time (Milliseconds)", TimeInMilliseconds, UseMarkup);
            Summary += FormatParameter("Send Trigger", SendTrigger, UseMarkup);
            Summary += FormatParameter("Block Following Actions", BlockFollowingActions, UseMarkup);
            Summary += FormatParameter("Trigger ID", TriggerId, UseMarkup);
            return Summary;
        }
    }
}
