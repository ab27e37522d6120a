/*
 * Enables or disables hub menu buttons. Execute takes one App, or all of them, and SetButtonState
 * maps each App to a MainMenu.Option before calling MainMenu.SetButtonState. The static EnableAll
 * sets six options directly, without the App mapping.
 */
using static GameScript;
using pellaNo;
using pellaNo.Objects;

namespace ZenroVel.Scripting.Actions
{
	[ScriptAction]
    [ScriptCategories( Categories.Utility )]
	public class EnableApp : ScriptAction
	{
        public enum App
		{
            All,
			Contacts,
            Beatbook,
            Messages,
			Songbook,
            QuickChat,
            PrivateMessaging,
		}
		
        /// <summary>
        /// Unassigned, it holds All (value 0), which Execute expands into every other App.
        /// </summary>
        public App dispConfig;
        public bool enabled = true;
		
		public EnableApp()
		{
		}
		
		public override ScriptManager.ActionType GetActionType()
		{
			return ScriptManager.ActionType.DisplayHubMenuComponents;
		}
		
		public override string GetSummary()
		{
			// Reads like "True : Beatbook".
			return enabled + " : " + dispConfig;
		}

        public override string ParametersAsVerboseString(bool UseMarkup = false)
        {
			var newLine = string.Empty;
			newLine += FormatParameter("Type", dispConfig, UseMarkup);
			newLine += FormatParameter("Enabled", enabled, UseMarkup);
            return (newLine);
        }

		public override bool Execute( ScriptManager.ScriptInstance instance )
		{
            if (dispConfig == App.All)
            {
                // All walks Contacts through PrivateMessaging, so every app is included in the
                // loop.
                for (int i = (int)(dispConfig + 1); i <= (int)App.PrivateMessaging; i++)
                {
                    // The loop relies on All being first in App and PrivateMessaging being last. A
                    // value added after PrivateMessaging would be left out.
                    SetButtonState((App)i, enabled);
                }
            }
            else
            {
                SetButtonState(dispConfig, enabled);                
            }

            return false;
		}

        private void SetButtonState(App button, bool enabled)
        {
            // Option.Count means "no mapping", so All, or any App without a case, reaches no
            // button.
            MainMenu.Option optionOff = MainMenu.Option.Count;
            switch(button)
            {
                case App.Contacts:
                    optionOff = MainMenu.Option.Contacts;
                    break;
                case App.Beatbook:
                    optionOff = MainMenu.Option.Beatbook;
                    break;
                case App.Messages:
                    // The names cross here: App.Messages drives Option.Notices, and
                    // App.PrivateMessaging drives Option.Messages.
                    optionOff = MainMenu.Option.Notices;
                    break;
                case App.PrivateMessaging:
                    optionOff = MainMenu.Option.Messages;
                    break;
                case App.Songbook:
                    optionOff = MainMenu.Option.Songbook;
                    break;
                case App.QuickChat:
                    optionOff = MainMenu.Option.Quickchat;
                    break;
            }
            if (optionOff != MainMenu.Option.Count)
            {
                MainMenu.SetButtonState(optionOff, enabled);                
            }
        }

        /// <summary>
        /// Static, so callers need no action instance. It covers the same six options that All
        /// reaches through SetButtonState.
        /// </summary>
        public static void EnableAll(bool enabled)
        {
            MainMenu.SetButtonState( MainMenu.Option.Contacts, enabled );
            MainMenu.SetButtonState( MainMenu.Option.Beatbook, enabled);
            MainMenu.SetButtonState( MainMenu.Option.Messages, enabled );
            MainMenu.SetButtonState( MainMenu.Option.Notices, enabled );
            MainMenu.SetButtonState( MainMenu.Option.Songbook, enabled);
            MainMenu.SetButtonState( MainMenu.Option.Quickchat, enabled );
        }
	}
}
