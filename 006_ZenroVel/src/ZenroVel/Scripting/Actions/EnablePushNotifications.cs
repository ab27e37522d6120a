/*
 * Registers for push notifications through the push-notification interface, then records the
 * setting on StarPlayerInfo and returns false. It has no parameters, so its summary is fixed text.
 */
using static GameScript;
using pellaNo;
using Zenmetor;

namespace ZenroVel.Scripting.Actions
{
	[ScriptAction]
    [ScriptCategories( Categories.Utility )]
	public class EnablePushNotifications : ScriptAction
	{
        public EnablePushNotifications()
        {

        }

		public override string GetSummary()
		{
            return "Enable Push Notifications";
		}

		public override ScriptManager.ActionType GetActionType()
		{
            return ScriptManager.ActionType.EnablePushNotifications;
		}

		public override bool Execute( ScriptManager.ScriptInstance instance )
		{
			PlayHavenInterface.RegisterForPushNotifications();
			StarPlayerInfo.Instance.m_sendPushNotifications = true;
		    return false;
		}
	}
}
