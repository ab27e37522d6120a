/*
 * Shows one dialogue bubble for a running script instance and decides whether that instance waits
 * for it to close. CreateDialogue finds or spawns the dialog box, resets the current action's
 * option counter and fills variables into the text. It then switches on the position info twice:
 * first to resolve the speaker and, for Normal bubbles, the character and its animation, then to
 * initialize the view for that bubble type. Unless the next action is a dialogue option, it
 * advances instance.pos and builds a close callback that re-queues the instance.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Linq;

using ZenroVel.Scripting.Types;
using ZenroVel.Scripting.Actions;
using ZenroVel.Scripting;

public class ScriptDialogueManager
{
    /// <summary>
    /// Each value pairs with one position-info class; the three switches in CreateDialogue have no
    /// default case, so a new value needs handling in each.
    /// </summary>
    public enum DialogueType
    {
        Normal,
        Phone,
        Floating,
    };

    /// <summary>
    /// CreateDialogue reads the type through this interface and then casts posInfo to the matching
    /// class, so the returned value must agree with the implementing class.
    /// </summary>
    public interface TypeInfo
    {
        DialogueType GetDialogueType();
    }

    /// <summary>
    /// Anchors the bubble to a character looked up through the script; characterID is both the
    /// lookup key and the default speaker name, overrideName swaps in characterName, and a
    /// non-empty label is queued on close.
    /// </summary>
    public class NormalPositionInfo : TypeInfo
    {
        public string characterID;  // WARNING: additional fields must be handled in ScriptDialogueManager.CreateDialogue()
        public bool overrideName;
        public string characterName;
        public AnimationSelector animation;
        /// <summary>
        /// When non-empty it is written into animation.animationName before playing, so the change
        /// stays on the selector after the call.
        /// </summary>
        public string overrideAnimationName;
        public bool onLeft = false;

        public string label;

        public DialogueType GetDialogueType() { return DialogueType.Normal;}
    }

    /// <summary>
    /// Has no fields: the speaker comes from the CurrentPhoneCharacter variable and the position
    /// from the HUD phone's spawn point.
    /// </summary>
    public class PhonePositionInfo : TypeInfo
    {
        public DialogueType GetDialogueType() { return DialogueType.Phone;}
    }

    /// <summary>
    /// Positions the bubble at a viewport point or on a named GameObject plus offset, chosen by
    /// spawnType; position is also the fallback when that object is missing.
    /// </summary>
    public class FloatingPositionInfo : TypeInfo
    {
        public string characterName;  // WARNING: additional fields must be handled in ScriptDialogueManager.CreateDialogue()
        public string gameObjectName;
        public Vector2 position;
        public Vector2 offset;
        public FloatingDialogue.SpawnType spawnType;
        public DialogPivot pivotType;

        public DialogueType GetDialogueType() { return DialogueType.Floating; }
    }

    /// <summary>
    /// While this is non-null, CreateDialogue returns false immediately and shows nothing.
    /// </summary>
    private static GameObject currentDialogueBox;
    private static int currentOptionsCounter = 0; //Gets set in CreateDialogue

    

    /// <summary>
    /// Returns true only when a close callback was built, meaning instance.pos was advanced and the
    /// instance is re-queued on close. posInfo is required despite its null default, since its type
    /// is read directly.
    /// </summary>
    public static bool CreateDialogue(ScriptManager.ScriptInstance instance, string dialogueText, dialogBoxSkinType skinType, ScriptDialogueManager.TypeInfo posInfo = null)
    {
        if (currentDialogueBox != null) return false;

        //Find or create dialog box object
        GameObject dialogBoxParent = null;
        // An existing DialogueBoxView in the scene is reused; otherwise the DialogBox prefab is
        // instantiated at the origin.
        DialogueBoxView dialog = UnityEngine.Object.FindObjectOfType<DialogueBoxView>();
        if (dialog == null)
        {
            dialogBoxParent = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefabs/Dialog/DialogBox"), Vector3.zero, Quaternion.identity);
        }
        else
        {
            dialogBoxParent = dialog.gameObject;
        }

        DialogueBoxView dialogView = dialog ?? dialogBoxParent.GetComponent<DialogueBoxView>();

        dialogBoxParent.name = instance.scriptName  + "_" + instance.blockID + "_dialog_" + instance.pos;

        currentOptionsCounter = 0;

        //Update index in DialogOptionAction
        if(instance.actionList[instance.pos] is OpenPhone)
        {
            OpenPhone tempActionObj = instance.actionList[instance.pos] as OpenPhone;
            tempActionObj.DialogueOptionsCounter = 0;
        }
        else
        {
            DialogueBase tempActionObj = instance.actionList[instance.pos] as DialogueBase;
            tempActionObj.DialogueOptionsCounter = 0;
        }

        //Find Canvas
        GameObject canvas = GameObject.Find("UI Canvas");
        if (canvas == null)
        {
            ScriptManager.Instance.LogScriptError("Could not find the UI Canvas to create a dialog bubble", instance);
            return false;
        }

        var viewCanvas = canvas.GetComponent<Canvas>();
        if(viewCanvas == null)
        {
            ScriptManager.Instance.LogScriptError("Could not find the UI Canvas to create a dialog bubble", instance);
            return false;
        }

        // Procedural scripts substitute values keyed by their first quest package first; every
        // text then has global variables filled in.
        if(instance != null && instance.script.IsForProcedural) {
            dialogueText = ProceduralsManager.StringPopulate(instance.script.questPackages[0].name, dialogueText);
        }
        dialogueText = pellaNo.gtVariableTable.FillInString(dialogueText);


        // May be null; then the NPC display-name lookup and the Normal branch's talker info are
        // skipped.
        StarNPCPrefabManager npcPrefabManager = ScriptManager.Instance.GetComponent<StarNPCPrefabManager>();
        // Process Dialogue type
        GameObject targetObject = null;
        string charName = null;
        switch(posInfo.GetDialogueType())
        {
            case DialogueType.Normal:
            {
                //Find Cached Character or Main Character
                NormalPositionInfo i = (NormalPositionInfo)posInfo;
                
                // A missing character logs an error and aborts before any name or animation work.
                targetObject = ScriptManager.Instance.GetCharacterForScript(instance, i.characterID);
                    if (targetObject == null)
                    {
                        ScriptManager.Instance.LogScriptError("Could not find the character " + i.characterID + " to create a dialog bubble", instance);
                        return false;
                    }

                charName = i.characterID;
                if(instance != null && instance.script.IsForProcedural) {
                    charName = ProceduralsManager.StringPopulate(instance.script.questPackages[0].name, charName);
                }

                // characterID is replaced by the NPC's DisplayName only if an NPC asset with
                // exactly that name exists; null entries in the list are skipped.
                if(npcPrefabManager != null && npcPrefabManager.npcAssetList.NpcList.Any(n => n != null ? n.name == charName : false)){
                    NPCData npc = npcPrefabManager.GetNPC(charName);
                    if(npc != null)
                        charName = npc.DisplayName;
                }

                var customName = i.characterName;
                if(instance != null && instance.script.IsForProcedural) {
                    customName = ProceduralsManager.StringPopulate(instance.script.questPackages[0].name, customName);
                }

                // overrideName takes precedence over the NPC display name, using characterName
                // after procedural substitution.
                charName = i.overrideName ? customName : charName;
                    

                //Play Character animation
                GameObject play = Utilities.FindGameObjectInAll(targetObject, i.animation.animationFacing == false ? "TestCharacter" : "TestCharacterBack");
                if(play != null)
                {
                    var spineComponent = play.GetComponent<StarSpineComponent>();
                    if(spineComponent)
                    {
                        i.animation.animationName = string.IsNullOrEmpty(i.overrideAnimationName) ? i.animation.animationName : i.overrideAnimationName;

                        if(spineComponent.HasAnimation(i.animation.animationName))
                            spineComponent.PlayAnimation(i.animation.animationName, true);
                    }
                }

                break;
            }
            case DialogueType.Floating:
            {
                FloatingPositionInfo i = (FloatingPositionInfo)posInfo;
                charName = i.characterName;
                break;
            }
            case DialogueType.Phone:
            {
                // Get character from phone variable
                charName = pellaNo.gtVariableTable.GetString(gtHelpers.Hash("CurrentPhoneCharacter"));
                break;
            }
        }

        UnityEngine.Events.UnityAction action = null;
        // When the next active action is a DialogOption or StyleCheckDialogOption, action stays
        // null and instance.pos is not advanced.
        if (ScriptManager.GetTypeOfNextActiveAction(instance) != ScriptManager.ActionType.DialogOption && ScriptManager.GetTypeOfNextActiveAction(instance) != ScriptManager.ActionType.StyleCheckDialogOption)
        {
            // Advancing before the callback is built means a re-queued instance resumes at the
            // action after this dialogue.
            instance.pos++;

            switch (posInfo.GetDialogueType())
            {
                case DialogueType.Normal:
                {
                    NormalPositionInfo pos = (NormalPositionInfo)posInfo;
                    string gotoLabel = pos.label;
                    // On close: plays the dialogue-close sound, re-queues the instance, and if a
                    // label was set also queues an OnDialogOption trigger with it for this script.
                    action = delegate()
                    {
                        StarSFXManager.TriggerSFX(sfxTriggerEvent.OnDialogueClose, null);
                        ScriptManager.Instance.QueueScriptInstance(instance);
                        if (!string.IsNullOrEmpty(gotoLabel))
                        {
                            ScriptManager.Instance.QueueScriptTrigger(ScriptManager.TriggerType.OnDialogOption, gotoLabel, instance.scriptName);
                        }
                    };
                    break;
                }
                case DialogueType.Phone:
                case DialogueType.Floating:
                {
                    // On close: re-queues the instance and destroys whatever skin view is current
                    // at that moment, with no sound or label trigger.
                    action = delegate
                    {
                        ScriptManager.Instance.QueueScriptInstance(instance);
                        var currentDialogBoxSkinView = dialogView.CurrentDialogBoxSkinView;
                        currentDialogBoxSkinView.DestroyDialogBox();
                    };
                    break;
                }
            }
        }

        switch(posInfo.GetDialogueType())
        {
            case DialogueType.Normal:
            {
                NormalPositionInfo i = (NormalPositionInfo)posInfo;
                dialogView.Initialize(dialogueText, charName, targetObject, viewCanvas, i.onLeft, action, skinType);

                if(npcPrefabManager != null)
                    dialogView.CurrentDialogBoxSkinView.SetTalkerInfo(i.characterID, npcPrefabManager.GetFameRankLetter(i.characterID));
                break;
            }
            case DialogueType.Floating:
            {
                FloatingPositionInfo i = (FloatingPositionInfo)posInfo;
                switch (i.spawnType)
                {
                    case FloatingDialogue.SpawnType.Viewport:
                    {
                        // Viewport spawns pass the Normal skin regardless of skinType, with z set
                        // to 0.
                        dialogView.Initialize(dialogueText, charName, new Vector3(i.position.x, i.position.y, 0), i.pivotType, viewCanvas, action, dialogBoxSkinType.Normal);
                        break;
                    }
                    case FloatingDialogue.SpawnType.GameObject:
                    {
                        GameObject spawnParent = GameObject.Find(i.gameObjectName);
                        if (spawnParent == null)
                        {
                            // If the target object is missing, the bubble is placed at the
                            // viewport position instead.
                            ScriptManager.Instance.LogScriptError("Could not find target GameObject to create a dialog bubble. Defaulting Position", instance);
                            dialogView.Initialize(dialogueText, charName, new Vector3(i.position.x, i.position.y, 0), i.pivotType, viewCanvas, action, skinType);
                        }
                        else
                        {
                            dialogView.Initialize(dialogueText, charName, spawnParent, viewCanvas, i.offset, i.pivotType, action, skinType);
                        }
                        break;
                    }
                    default:
                    {
                        // An unknown spawn type leaves the view uninitialized, yet talker info is
                        // still set on the next statement.
                        ScriptManager.Instance.LogScriptError("Unhandled Switch case for floating dialog spawn type", instance);
                        break;
                    }
                }

                dialogView.CurrentDialogBoxSkinView.SetTalkerInfo(charName, npcPrefabManager.GetFameRankLetter(charName));
                break;
            }
            case DialogueType.Phone:
            {
                // Needs the UI scene manager on the game manager, its Hud and the Hud's phone
                // view; each missing piece logs its own error and returns false.
                var hudScene = pellaNo.Manager.gtGameManager.instance.GetComponent<UISceneManager>();
                if(hudScene == null)
                {
                    ScriptManager.Instance.LogScriptError("Unable to Find UI Scene Manager in game manager when trying to spawn phone dialogue", instance);
                    return false;
                }

                if(hudScene.Hud == null)
                {
                    ScriptManager.Instance.LogScriptError("Hud is not loaded when trying to spawn phone dialogue", instance);
                    return false;
                }

                if(hudScene.Hud.Phone == null)
                {
                    ScriptManager.Instance.LogScriptError("Hud does not contain phone view when trying to spawn phone dialogue", instance);
                    return false;
                }

                // The phone's spawn point is projected through the HUD canvas camera into viewport
                // coordinates, which Initialize then uses with a middle-right pivot.
                Vector3 dialW2S = hudScene.Hud.Phone.GetDialogueSpawnPoint().position;
                Canvas hudC = hudScene.Hud.GetComponent<Canvas>();
                Vector3 dialVP = hudC.worldCamera.WorldToViewportPoint(dialW2S);

                dialogView.Initialize(dialogueText, charName, dialVP, DialogPivot.MiddleRight, viewCanvas, action, skinType);
                dialogView.CurrentDialogBoxSkinView.SetTalkerInfo(charName, npcPrefabManager.GetFameRankLetter(charName));
                
                var dialogBoxGO = dialogView.CurrentDialogBoxSkinView.gameObject;
                
                // Adds a visibility handler to the skin view, given the dialogue canvas, the HUD
                // canvas and the skin it controls.
                var handler =  dialogBoxGO.AddComponent<PhoneDialogueVisibilityHandler>();
                handler.parentCanvas = viewCanvas;
                handler.sourceCanvas = hudC;
                handler.dbSkin = dialogView.CurrentDialogBoxSkinView;

                break;
            }
        }

        return action != null; //if no action, the Instance is not paused
    }

    private void AddResponse(string responseText, UnityEngine.Events.UnityAction selectedAction)
    {
    }
}
