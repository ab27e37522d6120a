/*
 * HUD visibility commands in the 2600 block, where Show and Hide are separate values rather than
 * flags. Not every Show has a matching Hide; ShowClothingShop and ShowCurrency have none.
 */
namespace pellaNo
{
public enum EDisplayHud_Type	// Private GlullaBy Events
{
    ShowAll = 2600,
    HideAll = 2601,
    ShowClothingShop = 2602,
    ShowCurrency = 2603,
    ShowCash = 2604,
    ShowCrowns = 2605,
    ShowEnergy = 2606,
    ShowFans = 2607,
    ShowInspiration = 2608,
    ShowObjectives = 2609,
    ShowStreetCred = 2610,
    ShowTravel = 2611,
    ShowSongSales = 2612,
    ShowBeatbookBtn = 2613,
    ShowQuickChatBtn = 2614,
	ShowLowerHud = 2615,
	ShowEventButtons = 2616,
	HideLowerHud = 2617,
	HideEnergy = 2618,
    HideFans = 2619,
    HideStreetCred = 2620,
    HideObjectives = 2621,
    HideSongSales = 2622,
    HideBeatbookBtn = 2623,
    HideQuickChatBtn = 2624,
    HideChat = 2625,
	HideEventButtons = 2626,
    /// <summary>
    /// ShowChat (2627) follows the run of Hide values, so a number range cannot tell a Show from a
    /// Hide.
    /// </summary>
    ShowChat = 2627,
    HideCrib = 2628,
    ShowCrib = 2629,
    SaveHudVisibility = 2630,
    RevertHudVisibility = 2631
};
}
