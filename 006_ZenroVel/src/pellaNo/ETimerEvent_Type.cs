/*
 * Timer kinds: Default is 200 and Persistent is 201.
 */
namespace pellaNo
{
public enum ETimerEvent_Type
{
    Default = 200,
    Persistent = 201
};
}
