/*
 * Scene transition steps, from PreFadeOut through FadeInComplete, numbered 800 to 804.
 */
namespace pellaNo
{
public enum ESceneTransition_Type
{
    PreFadeOut = 800,
    PreSceneChange = 801,
    PostSceneChange = 802,
    FadeInBegin = 803,
    FadeInComplete = 804
};
}
