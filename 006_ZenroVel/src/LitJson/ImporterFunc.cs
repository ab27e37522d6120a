/*
 * Declares internal untyped and public typed delegates that convert one input value into another.
 */
namespace LitJson {

    internal delegate object ImporterFunc (object input);
    public delegate TValue ImporterFunc<TJson,TValue> (TJson input);
}
