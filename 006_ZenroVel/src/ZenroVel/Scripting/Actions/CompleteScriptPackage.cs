/*
 * Script action that finishes its script's single quest package: it unloads the package's scripts
 * and quests, then loads each follow-up package listed in nextPackages.
 */
namespace ZenroVel.Scripting.Actions
{
    [ScriptAction]
    [ScriptCategories((GameScript.Categories.Quest))]
    public class CompleteScriptPackage : GameScript.ScriptAction
    {
        public CompleteScriptPackage()
        {
        }


        public override ScriptManager.ActionType GetActionType()
        {
            // Reports the CompleteQuestLine action type.
            return ScriptManager.ActionType.CompleteQuestLine;
        }

        public override string GetSummary()
        {
            return string.Empty;
        }


        public override bool Execute(ScriptManager.ScriptInstance instance)
        {
            // With zero or several quest packages, the action returns without unloading anything.
            if (instance.script.questPackages.Count > 1 || instance.script.questPackages.Count <= 0)
            {
                return false;
            }

            QuestPackage package = instance.script.questPackages[0];
            if (package != null && package.scripts != null)
            {
                ScriptManager.Instance.UnloadPackage(package.name, package.scripts);
                // Quests are unloaded as well as scripts, a step CloseProcedural does not take.
                ScriptManager.Instance.UnloadPackageQuests(package.name);

                //now do the following packages
                if (package.nextPackages == null)
                    return false;

                foreach(string p in package.nextPackages)
                {
                    // Each name resolves under GameContent/Quests/; names that load nothing or
                    // have no scripts are skipped, and the rest load through LoadPackage.
                    QuestPackage nextPackage = StarResources.Load<QuestPackage>("GameContent/Quests/"+p, string.Empty);
                    if (nextPackage != null && nextPackage.scripts != null )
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
