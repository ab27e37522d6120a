/*
 * Turns a chosen HUD display setting into a gtEvent raised on the game manager's event handler,
 * with a null payload. Execute maps each HudDisplayConfiguration case to the same-named
 * EDisplayHud_Type value one case at a time. Listeners then decide what actually shows or hides,
 * and the action returns false.
 */
using static GameScript;
using pellaNo;

namespace ZenroVel.Scripting.Actions
{
	[ScriptAction]
    [ScriptCategories( Categories.Utility )]
	public class DisplayHudComponents : ScriptAction
	{
        /// <summary>
        /// A value here only has an effect through its own case in Execute. This enum's numbering
        /// is never passed on, so reordering it does not change which EDisplayHud_Type a case
        /// raises.
        /// </summary>
        public enum HudDisplayConfiguration
		{
            HideAll,
            ShowStreetCred,
            ShowCurrency,
            ShowCash,
            ShowCrib,
            ShowCrowns,
            ShowEnergy,
            ShowInspiration,
			ShowFans,
            ShowTravel,
            ShowObjectives,
            ShowClothingShop,
            HideChat,
            ShowChat,
            ShowQuickChatBtn,
            ShowBeatbookBtn,
			HideFans,
		}
		
        /// <summary>
        /// Unassigned, it holds HideAll, the first value. It is read by Execute, GetSummary and
        /// ParametersAsVerboseString.
        /// </summary>
        public HudDisplayConfiguration dispConfig;

		public string TriggerId = string.Empty;

		public DisplayHudComponents()
		{
		}
		
		public override ScriptManager.ActionType GetActionType()
		{
			return ScriptManager.ActionType.DisplayHudComponents;
		}
		
		public override string GetSummary()
		{
            // Formats the enum name, for example "Display: ShowCash".
            return string.Format("Display: {0}", dispConfig);
		}

        /// <summary>
        /// Produces a single "Type" entry with no separator after it.
        /// </summary>
        public override string ParametersAsVerboseString(bool UseMarkup = false)
        {
			var newLine = string.Empty;
			newLine += FormatParameter("Type", dispConfig, UseMarkup);
            return (newLine);
        }

		public override bool Execute( ScriptManager.ScriptInstance instance )
		{
            // Each branch builds a new gtEvent with a null payload, so listeners receive only the
            // display type.
            switch (dispConfig)
            {
                case HudDisplayConfiguration.HideAll:
                    pellaNo.Manager.gtGameManager.instance.EventHandler.Raise(new pellaNo.gtEvent(pellaNo.EDisplayHud_Type.HideAll, null));
                    break;
                case HudDisplayConfiguration.HideChat:
                    pellaNo.Manager.gtGameManager.instance.EventHandler.Raise(new pellaNo.gtEvent(pellaNo.EDisplayHud_Type.HideChat, null));
                    break;
                case HudDisplayConfiguration.ShowChat:
                    pellaNo.Manager.gtGameManager.instance.EventHandler.Raise(new pellaNo.gtEvent(pellaNo.EDisplayHud_Type.ShowChat, null));
                    break;
                case HudDisplayConfiguration.ShowClothingShop:
                    pellaNo.Manager.gtGameManager.instance.EventHandler.Raise(new pellaNo.gtEvent(pellaNo.EDisplayHud_Type.ShowClothingShop, null));
                    break;
                case HudDisplayConfiguration.ShowCurrency:
                    pellaNo.Manager.gtGameManager.instance.EventHandler.Raise(new pellaNo.gtEvent(pellaNo.EDisplayHud_Type.ShowCurrency, null));
                    break;
                case HudDisplayConfiguration.ShowCash:
                    pellaNo.Manager.gtGameManager.instance.EventHandler.Raise(new pellaNo.gtEvent(pellaNo.EDisplayHud_Type.ShowCash, null));
                    break;
                case HudDisplayConfiguration.ShowCrowns:
                    pellaNo.Manager.gtGameManager.instance.EventHandler.Raise(new pellaNo.gtEvent(pellaNo.EDisplayHud_Type.ShowCrowns, null));
                    break;
                case HudDisplayConfiguration.ShowEnergy:
                    pellaNo.Manager.gtGameManager.instance.EventHandler.Raise(new pellaNo.gtEvent(pellaNo.EDisplayHud_Type.ShowEnergy, null));
                    break;
                case HudDisplayConfiguration.ShowFans:
                    pellaNo.Manager.gtGameManager.instance.EventHandler.Raise(new pellaNo.gtEvent(pellaNo.EDisplayHud_Type.ShowFans, null));
                    break;
                case HudDisplayConfiguration.HideFans:
                    pellaNo.Manager.gtGameManager.instance.EventHandler.Raise(new pellaNo.gtEvent(pellaNo.EDisplayHud_Type.HideFans, null));
                    break;
                case HudDisplayConfiguration.ShowInspiration:
                    pellaNo.Manager.gtGameManager.instance.EventHandler.Raise(new pellaNo.gtEvent(pellaNo.EDisplayHud_Type.ShowInspiration, null));
                    break;
                case HudDisplayConfiguration.ShowStreetCred:
                    pellaNo.Manager.gtGameManager.instance.EventHandler.Raise(new pellaNo.gtEvent(pellaNo.EDisplayHud_Type.ShowStreetCred, null));
                    break;
                case HudDisplayConfiguration.ShowTravel:
                    pellaNo.Manager.gtGameManager.instance.EventHandler.Raise(new pellaNo.gtEvent(pellaNo.EDisplayHud_Type.ShowTravel, null));
                    break;
                case HudDisplayConfiguration.ShowQuickChatBtn:
                    pellaNo.Manager.gtGameManager.instance.EventHandler.Raise(new pellaNo.gtEvent(pellaNo.EDisplayHud_Type.ShowQuickChatBtn, null));
                    break;
                case HudDisplayConfiguration.ShowBeatbookBtn:
                    pellaNo.Manager.gtGameManager.instance.EventHandler.Raise(new pellaNo.gtEvent(pellaNo.EDisplayHud_Type.ShowBeatbookBtn, null));
                    break;
                case HudDisplayConfiguration.ShowCrib:
                    pellaNo.Manager.gtGameManager.instance.EventHandler.Raise(new pellaNo.gtEvent(pellaNo.EDisplayHud_Type.ShowCrib, null));
                    break;

                // Values not matched above end here and raise nothing, including a number outside
                // the enum.
                default:
                    break;
            }
			

		    return false;
		}
		
	}

}
