/*
 * Fade-over-HUD keys: FadeOverHud is 2200 and DeactiveFadeOverHud is 2201.
 */
namespace pellaNo
{
public enum EScreenFade_Type
{
    FadeOverHud = 2200,
    DeactiveFadeOverHud = 2201
};
}
