/*
 * Event keys around an audio loop, numbered 5600 before and 5601 after.
 */
namespace pellaNo
{
public enum EAudioLoopEvent
{
    PreAudioLoop = 5600,
    PostAudioLoop = 5601
};
}
