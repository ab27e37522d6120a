/*
 * Declares a delegate shape that takes one string and returns another string.
 */
namespace BriroRex.UnityMocks
{
    public delegate string WWWEscapeUrlDelegate( string s );
}
