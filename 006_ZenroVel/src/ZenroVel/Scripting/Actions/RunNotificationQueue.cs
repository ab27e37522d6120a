/*
 * Script action that raises an EGameNotification_Type.RunQueue event with no payload through the
 * game manager's event handler. Running the queue is left to the listeners of that event, and the
 * action always returns false.
 */
using UnityEngine;
using ZenroVel.Scripting.Types;
using pellaNo;
using pellaNo.Manager;

namespace ZenroVel.Scripting.Actions
{
	/// <summary>
	/// Actually Runs a GameNotification
	/// </summary>
	[ScriptAction]
	[ScriptCategories(GameScript.Categories.Dialogue)]
	public class RunNotificationQueue : GameScript.ScriptAction
	{
		public override ScriptManager.ActionType GetActionType()
		{
			return ScriptManager.ActionType.RunNotificationQueue;
		}

		public override string GetSummary()
		{
			return string.Empty;
		}
		
		public override bool Execute(ScriptManager.ScriptInstance instance)
		{
            gtGameManager.instance.EventHandler.Raise(new gtEvent(EGameNotification_Type.RunQueue, null));
			return false;
		}
	}
}
