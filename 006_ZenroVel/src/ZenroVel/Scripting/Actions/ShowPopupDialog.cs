/*
 * Shows a generic popup with a title, a message and one button, and resumes the script from that
 * button's callback.
 */
namespace ZenroVel.Scripting.Actions
{
    using static GameScript;
    using pellaNo;
    using pellaNo.Manager;
    using UnityEngine.Events;

    [ScriptAction]
    [ScriptCategories(Categories.Utility)]
    public class ShowPopupDialog : ScriptAction
    {
        public string Message;
        public string Title;
        public string Button;

        public override ScriptManager.ActionType GetActionType()
        {
            return ScriptManager.ActionType.ShowGeneralPopupDialog;
        }

        public override string GetSummary()
        {
            return string.Format("{0}", Message);
        }

        public override bool Execute(ScriptManager.ScriptInstance instance)
        {
            DialogPopupsController.GenericDialogData data = new DialogPopupsController.GenericDialogData
            {
                messageHeader = Title,
                messageBody = Message,
                buttons = new GenericDialogView.GenericDialogButtonAction[]
                {
                    new GenericDialogView.GenericDialogButtonAction
                    {
                        // The callback captures the running instance, so it keeps its place after
                        // Execute returns.
                        action = new UnityAction(() =>
                            {
                                // pos is moved past this action before requeuing; without this
                                // step the instance would be queued at this same action again.
                                instance.pos++;
                                ScriptManager.Instance.QueueScriptInstance(instance);
                            }),
                        text = Button
                    }
                }
            };

            gtGameManager.instance.EventHandler.Raise(new gtEvent(EDialogPopups.Generic, data));

            // Returns true and leaves continuing the script to the button callback.
            return true;
        }
    }
}
