/*
 * Selection change keys: Selected at 1100 and Deselected at 1101.
 */
namespace pellaNo
{
public enum EObjectSelection_Type
{
    Selected = 1100,
    Deselected = 1101
};
}
