/*
 * Script action that queues a blocking phone notification with GameNotificationManager, which
 * opens the phone for a character when the queue runs it. Execute builds an OpenPhoneData from
 * CharacterId, Identifier and the script name, then wraps it in a PhoneNotification carrying the
 * location flags. When that notification runs, it checks the trigger checkpoint, locks camera and
 * avatar input, and raises the open event. It then waits for PhoneClosed, and can also show a
 * dialogue picked by GetTextForDialog.
 */
using UnityEngine;
using ZenroVel.Scripting.Types;
using static Utilities;
using pellaNo;
using pellaNo.Manager;
using pellaNo.Objects;

namespace ZenroVel.Scripting.Actions
{
	/// <summary>
	/// Open phone with specified character dialog.
	/// </summary>
	[ScriptCategories(GameScript.Categories.Dialogue)]
	[ScriptAction]
	public class OpenPhone : GameScript.ScriptAction
	{
		/// <summary>
		/// Copied onto the notification as AllowInterior, AllowExterior and AllowCrib.
		/// </summary>
		public bool AllowInterior = true;
		public bool AllowExterior = true;
		public bool AllowCrib = true;
		public string CharacterId;
        public string Identifier;
		public GameNotificationType NotificationType;
		
		public override ScriptManager.ActionType GetActionType()
		{
			return ScriptManager.ActionType.ShowPhone;
		}

		public override string GetSummary()
		{
			return string.Format("Character: {0}", CharacterId);
		}
		
		public override bool Execute(ScriptManager.ScriptInstance instance)
		{
			// While a transition to a different scene is pending, the action returns false without
			// queuing anything.
			if (!string.IsNullOrEmpty(TransitionSceneLoader.GetSceneToLoad()) && TransitionSceneLoader.GetSceneToLoad() != Application.loadedLevelName)
			{
				return false;
			}

			string ToComm = CharacterId;

			// For procedural scripts the character ID is filled in through StringPopulate, using
			// the name of the first quest package.
			if (instance != null && instance.script.IsForProcedural)
			{
				ToComm = ProceduralsManager.StringPopulate(instance.script.questPackages[0].name, ToComm);
			}

			OpenPhoneData PhoneData = new OpenPhoneData(ToComm, Identifier, instance.scriptName);
			
			PhoneNotification Notification = new PhoneNotification(PhoneData, instance);
			Notification.AllowInterior = AllowInterior;
			Notification.AllowExterior = AllowExterior;
			Notification.AllowCrib = AllowCrib;
			Notification.NotificationType = NotificationType;

			GameNotificationManager.Instance.AddGameNotification(Notification);
			
			// Returns true only on this path, after a notification has been queued.
			return true;
		}

        public override string ParametersAsVerboseString(bool UseMarkup = false)
        {
            string ToReturn = string.Empty;
            ToReturn += FormatParameter("Character ID", CharacterId, UseMarkup);

            return ToReturn;
        }

		public class OpenPhoneData
		{
			public readonly string characterID;
            public readonly string identifier;
            public readonly string scriptName;
			
			public OpenPhoneData(string characterID, string identifier, string scriptName)
			{
				this.characterID = characterID;
                this.identifier = identifier;
                this.scriptName = scriptName;
			}
		}

		/// <summary>
		/// Notification that stays unfinished until the phone has been closed and the base
		/// notification also reports done.
		/// </summary>
		private class PhoneNotification : GameNotificationManager.BlockingScriptNotification
		{
			protected OpenPhoneData m_phoneData;
			
			protected bool m_phoneClosed;

			public PhoneNotification(OpenPhoneData phoneData, ScriptManager.ScriptInstance instance) : base(instance)
			{
				m_phoneData = phoneData;
			}
			
			public override void Execute()
			{
				// If the script's trigger for this block no longer accepts the current checkpoint,
				// the notification marks itself closed and finishes through base.Execute. The
				// phone is never shown in that case.
				if (m_scriptInstance.script != null && m_scriptInstance.script.Triggers.Count > m_scriptInstanceBlockID)
				{
					if (!m_scriptInstance.script.Triggers[m_scriptInstanceBlockID].IsCheckpointValid(m_scriptInstance.script.GetCurrentCheckpoint()))
					{
						m_phoneClosed = true;
						base.Execute();
						return;
					}
				}

				StarTravelWindow.StaticClose();

				GameObject Avatar = ScriptManager.Instance.GetCharacterForScript(null, "player_avatar");

				if (Avatar == null)
				{
				}
				else
				{
					// Only the first StarSimpleTapGesture found on the avatar, including inactive
					// children, is disabled.
					StarSimpleTapGesture[] TapGestures = Avatar.GetComponentsInChildren<StarSimpleTapGesture>(true);
					if(TapGestures.Length > 0)
					{
						TapGestures[0].enabled = false;
					}
				}

				//We need to disable input for the camera here
				GameObject CameraObject = Camera.main.gameObject;
				PriveniaCameraController CameraController = CameraObject.GetComponent<PriveniaCameraController>();
				if(CameraController != null)
				{
					CameraController.InputEnabled = false;
				}
				else
				{
					// Falls back to the first StarIsoPanner only when the camera has no
					// PriveniaCameraController.
					StarIsoPanner[] CameraGestures = CameraObject.GetComponents<StarIsoPanner>();
					if(CameraGestures.Length > 0)
					{
						CameraGestures[0].enabled = false;
					}
				}

				// Hides the lower HUD and raises a player lock-state change with true before the
				// phone opens.
				gtGameManager.instance.EventHandler.Raise(new gtEvent(EDisplayHud_Type.HideLowerHud, null));
				gtGameManager.instance.EventHandler.Raise(new gtEvent(EPlayer_Type.LockStateChange, true));
			
				gtGameManager.instance.EventHandler.AddCallback(EPhoneUpdate_Type.PhoneClosed, OnPhoneClosed, null, true);
				
				gtGameManager.instance.EventHandler.Raise(new gtEvent(EPhoneUpdate_Type.OpenPhoneNotification, m_phoneData));
			
				// Reads the OpenPhone action at the instance's current position to decide between
				// showing a dialogue and finishing through base.Execute. When a dialogue is
				// created, base.Execute is not called here.
				if (((OpenPhone)m_scriptInstance.actionList[m_scriptInstance.pos]).ShowDialogue)
				{
					string dialogText = ((OpenPhone) m_scriptInstance.actionList[m_scriptInstance.pos]).GetTextForDialog();
					ScriptDialogueManager.CreateDialogue(m_scriptInstance, dialogText, dialogBoxSkinType.Normal, new ScriptDialogueManager.PhonePositionInfo());
				}
				else
				{
					base.Execute();	
				}
			}

			public override bool IsDone()
			{
				return m_phoneClosed && base.IsDone();
			}

			/// <summary>
			/// Sets the closed flag that IsDone needs, and removes the callbacks registered for
			/// PhoneClosed.
			/// </summary>
			protected void OnPhoneClosed(gtEvent pEvent)
			{
				m_phoneClosed = true;

				gtGameManager.instance.EventHandler.RemoveCallbacks(EPhoneUpdate_Type.PhoneClosed);
			}
		}

		/// <summary>
		/// Text is the dialogue shown normally. FailText replaces it when StyleCheck is on and the
		/// player's style is below the project's StyleThreshold.
		/// </summary>
		public string Text;
		public string FailText;
		public bool StyleCheck;
		public int StyleCheckProjectId;

		public bool ShowDialogue;
		[UnityEngine.HideInInspector]
		public int DialogueOptionsCounter { get; set; }
		
		/// <summary>
		/// Example: with a threshold of 50, a style of 40 returns FailText, while a style of 50
		/// returns Text. If the project is not found, Text is returned.
		/// </summary>
		protected string GetTextForDialog()
		{
			if (StyleCheck)
			{
				TelrotecProject project = gtSingleton<TelrotecProjectManager>.Instance.GetProject(StyleCheckProjectId);

				if (project != null)
				{
					StarPlayerInfo info = StarPlayerInfo.Instance;

					bool isStylish = info.m_CurStyle >= project.StyleThreshold;

					if(!isStylish)
					{
						return FailText;
					}
				}
			}
			
			return Text;
		}
	}
}
