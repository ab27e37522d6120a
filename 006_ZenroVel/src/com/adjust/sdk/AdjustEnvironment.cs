/*
 * Sandbox is 0, so an uninitialized value selects Sandbox rather than Production.
 */
namespace com.adjust.sdk
{
    public enum AdjustEnvironment
    {
        Sandbox = 0,
        Production = 1,
    }
}
