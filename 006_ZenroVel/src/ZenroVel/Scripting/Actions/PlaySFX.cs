/*
 * Script action that plays a named event sound through StarSFXManager at the given volume,
 * optionally looped. When SendTrigger is set and the sound does not loop, it starts a
 * ScriptManager coroutine. That coroutine waits for the sound's length and then queues an
 * OnSFXComplete script trigger with TriggerId. An empty SoundEffect makes the action do nothing,
 * and it always returns false.
 */
using ZenroVel.Scripting.Types;
using UnityEngine;
using UnityEngine.Audio;
using System;

namespace ZenroVel.Scripting.Actions
{
	/// <summary>
	/// Play specified SFX.
	/// </summary>
	[ScriptAction]
	[ScriptCategories(GameScript.Categories.Sound)]
	public class PlaySFX : GameScript.ScriptAction
	{
		public string SoundEffect = string.Empty;
		public bool Loop = false;
		public AudioMixerGroup outputGroup;
		/// <summary>
		/// Playback volume passed to PlayEventSFX, limited to the 0 to 1 range in the inspector.
		/// </summary>
		[Range(0f, 1f)]
		public float Volume = 1;
		
		public bool SendTrigger = false;
		public string TriggerId = string.Empty;

		public override ScriptManager.ActionType GetActionType()
		{
			return ScriptManager.ActionType.PlaySFX;
		}

		public override string GetSummary()
		{
			return string.Format("SFX: {0}", SoundEffect);
		}
		
		public override bool Execute(ScriptManager.ScriptInstance instance)
		{
			if (string.IsNullOrEmpty(SoundEffect)) { return false; }

			// Queues OnSFXComplete with TriggerId and an empty third argument, but only if a
			// ScriptManager still exists when the wait ends.
			Action doneAction = () => 
			{
				if (ScriptManager.Instance != null)
				{
					ScriptManager.Instance.QueueScriptTrigger(ScriptManager.TriggerType.OnSFXComplete, TriggerId, string.Empty);
				}
			};

			if (StarSFXManager.Exists() == true)
			{
				StarSFXManager.Instance.PlayEventSFX(SoundEffect, Loop, Volume); 
			}
			else
			{
				ScriptManager.Instance.LogScriptWarning("The SFX manager doesn't exist", instance);
			}

			// A looping sound has no end, so the completion trigger is only scheduled for
			// non-looping sounds.
			if (SendTrigger && !Loop)
			{
				ScriptManager.Instance.StartCoroutine(ScriptManager.WaitForTime(StarSFXManager.Instance.GetEventSFXLength(SoundEffect), doneAction));
			}
			
			return false;
		}

        public override string ParametersAsVerboseString(bool UseMarkup = false)
        {
            string ToReturn = string.Empty;
            ToReturn += FormatParameter("Sound Effect", SoundEffect, UseMarkup) + "-";
            ToReturn += FormatParameter("Loop", Loop, UseMarkup) + "-";
            ToReturn += FormatParameter("Send Trigger", SendTrigger, UseMarkup) + "-";
            ToReturn += FormatParameter("Trigger ID", TriggerId, UseMarkup);

            return ToReturn;
        }
    }
}
