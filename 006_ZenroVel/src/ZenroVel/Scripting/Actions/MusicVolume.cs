/*
 * Script action that sets the music volume on the StarMusicManager component of the game manager
 * object. Depending on FadeTime it sets the volume at once or starts a timed fade. Execute does
 * nothing when that component is absent, and it always returns false.
 */
using UnityEngine;
using ZenroVel.Scripting.Types;

namespace ZenroVel.Scripting.Actions
{
	/// <summary>
	/// Changes the music volume to the specified level.
	/// </summary>
	[ScriptCategories(GameScript.Categories.Sound)]
	[ScriptAction]
	public class MusicVolume : GameScript.ScriptAction
	{
		/// <summary>
		/// Target music volume, limited to the 0 to 1 range in the inspector.
		/// </summary>
		[Range(0f, 1f)]
		public float Volume = 1;
		public float FadeTime;

		public override ScriptManager.ActionType GetActionType()
		{
			return ScriptManager.ActionType.MusicVolume;
		}

		public override string GetSummary()
		{
			return string.Format("Volume: {0}", Volume);
		}
		
		public override bool Execute(ScriptManager.ScriptInstance instance)
		{
            StarMusicManager musicManager = pellaNo.Manager.gtGameManager.instance.GetComponent<StarMusicManager>();

            if (musicManager)
            {
                // A FadeTime of 1 or less sets the volume at once. Larger values fade, and
                // FadeTime is divided by 1000 first, so 2500 becomes FadeToVolume(Volume, 2.5).
                if (FadeTime <= 1)
                {
                    musicManager.musicVolume = Volume;
                }
                else
                {
                    musicManager.FadeToVolume(Volume, FadeTime / 1000);
                }
            }

			return false;
		}

        public override string ParametersAsVerboseString(bool UseMarkup = false)
        {
            string ToReturn = string.Empty;
            ToReturn += FormatParameter("Volume", Volume, UseMarkup) + "-";
            ToReturn += FormatParameter("Fade Time", FadeTime, UseMarkup);

            return ToReturn;
        }
	}
}
