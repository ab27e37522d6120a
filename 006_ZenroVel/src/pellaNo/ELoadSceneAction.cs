/*
 * Scene load action key with the single member ScriptLoad, valued 825.
 */
namespace pellaNo
{
public enum ELoadSceneAction
{
    ScriptLoad = 825
};
}
