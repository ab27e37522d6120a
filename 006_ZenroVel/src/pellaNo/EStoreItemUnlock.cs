/*
 * Store unlock checks numbered 0 for crib items and 1 for clothing items.
 */
namespace pellaNo
{
public enum EStoreItemUnlock
{
    OnCheckNewCribItems,
    OnCheckNewClothingItems
};
}
