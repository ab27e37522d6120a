/*
 * Switches the HUD energy timer between always shown and its normal threshold. Execute finds the
 * "Hud Canvas" object, takes the first HudEnergyView under it and sets that view's minimum-to-show
 * value. The normal value is read from the view on the first run and cached in a static field
 * shared by all instances, so later DefaultVisibility actions can restore it.
 */
using static GameScript;
using UnityEngine;

namespace ZenroVel.Scripting.Actions
{
    [ScriptAction]
    [ScriptCategories(Categories.Tutorial)]
    public class DisplayEnergyTimer : ScriptAction
    {
        /// <summary>
        /// -2 marks the value as not yet captured. Once it has been set from the HUD it is never
        /// read again, even if the view changes.
        /// </summary>
        private static int DefaultVisibilityThreshold = -2;

        public enum TimerVisibility
        {
            ForceVisible,
            DefaultVisibility,
        }

        public TimerVisibility Visibility = TimerVisibility.DefaultVisibility;

        public DisplayEnergyTimer()
        {
        }

        public override ScriptManager.ActionType GetActionType()
        {
            return ScriptManager.ActionType.TutorialSetEnergyTimerVisibility;
        }

        public override string GetSummary()
        {
            return string.Format("Timer Visibility: {0}", Visibility.ToString());
        }

        public override bool Execute(ScriptManager.ScriptInstance instance)
        {
            GameObject topLevelHud = Utilities.FindGameObjectInAll("Hud Canvas");
            if(topLevelHud == null)
            {
                return false;
            }

            // Only the first view found is changed. With no view, the action returns before
            // anything is cached.
            HudEnergyView[] energies = topLevelHud.GetComponentsInChildren<HudEnergyView>();
            if (energies.Length < 1)
            {
                return false;
            }

            // The capture must happen before any ForceVisible write. Otherwise int.MaxValue could
            // be cached as the default.
            if(DefaultVisibilityThreshold == -2)
            {
                DefaultVisibilityThreshold = energies[0].energyTimerMinimunToShow;
            }

            switch(Visibility)
            {
                case TimerVisibility.ForceVisible:
                    energies[0].EnergyTimerMinimumToShow = int.MaxValue;
                    break;
                case TimerVisibility.DefaultVisibility:
                    energies[0].EnergyTimerMinimumToShow = DefaultVisibilityThreshold;
                    break;
            }
            return false;
        }

        public override string ParametersAsVerboseString(bool UseMarkup = false)
        {
            string newLine = string.Empty;
            newLine += FormatParameter("Timer Visibility", Visibility.ToString(), UseMarkup);
            return (newLine);
        }
    }
}
