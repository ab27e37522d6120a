/*
 * Changes a location's visibility, lock and procedural-allowed flags, and refreshes the travel
 * window. Each flag is stored as 1 or 0 under a hashed variable name taken from the location's
 * data, and each uses a three-way setting so a script can leave it untouched. Entrance buttons are
 * refreshed only on request. The action stops before writing anything if the variable table is not
 * yet initialised, and logs a warning if the scene name matches no location.
 */
namespace ZenroVel.Scripting.Actions
{
    using ZenroVel.Scripting.Types;
    using static GameScript;
    using pellaNo;
    using pellaNo.GameSystems;
    using pellaNo.Manager;
    using UnityEngine;

    [ScriptAction]
    [ScriptCategories(Categories.Utility)]
    public class SetLocationAvailability : ScriptAction
    {
        public LocationSelector location;

        /// <summary>
        /// NoChange leaves the stored flag as it is; True writes 1 and False writes 0.
        /// </summary>
        public enum changeType
        {
            NoChange,
            True,
            False
        }

        public changeType SetVisible = changeType.NoChange;
        public changeType SetUnlocked = changeType.NoChange;
        public changeType SetProceduralsAllowed = changeType.NoChange;

        /// <summary>
        /// When true, entrance buttons are also refreshed after the flags change.
        /// </summary>
        public bool RefreshDoors = false;

        public override ScriptManager.ActionType GetActionType()
        {
            return ScriptManager.ActionType.SetLocationAvailability;
        }

        public override string GetSummary()
        {
            return string.Format("Loctation: {0}", location.location);
        }

        public override bool Execute(ScriptManager.ScriptInstance instance)
        {
            if (!gtVariableTable.IsInititialized())
            {
                return false;
            }

            // This local LocationData shadows the selector field, so the selector is reached
            // through this.location below.
            LocationData location = gtGameManager.GetLocationDataFromSceneName(this.location.location);

            if (location == null)
            {
                ScriptManager.Instance.LogScriptWarning("Could not find the location: " + this.location.location, instance);
                return false;
            }

            if (SetVisible == changeType.True)
            {
                gtVariableTable.SetValue(gtHelpers.Hash(location.varVisible), 1);
            }
            else if (SetVisible == changeType.False)
            {
                gtVariableTable.SetValue(gtHelpers.Hash(location.varVisible), 0);
            }

            if (SetUnlocked == changeType.True)
            {
                // SetUnlocked True writes 1 to the lock variable, so that variable holds 1 for
                // unlocked, not for locked.
                gtVariableTable.SetValue(gtHelpers.Hash(location.varLock), 1);
            }
            else if (SetUnlocked == changeType.False)
            {
                gtVariableTable.SetValue(gtHelpers.Hash(location.varLock), 0);
            }

            if (SetProceduralsAllowed == changeType.True)
            {
                gtVariableTable.SetValue(gtHelpers.Hash(location.varProceduralAllowed), 1);
            }
            else if (SetProceduralsAllowed == changeType.False)
            {
                gtVariableTable.SetValue(gtHelpers.Hash(location.varProceduralAllowed), 0);
            }

            // The travel window is refreshed whenever a location was found, even if all three
            // settings are NoChange.
            StarTravelWindow.Refresh();

            if (RefreshDoors)
            {
                TelrotecEntranceButton.RefreshAll();
            }

            return false;
        }

        public override string ParametersAsVerboseString(bool UseMarkup = false)
        {
            string temp = string.Empty;

            temp += FormatParameter("Location", location.location, UseMarkup) + "-";
            temp += FormatParameter("Set Visible", SetVisible, UseMarkup) + "-";
            temp += FormatParameter("Set Unlocked", SetUnlocked, UseMarkup);

            return temp;
        }
    }
}
