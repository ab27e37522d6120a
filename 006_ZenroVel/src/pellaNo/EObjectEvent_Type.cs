/*
 * Object lifecycle keys counting up from 0: LoadComplete is 0, Destroyed 1, Deleted 2 and NoParent
 * 3.
 */
namespace pellaNo
{
public enum EObjectEvent_Type
{
    LoadComplete = 0,
    Destroyed,
    Deleted,
    NoParent
};
}
