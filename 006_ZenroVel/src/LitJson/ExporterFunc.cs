/*
 * Declares an internal untyped and a public typed callback that write an object to a JsonWriter.
 */
namespace LitJson {

    internal delegate void ExporterFunc (object obj,
                                         JsonWriter writer);
    public delegate void ExporterFunc<T> (T obj, JsonWriter writer);
}
