/*
 * Script action that loads a QuestPackage resource by name from GameContent/Quests and hands it to
 * the script manager, returning false either way.
 */
using pellaNo;
using System;

namespace ZenroVel.Scripting.Actions
{
    [ScriptActionAttribute]
    [ScriptCategoriesAttribute(GameScript.Categories.Quest)]
    public class StartScriptPackage : GameScript.ScriptAction
    {
        public string packageName = null;

        #region ScriptAction

        public override ScriptManager.ActionType GetActionType()
        {
            return ScriptManager.ActionType.StartScriptPackage;
        }

        /// <summary>
        /// The summary is always empty; only the verbose string reports packageName.
        /// </summary>
        public override string GetSummary()
        {
            return String.Empty;
        }

        public override bool Execute(ScriptManager.ScriptInstance instance)
        {
            // A null packageName concatenates as empty, leaving just the folder path.
            QuestPackage package = StarResources.Load<QuestPackage>("GameContent/Quests/" + packageName);
            // Only a loaded package with a non-null scripts list is passed on; otherwise the
            // action does nothing and logs nothing.
            if (package != null && package.scripts != null)
            {
                ScriptManager.Instance.LoadPackage(package, true, false);
            }

            return false;
        }

        public override string ParametersAsVerboseString(bool UseMarkup = false)
        {
            string IDString = String.Empty;

            IDString += FormatParameter("Package Name", packageName, UseMarkup);

            return IDString;
        }
        #endregion
    }
}
