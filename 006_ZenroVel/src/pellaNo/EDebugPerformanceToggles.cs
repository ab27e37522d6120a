/*
 * Debug toggle keys 5100 to 5103 for BG, BG effects, scene and furniture.
 */
namespace pellaNo
{
public enum EDebugPerformanceToggles
{
    BG = 5100,
    BGEffects = 5101,
    Scene = 5102,
    Furniture = 5103
};
}
