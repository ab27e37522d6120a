/*
 * Holds one command parsed from a JSON object: the "cmd" entry becomes its name and every other
 * entry becomes a parameter read through GetParameter.
 */
using System;
using System.Collections.Generic;

namespace pellaNo.Objects
{
	/// <summary>
	/// gtCommand. A single command in the command buffer.
	/// </summary>
	public class gtCommand : gtObject
	{		
		string name;		
		Dictionary<string, object> parameters;	
		
		public string Name
		{
			get
			{
				return name;
			}
		}
		
		public Dictionary<string, object> Parameters
		{
			get 
			{
				return parameters;
			}
		}
		
		public BlErrorCode Init( Dictionary<string, object> jsonCmd )
		{
			// no 'cmd' key
			if( !jsonCmd.ContainsKey("cmd") )
			{
				return BlErrorCode.kBadData;
			}
			
			// A non-string "cmd" value makes this cast throw. The key is removed from the caller's
			// dictionary itself, and the remaining entries are copied into a new one.
			name = (string)jsonCmd["cmd"];
			jsonCmd.Remove ("cmd");
			parameters = new Dictionary<string, object>(jsonCmd);
			
			return BlErrorCode.kSuccess;
		}
		
		public object GetParameter(string key)
		{
			// A missing key throws, and the message names both the key and the command.
			if( !parameters.ContainsKey(key) )
			{
				throw new Exception( string.Format("Cannot find parameter \"{0}\" in the command with name \"{1}\"",
					key, name) );
			}
			return parameters[key];
		}
	} // class
	
	
} // namespace pellaNo.Objects
