/*
 * Internal enum of five conditions with implicit values 0 to 4 in declared order.
 */
namespace LitJson {
    internal enum Condition {
        InArray,
        InObject,
        NotAProperty,
        Property,
        Value
    }
}
