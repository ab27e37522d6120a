/*
 * Decoration ownership states numbered 900 to 902, including a Cancel value.
 */
namespace pellaNo
{
public enum EDecorationState_Type
{
    NotOwned = 900,
    Owned = 901,
    Cancel = 902
}
}
