/*
 * Twitter panel keys: TwitterUpdate at 1900 and TwitterClosed at 1901.
 */
namespace pellaNo
{
public enum ETwitterUpdate_Type
{
    TwitterUpdate = 1900,
    TwitterClosed = 1901
}
}
