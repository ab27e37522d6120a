/*
 * Render styles run from None at 0 through NinePatch at 5, followed by Count at 6.
 */
namespace pellaNo
{
namespace Objects
{
public enum ERenderStyle_Type
{
    None,
    BlFont,
    Bl2D,
    BlSprite,
    ThreePatch,
    NinePatch,
	Count
};
}
}
