/*
 * Sets the style threshold of one project chosen by ID, either to a fixed value or to an offset
 * from the player's current style. First it records an analytics category and the project's file
 * name in the variable table, and also saves the file name to player prefs. It stops early if the
 * variable table is not initialised or no project manager exists.
 */
namespace ZenroVel.Scripting.Actions
{
    using static GameScript;
    using pellaNo.Objects;
    using pellaNo;
    using UnityEngine;

    [ScriptAction]
    [ScriptCategories(Categories.Tutorial)]
    public class SetStyleGoal : ScriptAction
    {
        /// <summary>
        /// Absolute uses StyleValue as it is; RelativeToPlayerStyle adds it to the player's current
        /// style.
        /// </summary>
        public enum SetType
        {
            Absolute,
            RelativeToPlayerStyle
        }

        public SetType SetStyleType = SetType.RelativeToPlayerStyle;

        public int StyleValue;

        public int ProjectID;

        public override ScriptManager.ActionType GetActionType()
        {
            return ScriptManager.ActionType.SetStyleGoal;
        }

        public override string GetSummary()
        {
            return string.Format("Style: {0}, Type: {1}", StyleValue, SetStyleType);
        }

        public override string ParametersAsVerboseString(bool UseMarkup = false)
        {
            string temp = string.Empty;

            temp += FormatParameter("Set Type", SetStyleType, UseMarkup) + "-";
            temp += FormatParameter("Style Value", StyleValue, UseMarkup) + "-";
            temp += FormatParameter("Project ID", ProjectID, UseMarkup);

            return temp;
        }

        public override bool Execute(ScriptManager.ScriptInstance instance)
        {
            if (!gtVariableTable.IsInititialized())
            {
                return false;
            }

            if (gtSingleton<TelrotecProjectManager>.Instance == null)
            {
                return false;
            }

            // No null check follows, so ProjectID must match an existing project.
            TelrotecProject thisProject = gtSingleton<TelrotecProjectManager>.Instance.GetProject(ProjectID);

            int actualValue = 0;

            // Relative mode with StyleValue 20 and m_CurStyle 150 gives a threshold of 170;
            // absolute mode gives 20.
            switch (SetStyleType)
            {
                case SetType.Absolute:
                    actualValue = StyleValue;
                    break;
                case SetType.RelativeToPlayerStyle:
                    actualValue = StyleValue + StarPlayerInfo.Instance.m_CurStyle;
                    break;
            }

            string analyticType = string.Empty;

            // Order matters here: a negative project ID counts as procedural before its type is
            // checked. Any type other than Promo or Social counts as professional.
            if (thisProject.ProjectID < 0)
            {
                analyticType = "PROCEDURAL";
            }
            else if (thisProject.ProjType == ProjectType.Promo)
            {
                analyticType = "PROMOTION";
            }
            else if (thisProject.ProjType == ProjectType.Social)
            {
                analyticType = "HANGOUT";
            }
            else
            {
                analyticType = "PROFESSIONAL";
            }

            gtVariableTable.SetString("analyticType", analyticType);
            gtVariableTable.SetString("mid", thisProject.FileName);
            PlayerPrefs.SetString("mid", thisProject.FileName);

            thisProject.StyleThreshold = actualValue;

            return false;
        }
    }
}
