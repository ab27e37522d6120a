/*
 * Script action that finds the scene's UISceneManager and opens the beatbook on its HUD. If no
 * UISceneManager is found it does nothing, and it always returns false.
 */
using UnityEngine;
using ZenroVel.Scripting.Types;

namespace ZenroVel.Scripting.Actions
{
	/// <summary>
	/// Open beatbook on the HUD
	/// </summary>
	[ScriptCategories(GameScript.Categories.Tutorial)]
	[ScriptAction]
	public class OpenBeatbook : GameScript.ScriptAction
	{
        public OpenBeatbook()
        {

        }

		public override string GetSummary()
		{
			return string.Empty;
		}

		public override ScriptManager.ActionType GetActionType()
		{
			return ScriptManager.ActionType.OpenBeatbook;
		}
		
		public override bool Execute(ScriptManager.ScriptInstance instance)
		{
			// FindObjectOfType searches the loaded scene on every call, so the lookup is repeated
			// each time the action runs.
			UISceneManager hud = UnityEngine.Object.FindObjectOfType<UISceneManager>();

			if (hud != null)
			{
				hud.Hud.ShowBeatBook(true, false);
			}
			
			return false;
		}
	}
}
