/*
 * Unloads the quests of a script's single quest package through ScriptManager, using the package's
 * name as the key. It returns false on every path, whether or not anything was unloaded.
 */
using UnityEngine;
using static GameScript;

namespace ZenroVel.Scripting.Actions
{
    [ScriptAction]
    [ScriptCategories( Categories.Quest )]
	public class CompleteScriptPackageQuests : ScriptAction
	{
		public	CompleteScriptPackageQuests()
		{
		}
		
		public override ScriptManager.ActionType GetActionType()
		{
			return ScriptManager.ActionType.CompleteQuestsInPackage;
		}
		
		public override string GetSummary()
		{
			return string.Empty;
		}

        public override bool Execute(ScriptManager.ScriptInstance instance)
        {
            // Only a count of exactly one gets past this check. Zero packages, or two or more,
            // return before anything is touched.
            if (instance.script.questPackages.Count > 1 || instance.script.questPackages.Count <= 0) return false;

            var deactivatedPackage = instance.script.questPackages[0];
            // A null package, or one whose scripts list is null, is skipped without unloading
            // anything.
            if (deactivatedPackage != null && deactivatedPackage.scripts != null)
            {
                ScriptManager.Instance.UnloadPackageQuests(deactivatedPackage.name);
            }

            return false;
        }

        public override string ParametersAsVerboseString(bool UseMarkup = false)
        {
            var newLine = string.Empty;
          
            return (newLine);
        }
	}
}
