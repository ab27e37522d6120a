/*
 * Notification kinds pinned to explicit values 0 to 3, so reordering members keeps their numbers.
 */
namespace ZenroVel.Scripting.Actions
{
    public enum GameNotificationType
    {
        Immediate = 0,
        Narrative = 1,
        Project = 2,
        SongLoop = 3,
    }
}
