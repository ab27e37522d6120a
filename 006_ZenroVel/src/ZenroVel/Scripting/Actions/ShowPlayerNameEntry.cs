/*
 * Puts the player-name entry box on screen. It instantiates the input prefab, shows its Box object
 * with the Cancel button hidden, and registers a listener that stores the accepted name and queues
 * the OnCharacterNamed trigger. The action itself returns at once; the name arrives later through
 * that listener.
 */
namespace ZenroVel.Scripting.Actions
{
    using static GameScript;
    using UnityEngine;
    using pellaNo;

    [ScriptAction]
    [ScriptCategories(Categories.Utility)]
    public class ShowPlayerNameEntry : ScriptAction
    {
        public override ScriptManager.ActionType GetActionType()
        {
            return ScriptManager.ActionType.EnterPlayerName;
        }

        public override string GetSummary()
        {
            return string.Empty;
        }

        public override bool Execute(ScriptManager.ScriptInstance instance)
        {
            // The as-cast gives null when the instantiated object is not a GameObject, and the
            // check below reports that case.
            GameObject nameEntryPrefab = Object.Instantiate(Resources.Load("Prefabs/Utilities/PlayerNameInputBox")) as GameObject;

            if (nameEntryPrefab == null)
            {
                ScriptManager.Instance.LogScriptError("Could not find the prefab for the name entry box", instance);
                return false;
            }

            GameObject box = Utilities.FindGameObjectInAll(nameEntryPrefab, "Box");

            if (box == null)
            {
                ScriptManager.Instance.LogScriptError("Prefab for the name entry box is invalid", instance);
                return false;
            }

            box.SetActive(true);

            // Cancel is optional; when it is present it is hidden, so the box offers no way to
            // back out.
            Transform cancel = box.transform.Find("Cancel");
            
            if(cancel != null)
            {
                cancel.gameObject.SetActive(false);
            }

            StarPlayerNameInputBox input = box.GetComponent<StarPlayerNameInputBox>();

            if (input != null)
            {
                // When OnGoodNameEntered fires, the name is read from lastValidName and stored
                // under the hashed avatar_name key.
                input.OnGoodNameEntered.AddListener(() =>
                {
                    gtVariableTable.SetString(gtHelpers.Hash("avatar_name"), box.GetComponent<StarPlayerNameInputBox>().lastValidName);
                    ScriptManager.Instance.QueueScriptTrigger(ScriptManager.TriggerType.OnCharacterNamed);
                });
            }
            else
            {
                ScriptManager.Instance.LogScriptError("Prefab for the name entry box is invalid", instance);
            }

            return false;
        }
    }
}
