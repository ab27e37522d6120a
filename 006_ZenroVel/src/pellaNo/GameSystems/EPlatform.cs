/*
 * Project platform categories numbered 0 to 5, with Unknown last at 5.
 */
namespace pellaNo
{
namespace GameSystems
{
public enum EPlatform
{
    Photoshoot,
    Modelling,
    Acting,
    Appearance,
    Special,
    Unknown,
}
}
}
