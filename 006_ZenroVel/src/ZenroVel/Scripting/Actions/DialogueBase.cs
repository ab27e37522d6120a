/*
 * Shared base for dialogue actions that holds the normal text and an alternative FailText.
 * GetTextForDialog picks between them by comparing the player's current style with a project's
 * style threshold.
 */
using pellaNo;
using static GameScript;
using pellaNo.Objects;

namespace ZenroVel.Scripting.Actions
{
    public abstract class DialogueBase : ScriptAction
    {
        public string Text;
        public string FailText;
        public bool StyleCheck;
        public int StyleCheckProjectId;

        [UnityEngine.HideInInspector]
        public int DialogueOptionsCounter { get; set; }

        protected DialogueBase()
        {
        }

        /// <summary>
        /// Text is returned when StyleCheck is off or when no project is found for the id.
        /// Otherwise FailText is returned when style falls below the threshold: with threshold 50,
        /// style 40 gives FailText and style 50 gives Text.
        /// </summary>
        protected string GetTextForDialog(ScriptManager.ScriptInstance instance)
        {
            if(StyleCheck)
            {
                int projId = StyleCheckProjectId;
                // Procedural scripts remap the configured project id through ProceduralsManager,
                // keyed by the first quest package's name. A null instance skips the remap.
                if (instance != null && instance.script.IsForProcedural)
                {
                    projId = ProceduralsManager.GetProjectID(instance.script.questPackages[0].name, projId);
                }

                TelrotecProject proj = TelrotecProjectManager.Instance.GetProject(projId);
                if (proj != null)
                {
                    StarPlayerInfo starPlayerInfo = StarPlayerInfo.Instance;
                    var bMeetsProjectStyle = starPlayerInfo.m_CurStyle >= proj.StyleThreshold;
                    if (!bMeetsProjectStyle)
                        return FailText;
                }
            }
            return Text;
        }
    }
}
