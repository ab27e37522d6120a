/*
 * Turns a chosen HUD enable setting into a gtEvent raised on gtGameManager.instance.EventHandler,
 * carrying one EEnableHud_Type value and a null payload. Execute's switch pairs each
 * HudEnableConfiguration case with its EEnableHud_Type by an explicit case, so the order of the
 * two enums can differ without changing which event is raised. Listeners act on the event, and the
 * action returns false whatever it raised.
 */
using static GameScript;
using pellaNo;
using pellaNo.Manager;

namespace ZenroVel.Scripting.Actions
{
    [ScriptAction]
    [ScriptCategories( Categories.Utility )]
    public class EnableHudComponents : ScriptAction
    {
        /// <summary>
        /// Values come in Enable/Disable pairs. A new value has no effect until Execute has a case
        /// for it.
        /// </summary>
        public enum HudEnableConfiguration
        {
            EnableAll,
            DisableAll,
            EnableClothingShop,
            DisableClothingShop,
            EnableCash,
            DisableCash,
            EnableCrowns,
            DisableCrowns,
            EnableEnergy,
            DisableEnergy,
            EnableFans,
            DisableFans,
            EnableObjectives,
            DisableObjectieves,
            EnableStreetCred,
            DisableStreetCred,
            EnableTravel,
            DisableTravel,
            EnableHub,
            DisableHub,
            EnableLocations,
            DisableLocations,
            EnableCribShop,
            DisableCribShop,

            EnableSales,
            DisableSales,

            EnableChat,
            DisableChat,

            EnableBeatbookBtn,
            DisableBeatbookBtn,

            EnableQuickChat,
            DisableQuickChat,
        }

        /// <summary>
        /// Defaults to DisableAll rather than the first member, so a new action raises DisableAll
        /// unless it is changed.
        /// </summary>
        public HudEnableConfiguration enableConfig = HudEnableConfiguration.DisableAll;

        public string TriggerId = string.Empty;

        public EnableHudComponents()
        {

        }

        public override ScriptManager.ActionType GetActionType()
        {
            return ScriptManager.ActionType.EnableHudComponents;
        }

        public override string GetSummary()
        {
            // For example "Enable: DisableCash".
            return string.Format( "Enable: {0}", enableConfig );
        }

        /// <summary>
        /// Only the configuration is listed.
        /// </summary>
        public override string ParametersAsVerboseString(bool UseMarkup = false)
        {
            var newLine = string.Empty;
            newLine += FormatParameter("Type", enableConfig, UseMarkup);

            return (newLine);
        }

        public override bool Execute(ScriptManager.ScriptInstance instance)
        {
            // A value with no matching case, or a number outside the enum, leaves the switch
            // without raising an event.
            switch (enableConfig)
            {
                case HudEnableConfiguration.EnableAll:
                    // Each case creates a new gtEvent with a null payload, so listeners get only
                    // the type to act on.
                    gtGameManager.instance.EventHandler.Raise(new gtEvent(EEnableHud_Type.EnableAll, null));
                    break;
                case HudEnableConfiguration.DisableAll:
                    gtGameManager.instance.EventHandler.Raise(new gtEvent(EEnableHud_Type.DisableAll, null));
                    break;
                case HudEnableConfiguration.EnableClothingShop:
                    gtGameManager.instance.EventHandler.Raise(new gtEvent(EEnableHud_Type.EnableClothingShop, null));
                    break;
                case HudEnableConfiguration.DisableClothingShop:
                    gtGameManager.instance.EventHandler.Raise( new gtEvent( EEnableHud_Type.DisableClothingShop, null ) );
                    break;
                case HudEnableConfiguration.EnableCash:
                    gtGameManager.instance.EventHandler.Raise(new gtEvent(EEnableHud_Type.EnableCash, null));
                    break;
                case HudEnableConfiguration.DisableCash:
                    gtGameManager.instance.EventHandler.Raise(new gtEvent(EEnableHud_Type.DisableCash, null));
                    break;
                case HudEnableConfiguration.EnableCrowns:
                    gtGameManager.instance.EventHandler.Raise(new gtEvent(EEnableHud_Type.EnableCrowns, null));
                    break;
                case HudEnableConfiguration.DisableCrowns:
                    gtGameManager.instance.EventHandler.Raise(new gtEvent(EEnableHud_Type.DisableCrowns, null));
                    break;
                case HudEnableConfiguration.EnableEnergy:
                    gtGameManager.instance.EventHandler.Raise(new gtEvent(EEnableHud_Type.EnableEnergy, null));
                    break;
                case HudEnableConfiguration.DisableEnergy:
                    gtGameManager.instance.EventHandler.Raise(new gtEvent(EEnableHud_Type.DisableEnergy, null));
                    break;
                case HudEnableConfiguration.EnableFans:
                    gtGameManager.instance.EventHandler.Raise(new gtEvent(EEnableHud_Type.EnableFans, null));
                    break;
                case HudEnableConfiguration.DisableFans:
                    gtGameManager.instance.EventHandler.Raise(new gtEvent(EEnableHud_Type.DisableFans, null));
                    break;
                case HudEnableConfiguration.EnableStreetCred:
                    gtGameManager.instance.EventHandler.Raise(new gtEvent(EEnableHud_Type.EnableStreetCred, null));
                    break;
                case HudEnableConfiguration.DisableStreetCred:
                    gtGameManager.instance.EventHandler.Raise(new gtEvent(EEnableHud_Type.DisableStreetCred, null));
                    break;
                case HudEnableConfiguration.EnableTravel:
                    gtGameManager.instance.EventHandler.Raise(new gtEvent(EEnableHud_Type.EnableTravel, null));
                    break;
                case HudEnableConfiguration.DisableTravel:
                    gtGameManager.instance.EventHandler.Raise(new gtEvent(EEnableHud_Type.DisableTravel, null));
                    break;
                case HudEnableConfiguration.EnableCribShop:
                    gtGameManager.instance.EventHandler.Raise(new gtEvent(EEnableHud_Type.EnableCribShop, null));
                    break;
                case HudEnableConfiguration.DisableCribShop:
                    gtGameManager.instance.EventHandler.Raise(new gtEvent(EEnableHud_Type.DisableCribShop, null));
                    break;
                case HudEnableConfiguration.EnableSales:
                    gtGameManager.instance.EventHandler.Raise(new gtEvent(EEnableHud_Type.EnableSales, null));
                    break;
                case HudEnableConfiguration.DisableSales:
                    gtGameManager.instance.EventHandler.Raise(new gtEvent(EEnableHud_Type.DisableSales, null));
                    break;
                case HudEnableConfiguration.EnableChat:
                    gtGameManager.instance.EventHandler.Raise(new gtEvent(EEnableHud_Type.EnableChat, null));
                    break;
                case HudEnableConfiguration.DisableChat:
                    gtGameManager.instance.EventHandler.Raise(new gtEvent(EEnableHud_Type.DisableChat, null));
                    break;
                case HudEnableConfiguration.EnableBeatbookBtn:
                    gtGameManager.instance.EventHandler.Raise(new gtEvent(EEnableHud_Type.EnableBeatbookBtn, null));
                    break;
                case HudEnableConfiguration.DisableBeatbookBtn:
                    gtGameManager.instance.EventHandler.Raise(new gtEvent(EEnableHud_Type.DisableBeatbookBtn, null));
                    break;
                case HudEnableConfiguration.EnableQuickChat:
                    // Among the cases, only the QuickChat pair raises differently named types:
                    // EnableQuickChatBtn and DisableQuickChatBtn.
                    gtGameManager.instance.EventHandler.Raise(new gtEvent(EEnableHud_Type.EnableQuickChatBtn, null));
                    break;
                case HudEnableConfiguration.DisableQuickChat:
                    gtGameManager.instance.EventHandler.Raise(new gtEvent(EEnableHud_Type.DisableQuickChatBtn, null));
                    break;
            }


            return false;
        }

    }
}
