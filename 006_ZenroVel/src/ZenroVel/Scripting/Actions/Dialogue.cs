/*
 * Shows one line of dialogue. Execute copies the speaker, the name override, the animation, the
 * side and the jump label into a NormalPositionInfo. It hands that, with text picked by
 * DialogueBase.GetTextForDialog, to ScriptDialogueManager.CreateDialogue. GetSummary and
 * ParametersAsVerboseString only format the same fields for display.
 */
using UnityEngine;
using static GameScript;

namespace ZenroVel.Scripting.Actions
{
    [ScriptAction]
    [ScriptCategories(Categories.Dialogue)]
    public class Dialogue : DialogueBase
    {
        public dialogBoxSkinType SkinType;

        public string CharacterId;

        public Types.AnimationSelector Animation = new Types.AnimationSelector("Talking_03_mouthonly");

        public bool OnLeft;

        public string OverrideAnimName;

        public bool OverrideName;

        public string CharacterName;

        /// <summary>
        /// Execute passes this to the dialogue as its label.
        /// </summary>
        public string JumpTo;

		public Dialogue()
		{
		}

		public override ScriptManager.ActionType GetActionType()
		{
			return ScriptManager.ActionType.Dialog;
		}

        public override string GetSummary()
        {
            return string.Format("Character: {0}, Text: {1}", CharacterId, Text);
        }

        public override string ParametersAsVerboseString(bool UseMarkup = false)
        {
            var newLine = string.Empty;
            
			// Each entry ends with '-' except the final Jump To entry.
			newLine += FormatParameter("Character ID", CharacterId, UseMarkup) + '-';
			newLine += FormatParameter("Text", Text, UseMarkup) + '-';
			newLine += FormatParameter("On Left", OnLeft, UseMarkup) + '-';
			newLine += FormatParameter("Animation", Animation.animationName, UseMarkup) + '-';
			newLine += FormatParameter("Override Name", OverrideName, UseMarkup) + '-';
			newLine += FormatParameter("Character Name", CharacterName, UseMarkup) + '-';
			newLine += FormatParameter("Jump To", JumpTo, UseMarkup);
            return (newLine);
        }

	    public override bool Execute(ScriptManager.ScriptInstance instance)
	    {
		    ScriptDialogueManager.NormalPositionInfo dialogInfo = new ScriptDialogueManager.NormalPositionInfo();
		    dialogInfo.characterID = CharacterId;
		    dialogInfo.overrideName = OverrideName;
		    dialogInfo.characterName = CharacterName;
		    dialogInfo.animation = Animation;
		    dialogInfo.overrideAnimationName = OverrideAnimName;
		    dialogInfo.onLeft = OnLeft;
            dialogInfo.label = JumpTo;


		    // The text goes through the style check first, so FailText may be shown in place of
		    // Text. Whatever CreateDialogue returns becomes this action's result.
		    return ScriptDialogueManager.CreateDialogue(instance, this.GetTextForDialog(instance), SkinType, dialogInfo);
	    }
    }
}
