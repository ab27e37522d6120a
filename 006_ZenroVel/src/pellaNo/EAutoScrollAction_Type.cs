/*
 * Auto-scroll action keys, with AboutMe at 3200 and Motto at 3201.
 */
namespace pellaNo
{
public enum EAutoScrollAction_Type
{
    AutoScrollToAboutMe = 3200,
    AutoScrollToMotto = 3201,
};
}
