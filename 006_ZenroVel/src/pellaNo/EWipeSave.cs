/*
 * Save wipe event key with the single member WipeSave at 5200.
 */
namespace pellaNo
{
public enum EWipeSave
{
    WipeSave = 5200
};
}
