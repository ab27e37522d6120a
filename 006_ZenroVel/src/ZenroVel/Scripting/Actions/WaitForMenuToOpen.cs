using UnityEngine;
using System;
using static GameScript.Internal;
using pellaNo.Manager;
using pellaNo;
using pellaNo.Objects;
using Zenmetor.Localization;

namespace ZenroVel.Scripting.Actions
{
    /// <summary>
    /// A script action that will wait for the specified menu to be open and then either continue with the script or send the specified trigger.
    /// </summary>
    [GameScript.Internal.ScriptCategoriesAttribute(GameScript.Categories.Utility)]
    [ScriptAction]
    public class WaitForMenuToOpen : GameScript.ScriptAction
    {
        /// <summary>
        /// Whether to send the trigger
        /// </summary>
        public bool SendTrigger = false;

        /// <summary>
        /// Id of the Menu this action will wait to open
        /// </summary>
        public string MenuId = string.Empty;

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
        /// Returns a string representing the action summary
        /// </summary>
        /// <returns>a string representing the action summary</returns>
        public override string GetSummary()
        {
            // Shows the menu id that is being waited on.
            return string.Format("WaitForMenuToOpen: {0}", MenuId);
        }

        /// <summary>
        /// Wait for the specified menu to be openand then either continue with the script or send the specified trigger.
        /// </summary>
        /// <param name="instance">script that triggered this action</param>
        /// <returns>true</returns>
        public override bool Execute(ScriptManager.ScriptInstance instance)
        {
            // Without a menu id there is nothing to wait for, so the action warns and continues.
            if (string.IsNullOrEmpty(MenuId))
            {
                ScriptManager.Instance.LogScriptWarning("No Menu Id specified", instance);
                return false;
            }

            // The position is advanced before suspending, so the resumed instance starts after
            // this action.
            instance.pos++;

            if (SendTrigger)
            {
                // When the menu opens, the instance is requeued first and then the trigger is
                // queued.
                ScriptManager.Instance.StartCoroutine(ScriptManager.WaitForMenuToOpen(MenuId, () =>
                {
                    ScriptManager.Instance.QueueScriptInstance(instance);
                    ScriptManager.Instance.QueueScriptTrigger(ScriptManager.TriggerType.OnWaitTimer, TriggerId, string.Empty);
                }));
            }
            else
            {
                // When the menu opens, the callback only resumes the script.
                ScriptManager.Instance.StartCoroutine(ScriptManager.WaitForMenuToOpen(MenuId, () =>
                {
                    ScriptManager.Instance.QueueScriptInstance(instance);
                }));
            }

            // Returning true suspends the instance until the menu-open callback requeues it.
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
            Summary += FormatParameter("MenuId", MenuId, UseMarkup);
            Summary += FormatParameter("Send Trigger", SendTrigger, UseMarkup);
            Summary += FormatParameter("Trigger ID", TriggerId, UseMarkup);
            return Summary;
        }

        /// <summary>
        /// Returns a boolean indicating whether the specified menu is open or not
        /// </summary>
        /// <returns>true if the specified menu is open</returns>
        public static bool IsMenuOpen(string menuId)
        {   
            // The comparison is case-insensitive. "beatbook" is the only id recognised; any other
            // id is reported as closed.
            if(menuId.ToLowerInvariant() == "beatbook")
                return BeatBookManager.IsOpen;         

            return false;
        }
    }
}
