/*
 * Script action that closes the phone. When UnlockPlayer is set, it first hands input back to the
 * player: the avatar's tap gesture, camera control, the lower HUD and an unlocked state. The
 * close-phone event is raised either way.
 */
using pellaNo;
using pellaNo.Manager;


namespace ZenroVel.Scripting.Actions
{
    [ScriptAction]
    [ScriptCategories((GameScript.Categories.Dialogue))]
    public class ClosePhone : GameScript.ScriptAction
    {
        /// <summary>
        /// if true then the player avatar's Lock State will return to NotLocked.
        /// </summary>
        public bool UnlockPlayer = true;

        public override ScriptManager.ActionType GetActionType()
        {
            return ScriptManager.ActionType.ClosePhone;
        }

        public override string GetSummary()
        {
            return string.Empty;
        }

        public override bool Execute(ScriptManager.ScriptInstance instance)
        {
            if (UnlockPlayer)
            {
                // When no player_avatar is found, only the tap-gesture step is skipped; the
                // camera, HUD and lock events still run.
                var player = ScriptManager.Instance.GetCharacterForScript(null, "player_avatar");
                if (player == null)
                {
                    // don't know where it is?
                }
                else
                {
                    // Inactive children are included, and only the first tap gesture found is
                    // enabled.
                    var components = player.GetComponentsInChildren<StarSimpleTapGesture>(true);
                    if (components.Length > 0)
                    {
                        components[0].enabled = true;
                    }
                }

                var camera = UnityEngine.Camera.main.gameObject;
                // Camera input comes back through PriveniaCameraController when it is present;
                // otherwise the first StarIsoPanner on the camera is enabled.
                var nikyCameraController = camera.GetComponent<PriveniaCameraController>();
                if (nikyCameraController != null)
                {
                    nikyCameraController.InputEnabled = true;
                }
                else
                {
                    /// pull the drag
                    var dragComponents = camera.GetComponents<StarIsoPanner>();
                    if (dragComponents.Length > 0)
                    {
                        dragComponents[0].enabled = true;
                    }
                }

                gtGameManager.instance.EventHandler.Raise(new gtEvent(EDisplayHud_Type.ShowLowerHud));
                gtGameManager.instance.EventHandler.Raise(new gtEvent(EPlayer_Type.LockStateChange, false));

            }

            // Raised outside the UnlockPlayer branch, so the phone closes even when the player
            // stays locked.
            gtGameManager.instance.EventHandler.Raise(new gtEvent(EPhoneUpdate_Type.ClosePhone));

            return false;
        }
    }
}
