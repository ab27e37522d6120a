/*
 * Weekend event triggers numbered 0 to 8 as plain sequential values, not bit flags.
 */
namespace pellaNo
{
public enum EWeekendEventFlags
{
    OnPremSpend,
    OnCashSpend,
    OnEnergySpend,
    OnStyleSpend,
    OnClothesGift,
    OnFurnitureGift,
    OnProjectComplete,
    OnHouseParty,
    OnBlockParty
};
}
