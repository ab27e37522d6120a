/*
 * Debug event key with a single member, DebugScriptLog, fixed at 2900.
 */
namespace pellaNo
{
public enum EDebug_Type
{
    DebugScriptLog = 2900
};
}
