/*
 * Dialogue action that shows a speech bubble placed for the visible phone, using the text from
 * DialogueBase. Execute passes that text, the chosen skin and a PhonePositionInfo to
 * ScriptDialogueManager.CreateDialogue.
 */
using UnityEngine;
using ZenroVel.Scripting.Types;

namespace ZenroVel.Scripting.Actions
{
	/// <summary>
	/// Show dialog bubble while the phone is visible
	/// </summary>
	[ScriptAction]
	[ScriptCategories(GameScript.Categories.Dialogue)]
    public class PhoneDialogue : DialogueBase
    {
		/// <summary>
		/// Skin for the dialogue box; it defaults to Normal.
		/// </summary>
		public dialogBoxSkinType SkinType = dialogBoxSkinType.Normal;

		public override ScriptManager.ActionType GetActionType()
		{
			return ScriptManager.ActionType.PhoneDialog;
		}

		public override string GetSummary()
		{
			return string.Format("Text: {0}", Text);
		}
		
		/// <summary>
		/// Returns whatever CreateDialogue returns, unlike most actions here, which always return
		/// false.
		/// </summary>
		public override bool Execute(ScriptManager.ScriptInstance instance)
		{
			return ScriptDialogueManager.CreateDialogue(instance, GetTextForDialog(instance), SkinType, new ScriptDialogueManager.PhonePositionInfo());
		}

        public override string ParametersAsVerboseString(bool UseMarkup = false)
        {
            string ToReturn = string.Empty;
            ToReturn += FormatParameter("Text", Text, UseMarkup);

            return ToReturn;
        }
    }
}
