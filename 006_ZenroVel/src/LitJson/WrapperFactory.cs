/*
 * Declares a parameterless delegate that returns an IJsonWrapper.
 */
namespace LitJson {

    public delegate IJsonWrapper WrapperFactory ();
}
