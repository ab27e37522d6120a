/*
 * Keeps a table of named debug commands keyed by gtHelpers.Hash of the lowercased name and runs
 * them from a line of text. The first constructed instance becomes the static instance used by
 * AddCommand, ListCommands and ProcessCommand; each of these checks a local enable flag and that
 * instance before touching the table. ProcessCommand hands the line to RunCommand, which splits it
 * into a name and arguments and calls the stored callback with the hash and the arguments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using pellaNo.Collections;

namespace pellaNo.gtDebug
{
    public class gtCommandInterpreter
    {
        public delegate string DebugCommandCallback(int commandName, string[] args);

        class DebugCommands
        {
            public string name;
            public string description;
            public DebugCommandCallback callback;
        }

        static gtCommandInterpreter instance = null;
        gtHashTable<DebugCommands> commands;

        //Constructor
        public gtCommandInterpreter()
        {
            // Only the first instance sets the static field and creates the table; later instances
            // keep a null table and the static methods never reach them.
            if (instance != null) { return; }

            instance = this;

            commands = new gtHashTable<DebugCommands>();
        }

        public static void AddCommand(string commandName, string description, DebugCommandCallback callback)
        {
            bool commandsEnabled = false;
            if (instance == null || commandsEnabled == false) { return; }

            DebugCommands dbgCmd = new DebugCommands();
            dbgCmd.name = commandName.ToLower();
            dbgCmd.description = description;
            dbgCmd.callback = callback;

            // Names are lowercased before hashing, so lookup ignores case; the indexer replaces
            // any entry already stored under the same hash.
            instance.commands[gtHelpers.Hash(dbgCmd.name)] = dbgCmd;
        }

        public static string ListCommands()
        {
            bool commandsEnabled = false;
            if (instance == null || commandsEnabled == false) { return "no commands"; }

            string ret = string.Empty;

            var commandList = new List<DebugCommands>();
            foreach (System.Collections.DictionaryEntry kvp in instance.commands){
                commandList.Add((DebugCommands)kvp.Value);
            }

            // Sorted by name so the help output does not follow hash-table order.
            commandList.Sort(delegate (DebugCommands x, DebugCommands y)
            {
                return x.name.CompareTo(y.name);
            });

            foreach (var value in commandList)
            {
                ret += string.Format("<color=#00ff00ff>{0}</color> - {1}\n\t",
                    value.name, value.description);
            }

            return ret;
        }

        public static string ProcessCommand(string input)
        {
            bool commandsEnabled = false;
            if (instance == null || commandsEnabled == false) { return "Command not found"; }

            return instance.RunCommand(input);
        }

        private string RunCommand(string input)
        {
            if (string.IsNullOrEmpty(input)) { return "Command not found"; }

            // Splits on single spaces: "cpmid 42" gives name "cpmid" and args ["42"]; consecutive
            // spaces produce empty arguments.
            string[] args = input.Split(' ');
            int hashedCommandName = gtHelpers.Hash(args[0].ToLower());
            //skip the first element
            args = args.Skip(1).ToArray<string>();

            if (commands.ContainsKey(hashedCommandName)){
                DebugCommands command = commands[hashedCommandName];
                if (command.callback != null)
                {
                    return command.callback(hashedCommandName, args);
                }

                return "Callback missing";
            }

            return "Command not found";
        }
    }
}
