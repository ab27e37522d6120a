/*
 * Unlocks or locks a mixtape mode by writing 1 or 0 to a gtVariableTable variable named
 * "unlock_mixtape_" plus the mode's name. For example, "unlock_mixtape_randomized" is set to 1
 * when enabled.
 */
using static GameScript;
using pellaNo;

namespace ZenroVel.Scripting.Actions
{
	[ScriptAction]
    [ScriptCategories( Categories.Utility )]
	public class EnableMixtapeMode : ScriptAction
	{
		public enum Mode
		{
			freestyle = 0,
			randomized
		}
		
		public Mode mode;
		public bool enabled;

        public EnableMixtapeMode()
        {
        }

        public override ScriptManager.ActionType GetActionType()
        {
			return ScriptManager.ActionType.EnableMixtapeMode;
        }

        public override string GetSummary()
        {
            // Reads like "False : freestyle".
            return enabled + " : " + mode;
        }
		
		public override string ParametersAsVerboseString( bool UseMarkup = false )
		{
			var newLine = string.Empty;
			newLine += FormatParameter( "Mode", mode, UseMarkup );
			newLine += FormatParameter( "Enabled", enabled, UseMarkup );
			return (newLine);
		}

		public override bool Execute( ScriptManager.ScriptInstance instance )
		{
			// Stays empty for a mode number outside the enum, and the guard below then skips the
			// write.
			string varname = string.Empty;
			
			switch ( mode )
			{
				case Mode.freestyle:
					varname = "freestyle";
					break;
				case Mode.randomized:
					varname = "randomized";
					break;
			}

            if ( !string.IsNullOrEmpty( varname ) )
			{
				gtVariableTable.SetValue( "unlock_mixtape_" + varname, enabled ? 1 : 0 );
			}

			return false;
		}

    }
}
