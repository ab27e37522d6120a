/*
 * Overlay menu open and close keys, numbered 5300 and 5301.
 */
namespace pellaNo
{
public enum EOverlayMenu
{
    Opened = 5300,
    Closed = 5301
}
}
