/*
 * Holds the debug console set by AttachConsole and forwards command registration to
 * gtCommandInterpreter, doing both only in debug builds; in other builds Display finds no console.
 */
using UnityEngine;

namespace pellaNo.gtDebug
{
	public static class gtDebugConsole
	{

		static DebugHud debugConsole = null;

		public static void AttachConsole(DebugHud console){
			if (Debug.isDebugBuild) {
				debugConsole = console;
			}
		}

		public static void Display() {
			if(debugConsole != null) {
				debugConsole.SetActive(true);
			}
		}

		public static void AddCommand(string commandName, gtCommandInterpreter.DebugCommandCallback callback){
			if (Debug.isDebugBuild) {
				// Registers with an empty description, so the help list shows only the name.
				gtCommandInterpreter.AddCommand(commandName, string.Empty, callback);
			}
		}
		public static void AddCommand(string commandName, string description, gtCommandInterpreter.DebugCommandCallback callback){
			if (Debug.isDebugBuild) {
				gtCommandInterpreter.AddCommand(commandName, description, callback);
			}
		}
	}
}
