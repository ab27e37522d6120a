/*
 * Runs an in-game debug console. Awake fills the device labels, registers this console and a set
 * of text commands, hooks the input field and the engine log callback, and loads the saved command
 * history. Submitted text is echoed, passed to gtCommandInterpreter.ProcessCommand, and its reply
 * is shown; engine log messages are shown the same way. AddText prepends each entry, so the newest
 * text sits at the top of the output, which is capped at 16000 characters. A history of up to 20
 * distinct commands is kept in a file under the persistent data path and walked with the Up and
 * Down handlers.
 */
using System.Collections.Generic;
using pellaNo.Collections;
using pellaNo.Manager;
using pellaNo.Objects;
using pellaNo.UI;
using UnityEngine;
using UnityEngine.UI;
using Zenmetor.Plugins;

namespace pellaNo.gtDebug
{
    public class DebugHud : gtUIObject
    {
        public InputField inputField;
        public gtUIText outputText;
        public gtUIText deviceIdText;
        public gtUIText deviceLanguageText;
        public gtUIText currentLanguageText;
        /// <summary>
        /// Cap on output length; AddText drops the oldest text, which sits at the end, beyond this
        /// many characters.
        /// </summary>
        private const int maxCharacters = 16000;

        private int allowedErrorLevel = 3; //3 for everything
        protected const int kMaxStoredLogs = 200;
        /// <summary>
        /// Set once in Awake; a non-null value makes a later Awake return before registering
        /// anything a second time.
        /// </summary>
        protected gtCommandInterpreter interpreter = null;

        public bool isActive = false;

        /// <summary>
        /// Oldest command first. The cursor below ranges from -1 to Count; Count means one past the
        /// newest entry, where an Up press lands on the newest command.
        /// </summary>
        private List<string> recentCommandsList = new List<string>();
        private int recentCommandsList_pos = 0;
        private List<string> logs;
        private StarDebugCommandManager m_commandManager = new StarDebugCommandManager();
        //Setters
        public void SetActive(bool active) {
            isActive = active;
            SetVisiblity();
        }

        protected virtual void Awake() {
            if (deviceIdText != null) {
                deviceIdText.Start();
                deviceIdText.SetText(AJavaTools.DeviceInfo.GetAndroidID());
            }
        
            // The label is cleared here, and Update replaces it with the zenmetor id each frame
            // once NetworkUserProxy.Instance exists.
            if (deviceLanguageText != null && gtLocalizationManager.DeviceDefaultLanguage != null) {
                deviceLanguageText.Start();
                deviceLanguageText.SetText(string.Empty);
            }
            if (currentLanguageText != null && gtLocalizationManager.CurrentLanguage != null) {
                currentLanguageText.Start();
				currentLanguageText.SetText(string.Format(string.Empty));
            }
            if(this.interpreter != null) {
                return;
			}
            // AttachConsole keeps this instance only in debug builds, so in other builds
            // gtDebugConsole.Display has no console to show.
            gtDebugConsole.AttachConsole(this);
            this.interpreter = new gtCommandInterpreter();
            if (inputField != null) {
                inputField.onEndEdit.AddListener(OnSubmit);
            }
  
            SetVisiblity();
            if(outputText != null) {
                outputText.Start();
            }

            // From here every engine log message is routed to LogCallback and into the output.
            Application.RegisterLogCallback(LogCallback);

            ReadRecentCommands();

            // Clear empties the output and prints the help banner as its first entry.
            Clear();

			//add commands
			gtCommandInterpreter.AddCommand("help", "Display all debug commands", HelpCommands);
            gtCommandInterpreter.AddCommand("clear", "Clear the console", ClearCommands);

            gtCommandInterpreter.AddCommand("addfriend", "Force add a friend without having to wait for friend acceptance", ForceAddFriend);

            gtCommandInterpreter.AddCommand("cpm", "Wipes out all of a player's private messaging history", ClearPrivateMessages);

            gtCommandInterpreter.AddCommand("cpmid", "Wipes out a player's private messaging history for just the specified player id", ClearPrivateMessagesID);

            m_commandManager.Init();
        }

        /// <summary>
        /// Focuses the input field and reads the Version text resource into build_version; if the
        /// resource is missing the value stays empty and Update shows CL: with nothing after it.
        /// </summary>
        private void Start() {
            //Give focus to the input field
            inputField.Select();
            inputField.ActivateInputField();
            TextAsset txt = Resources.Load<TextAsset>("Version");
            if (txt) {
                build_version = txt.text;
            }
        }

        /// <summary>
        /// Rewrites both labels every frame while NetworkUserProxy.Instance exists. Example: app
        /// version A and build text B give "Version:APCL:B".
        /// </summary>
        protected virtual void Update() {
            if (deviceLanguageText != null && NetworkUserProxy.Instance != null){            
                deviceLanguageText.SetText("zenmetor id: " + NetworkUserProxy.Instance.ZenmetorId); 
			}
            if (currentLanguageText != null && NetworkUserProxy.Instance != null){
                string str = "Version:" + gtApplication.GetAppVersion() + "P";
                str += "CL:" + build_version;
                currentLanguageText.SetText(str);
			}
        }

        public void OnSubmit_Click() {
            OnSubmit(inputField.text);
        }

        /// <summary>
        /// Echoes the input, runs it, then echoes the reply; because AddText prepends, the reply
        /// line appears above the echoed command. The field is emptied and refocused so the next
        /// command can be typed at once, and the command is then stored in the history.
        /// </summary>
        protected virtual void OnSubmit(string inputText) {
            if (!isActive || string.IsNullOrEmpty(inputText)) { return; }

            AddText("<b><<</b> " + inputText);

            string outputText= gtCommandInterpreter.ProcessCommand(inputText);

            inputField.text = string.Empty;

            inputField.Select();
            inputField.ActivateInputField();

            AddText("<b>>></b> " + outputText);
            AddRecentCommand(inputText);
        }

        private string build_version = string.Empty;
        /// <summary>
        /// Places the history cursor one past the newest entry, so the next Up press shows the
        /// newest command.
        /// </summary>
        protected virtual void SetVisiblity() {
            recentCommandsList_pos = recentCommandsList.Count;
        }

        /// <summary>
        /// Any read failure, such as a missing file, is swallowed and the current list is kept.
        /// </summary>
        private void ReadRecentCommands() {
            string[] commands = null;
            try {
                commands = System.IO.File.ReadAllLines(System.IO.Path.Combine(StarGameManager.Instance.persistentDataPath, "RecentDebugCommands.txt"));
            }
            catch {
            }

            if (commands != null) {
                recentCommandsList = new List<string>(commands);
            }
        }

        /// <summary>
        /// Write failures are ignored; the list in memory stays current either way.
        /// </summary>
        private void SaveRecentCommands() {
            try {
                System.IO.File.WriteAllLines(System.IO.Path.Combine(StarGameManager.Instance.persistentDataPath, "RecentDebugCommands.txt"), recentCommandsList.ToArray());
            }
            catch {
            }
        }

        /// <summary>
        /// Moves the command to the newest slot: every earlier copy is removed first, so the
        /// history holds no duplicates. Only one entry is added per call, so dropping index 0 once
        /// keeps the list at 20 at most. Example: with 20 distinct entries a new command makes 21
        /// and the oldest is dropped; repeating an existing command removes and re-adds it, keeping
        /// 20.
        /// </summary>
        private void AddRecentCommand(string inputText) {
            if (string.IsNullOrEmpty(inputText)) { return; }

            int idx;
            while ((idx = recentCommandsList.IndexOf(inputText)) != -1) {
                recentCommandsList.RemoveAt(idx);
            }
            recentCommandsList.Add(inputText);

            if (recentCommandsList.Count > 20) {
                recentCommandsList.RemoveAt(0);
            }
            recentCommandsList_pos = recentCommandsList.Count;

            SaveRecentCommands();
        }

        /// <summary>
        /// Steps toward older entries, stopping at index 0. Example: with 3 entries the cursor
        /// starts at 3; Up shows entry 2, then 1, then 0, and further presses stay on 0. The caret
        /// is moved to the end of the restored text.
        /// </summary>
        public void HandleRecentCommand_Up() {
            recentCommandsList_pos--;
            if (recentCommandsList_pos < 0) {
                recentCommandsList_pos = 0;
            }

            if (recentCommandsList_pos < recentCommandsList.Count) {
                inputField.text = recentCommandsList[recentCommandsList_pos];
                inputField.Select();
                inputField.ActivateInputField();
                inputField.selectionAnchorPosition = inputField.text.Length;
                inputField.selectionFocusPosition = inputField.text.Length;
            }
        }
        /// <summary>
        /// Steps toward newer entries but clamps at the last index, so it never returns to the
        /// one-past-end position. With an empty list the cursor becomes -1 and the range check
        /// shows nothing.
        /// </summary>
        public void HandleRecentCommand_Down() {
            recentCommandsList_pos++;
            if (recentCommandsList_pos > recentCommandsList.Count - 1) {
                recentCommandsList_pos = recentCommandsList.Count - 1;
            }

            if (recentCommandsList_pos >= 0 && recentCommandsList_pos < recentCommandsList.Count) {
                inputField.text = recentCommandsList[recentCommandsList_pos];
                inputField.Select();
                inputField.ActivateInputField();
                inputField.selectionAnchorPosition = inputField.text.Length;
                inputField.selectionFocusPosition = inputField.text.Length;
            }
		}

        /// <summary>
        /// Prepends str with a newline, so the newest entry comes first and the oldest text is the
        /// part cut when over the limit. The rect height is then set to the text's preferred height
        /// so the whole output is laid out.
        /// </summary>
        private void AddText(string str, int type = -1)
        {
            if (outputText == null) { return; }

            //Just append the text in question to the front ONCE to save time from looping through strings
            str = str + "\n" + outputText.text.text;
            
            if (str.Length > maxCharacters) {
                // After the cut at 16000 characters, text is trimmed back to the last newline, if
                // there is one, so no partial line remains.
                str = str.Remove(maxCharacters);
                int lastNewline = str.LastIndexOf('\n');
                if (lastNewline >= 0) {
                    str = str.Remove(lastNewline);
                }
            }

            outputText.text.text = str;

            Vector2 sd = outputText.rectTransform.sizeDelta;
            sd.y = outputText.text.preferredHeight;
            outputText.rectTransform.sizeDelta = sd;
        }

        /// <summary>
        /// Empties the output and collapses its height to 0; with showHelpText the help banner
        /// becomes the only entry.
        /// </summary>
        private void Clear(bool showHelpText = true) {
            if (outputText == null || outputText.text == null) { return; }

            outputText.text.text = string.Empty;

            Vector2 sd = outputText.rectTransform.sizeDelta;
            sd.y = 0;
            outputText.rectTransform.sizeDelta = sd;

            if (showHelpText) {
                AddText("<color=#00ff00ff><b>---------\nType 'help' for the list of commands\n---------\n</b></color>");
            }
        }

        private string HelpCommands(int commandName, string[] args) {
            return "<b>Help: </b> \n\t" + gtCommandInterpreter.ListCommands();
        }

        private string ClearCommands(int commandName, string[] args){
            Clear();
            return "Cleared";
        }

        private string DumpLogCommand(int commandName, string[] args) {
            Clear(false);
            for (int i = logs.Count - 1; i >= 0; --i) {
                AddText(logs[i]);
            }
            return "Log";
        }

        private string WipeSave(int commandName, string[] args) {
            StarGameManager.Instance.WipeSave(true);
            return "Save wiped. Now restarting...";
        }

        /// <summary>
        /// Only args[0] is used. Because RunCommand splits on single spaces, "addfriend  x" with
        /// two spaces gives an empty args[0] and is rejected.
        /// </summary>
        private string ForceAddFriend(int commandName, string[] args)
        {
            if (args.Length == 0)
            {
                return "addfriend not given a friend to add";
            }
            else if (!string.IsNullOrEmpty(args[0]))
            {
                StarPlayerInfo.Instance.AddLocalFriendPlayerId(args[0]);

                return "Added friend " + args[0];
            }

            return "addfriend not given a friend to add";
        }

        private string ClearPrivateMessages(int commandName, string[] args)
        {
            StarPrivateMessagingHistory.Instance.ClearMessages(null);

            return "clearprivatemessages cleared private messaging history";
        }

		/// <summary>
		/// Same argument rule as ForceAddFriend; the id is passed to ClearMessages, where
		/// ClearPrivateMessages passes null.
		/// </summary>
		private string ClearPrivateMessagesID(int commandName, string[] args)
		{
			if (args.Length == 0)
			{
				return "clearprivatemessagesid not given a player id to clear history for";
			}
			else if (!string.IsNullOrEmpty(args[0]))
			{
				StarPrivateMessagingHistory.Instance.ClearMessages( args[0] );

				return "Cleared messaging history for " + args[0];
			}

			return "clearprivatemessagesid not given a player id to clear history for";
		}

        /// <summary>
        /// Assert and Exception entries add the stack trace first and then the message, so with
        /// prepending the message shows above its trace.
        /// </summary>
        private void LogCallback(string message, string stackTrace, LogType type)
        {
            if (type == LogType.Log)            {
                AddText(message);
            }
            if (type == LogType.Warning)            {
                AddText(message, 2);
            }
            if (type == LogType.Error)            {
                AddText(message, 1);
            }
            if (type == LogType.Assert || type == LogType.Exception)            {
                AddText(stackTrace);
                AddText(message, 1);
            }
        }
    }
}
