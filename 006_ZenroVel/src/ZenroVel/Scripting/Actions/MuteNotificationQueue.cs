/*
 * Script action that mutes the GameNotificationManager queue when the manager exists, and always
 * returns false.
 */
using UnityEngine;
using ZenroVel.Scripting.Types;

namespace ZenroVel.Scripting.Actions
{
	/// <summary>
	/// Mutes the GameNotification queue
	/// </summary>
	[ScriptCategories(GameScript.Categories.Dialogue)]
	[ScriptAction]
	public class MuteNotificationQueue : GameScript.ScriptAction
	{
		public override ScriptManager.ActionType GetActionType()
		{
			return ScriptManager.ActionType.MuteNotificationQueue;
		}

		public override string GetSummary()
		{
			return string.Empty;
		}
		
		public override bool Execute(ScriptManager.ScriptInstance instance)
		{
			// Checking Exists first means a scene without the manager skips the mute instead of
			// reaching Instance.
			if (GameNotificationManager.Exists)
			{
				GameNotificationManager.Instance.Mute();
			}
			return false;
		}
	}
}
