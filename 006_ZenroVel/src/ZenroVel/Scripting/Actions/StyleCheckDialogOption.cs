using UnityEngine;
using System;
using static GameScript.Internal;
using pellaNo.Manager;
using Zenmetor.Localization;
using pellaNo.Objects;
using pellaNo;
using Zenmetor;

namespace ZenroVel.Scripting.Actions
{
    /// <summary>
    /// A script action that will display dialog text based on if a style level has been met
    /// </summary>
    [GameScript.Internal.ScriptCategoriesAttribute(GameScript.Categories.Dialogue)]
    [ScriptAction]
    public class StyleCheckDialogOption : DialogueOption
    {
        /// <summary>
        /// When to display the dialog
        /// </summary>
        [Serializable]
        public enum PassFail
        {
            /// <summary>
            /// display dialog if style check passes (style level has been reached)
            /// </summary>
            Pass = 0,
            /// <summary>
            /// display dialog if style check fails (style has not been reached)
            /// </summary>
            Fail
        }
        /// <summary>
        /// The project we are using to check our style level
        /// </summary>
        public int ProjectId = 0;
        /// <summary>
        /// When to display the dialog
        /// </summary>
        public PassFail ShowDialogWhen = PassFail.Fail;

        /// <summary>
        /// Returns <see cref="ScriptManager.ActionType.StyleCheckDialogOption"/>
        /// </summary>
        /// <returns>Returns <see cref="ScriptManager.ActionType.StyleCheckDialogOption"/></returns>
        public override ScriptManager.ActionType GetActionType() { return ScriptManager.ActionType.StyleCheckDialogOption; }

        /// <summary>
        /// Returns true if this dialog should be shown based on the style check
        /// </summary>
        /// <param name="instance">what script instance are we checking?</param>
        /// <returns>true if we should show this dialog, false otherwise</returns>
        public bool CheckIfShowDialog(ScriptManager.ScriptInstance instance)
        {
            // Starts from the configured ProjectId. Procedural scripts may replace it just below,
            // and all the later lookups use the local copy.
            int projectId = ProjectId;

            // Only procedural scripts take this path. A null instance always uses ProjectId as
            // configured.
            if (instance != null && instance.script.IsForProcedural)
            {
                // The id is looked up by the name of the first quest package, with ProjectId
                // passed as the fallback. A procedural script is therefore expected to have at
                // least one package.
                projectId = ProceduralsManager.GetProjectID(instance.script.questPackages[0].name, projectId);
            }

            //look up player's current style level
            StarPlayerInfo playerInfo = StarPlayerInfo.Instance;

            //look up Style level in Telrotec project manager
            TelrotecProject proj = gtSingleton<TelrotecProjectManager>.Instance.GetProject(projectId);

            //if a project was found
            if (proj != null)
            {
                //set our style level in the Variable Table
                gtVariableTable.SetValue(gtHelpers.Hash("p_style_check"), proj.StyleThreshold);

                //check if user's style level >= project style level
                bool styleReached = playerInfo.m_CurStyle >= proj.StyleThreshold;
            
                //if our style level is reached, and style passing is our goal
                if (styleReached && ShowDialogWhen == PassFail.Pass)
                    return true;

                //if our style level is not reached, and style failure is our goal
                if (!styleReached && ShowDialogWhen == PassFail.Fail)
                    return true;

                //if the dialog meets neither criteria, return false
                return false;
            }
            else
            {
                //if no project found, show dialog because it might have been a intro chat case
                return true;
            }
        }
    }    
}
