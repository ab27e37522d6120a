/*
 * Declares a delegate type for a function that takes two floats and returns a float.
 */
namespace BriroRex.UnityMocks
{
    public delegate float MathfPowDelegate( float f, float p );
}
