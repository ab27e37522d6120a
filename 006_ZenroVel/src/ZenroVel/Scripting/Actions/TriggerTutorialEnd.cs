using UnityEngine;
using pellaNo;
using pellaNo.Manager;
using static GameScript.Internal;
using pellaNo.Objects;
using UnityEngine.EventSystems;
using System;

namespace ZenroVel.Scripting.Actions
{
    /// <summary>
    /// A script action to trigger tutorial end
    /// </summary>
    [GameScript.Internal.ScriptCategoriesAttribute(GameScript.Categories.Tutorial)]
    [ScriptAction]
    public class TriggerTutorialEnd : GameScript.ScriptAction
    {
        /// <summary>
        /// Returns <see cref="ScriptManager.ActionType.AnalyticsLogNUEProgress"/>
        /// </summary>
        /// <returns>Returns <see cref="ScriptManager.ActionType.AnalyticsLogNUEProgress"/></returns>
        public override ScriptManager.ActionType GetActionType() { return ScriptManager.ActionType.AnalyticsLogNUEProgress; }

        /// <summary>
        /// Returns a string describing the action
        /// </summary>
        /// <returns>Returns a string describing the action</returns>
        public override string GetSummary()
        {
            // This is fixed text, with no parameters to report.
            return string.Format("Triggers tutorial_end placement");
        }

        /// <summary>
        /// Triggers tutorial_end placement
        /// </summary>
        /// <param name="instance">script that triggered this action</param>
        /// <returns>false</returns>
        public override bool Execute(ScriptManager.ScriptInstance instance)
        {
            // Reads the first item of the list "mopub_settings:tutorial_complete_var". The item is
            // expected to be in the form "name:number". For example, "some_var:1" sets some_var to
            // 1.
            string hashkey = gtVariableTable.ListManager.GetItemAtIndex("mopub_settings:tutorial_complete_var", 0);

            string[] components = hashkey.Split(':');

            // An item with no colon, or with more than one, aborts here, and then no ad placement
            // is sent either.
            if (components.Length != 2)
                return false;

            int keyvalue = 0;

            // A value that is not an integer also aborts before any variable is set or any
            // placement is sent.
            if (!int.TryParse(components[1], out keyvalue))
                return false;

            // The variable is set before the tutorial_end placement is sent.
            gtVariableTable.SetValue(components[0], keyvalue);

            StarInterstitialAds.SendPlacement_TutorialEnd();

            return false;
        }

        /// <summary>
        /// Returns a string describing the action
        /// </summary>
        /// <param name="UseMarkup">if true, add markup. Default value: false</param>
        /// <returns>a string describing the action</returns>
        public override string ParametersAsVerboseString(bool UseMarkup = false)
        {
            // The verbose form is the same as the summary.
            return GetSummary();
        }
    }
}
