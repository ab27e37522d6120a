/*
 * Script action that ends the procedural bound to its script's single quest package, unloads that
 * package and loads each listed follow-up package.
 */
namespace ZenroVel.Scripting.Actions
{
    [ScriptAction]
    [ScriptCategories((GameScript.Categories.Quest))]
    public class CloseProcedural : GameScript.ScriptAction
    {
        /// <summary>
        /// Passed through to ProceduralsManager.CloseProcedural along with the package name.
        /// </summary>
        public bool proceduralDeclined = false;

        public override ScriptManager.ActionType GetActionType()
        {
            return ScriptManager.ActionType.CloseProcedural;
        }

        public override string GetSummary()
        {
            return string.Empty;
        }


        public override bool Execute(ScriptManager.ScriptInstance instance)
        {
            // Acts only when the script belongs to exactly one quest package; with zero or
            // several, it returns without changing anything.
            if (instance.script.questPackages.Count > 1 || instance.script.questPackages.Count <= 0)
            {
                return false;
            }

            QuestPackage package = instance.script.questPackages[0];
            ProceduralsManager.CloseProcedural(package.name, proceduralDeclined);

            if (package != null && package.scripts != null)
            {
                ScriptManager.Instance.UnloadPackage(package.name, package.scripts);

                //now do the following packages
                if (package.nextPackages == null)
                    return false;

                // Follow-ups load from GameContent/Quests/ plus the listed name, so "q2" loads
                // GameContent/Quests/q2; names that load nothing or have no scripts are skipped.
                foreach (string p in package.nextPackages)
                {
                    QuestPackage nextPackage = StarResources.Load<QuestPackage>("GameContent/Quests/" + p, string.Empty);
                    if (nextPackage != null && nextPackage.scripts != null)
                    {
                        ScriptManager.Instance.LoadPackage(nextPackage, true, false);
                    }
                }
            }
            return false;
        }

        public override string ParametersAsVerboseString(bool UseMarkup = false)
        {
            return string.Empty;
        }
    }
}
