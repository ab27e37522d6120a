/*
 * Tutorial action that either ends the current hint or starts a new one by raising a tutorial
 * event on the game manager's event handler. For a new hint, it copies the target, text, dialog
 * position, tail and arrow settings into a HintData object that travels with the ShowHintStart
 * event.
 */
namespace ZenroVel.Scripting.Actions
{
    using static GameScript;
    using pellaNo;
    using pellaNo.Manager;
    using UnityEngine;

    [ScriptAction]
    [ScriptCategories(Categories.Tutorial)]
    public class ShowHint : ScriptAction
    {
        public bool Show = true;
        /// <summary>
        /// Passed on as the name of the hint's target parent.
        /// </summary>
        public string Target = string.Empty;
        public string HintText = string.Empty;
        public bool DismissOnInput = false;

        public float DialogX = 0f;
        public float DialogY = 0f;
        public bool ShowTail = false;
        [Range(1f, 0f)]
        public float TailPosition = 0.5f;

        public bool ShowArrow = false;
        public float ArrowX = 0f;
        public float ArrowY = 0f;
        public float ArrowRotation = 0f;
        /// <summary>
        /// Passed through as a plain integer to the hint data.
        /// </summary>
        public int ArrowDirection = 0;

        public bool SetCanvasAsArrowParent = false;

        public override ScriptManager.ActionType GetActionType()
        {
            return ScriptManager.ActionType.ShowHint;
        }

        public override string GetSummary()
        {
            return string.Format("Hint: {0}", HintText);
        }

        public override bool Execute(ScriptManager.ScriptInstance instance)
        {
            // When Show is false, ShowHintEnd is raised with no data and every other field is
            // ignored.
            if(!Show)
            {
                gtGameManager.instance.EventHandler.Raise(new gtEvent(ETutorial_Type.ShowHintEnd, null));
                return false;
            }

            // A show request with empty text raises no event at all.
            if(string.IsNullOrEmpty(HintText))
            {
                return false;
            }

            StarTutorialHintController.HintData hint = new StarTutorialHintController.HintData();

            hint.targetParent = Target;
            hint.dismissOnTap = DismissOnInput;
            hint.body = HintText;

            hint.dialogX = DialogX;
            hint.dialogY = DialogY;
            // Depth is fixed at 3 and cannot be set from the script.
            hint.dialogZ = 3.0f;

            hint.showTail = ShowTail;
            hint.tailPos = TailPosition;

            hint.hasArrow = ShowArrow;
            hint.arrowX = ArrowX;
            hint.arrowY = ArrowY;
            hint.arrowRotation = ArrowRotation;
            hint.arrowDirection = ArrowDirection;

            hint.setCanvasAsArrowParent = SetCanvasAsArrowParent;

            gtGameManager.instance.EventHandler.Raise(new gtEvent(ETutorial_Type.ShowHintStart, hint));
            return false;
        }

        public override string ParametersAsVerboseString(bool UseMarkup = false)
        {
            string temp = string.Empty;

            // Only Show and the hint text appear in the verbose string.
            temp += FormatParameter("Show", Show, UseMarkup) + "-";
            temp += FormatParameter("Hint Text", HintText, UseMarkup);

            return temp;
        }
    }
}
