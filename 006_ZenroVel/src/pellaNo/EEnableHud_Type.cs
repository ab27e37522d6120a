/*
 * HUD interactivity commands in the 3000 block. Enables run from 3002 to 3012 and disables from
 * 3013 to 3022, and each block has its own order.
 */
namespace pellaNo
{
public enum EEnableHud_Type	// Private GlullaBy Events
{
    EnableAll = 3000,
    DisableAll = 3001,
    EnableClothingShop = 3002,
    EnableCash = 3003,
    EnableCrowns = 3004,
    EnableEnergy = 3005,
    EnableFans = 3006,
    EnableInspiration = 3007,
    EnableObjectives = 3008,
    EnableStreetCred = 3009,
    EnableTravel = 3010,
    EnableBeatbookBtn = 3011,
    EnableQuickChatBtn = 3012,
    DisableFans = 3013,
    DisableStreetCred = 3014,
    DisableObjectives = 3015,
    DisableBeatbookBtn = 3016,
    DisableQuickChatBtn = 3017,
    DisableClothingShop = 3018,
    DisableCash = 3019,
    DisableCrowns = 3020,
    DisableEnergy = 3021,
    DisableTravel = 3022,
    /// <summary>
    /// From 3023 on, each Enable sits directly before its Disable: CribShop, Sales and Chat.
    /// </summary>
    EnableCribShop = 3023,
    DisableCribShop = 3024,
    EnableSales = 3025,
    DisableSales = 3026,
    EnableChat = 3027,
    DisableChat = 3028
};
}
