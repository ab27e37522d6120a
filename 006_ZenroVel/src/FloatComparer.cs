/*
 * Compares an incoming float against a configured reference and raises one of two float events,
 * passing the value on either way. The reference value is the left operand, so Greater fires when
 * ReferenceValue exceeds the input, not the reverse.
 */
using UnityEngine;

public class FloatComparer : BaseCompareEvent
{
    public ComparisonType Comparison;
    public float ReferenceValue;
    public HudCurrencyView.FloatEvent OnComparisonTrue;
    public HudCurrencyView.FloatEvent OnComparisonNotTrue;

    public void Compare(float value)
    {
        bool comparisonResult = false;

        switch (Comparison)
        {
                case (ComparisonType.Equals):
                    // Mathf.Approximately is used instead of ==, so tiny floating-point
                    // differences still count as equal.
                    comparisonResult = Mathf.Approximately(ReferenceValue, value);
                    break;
                case (ComparisonType.Greater):
                    // Example: ReferenceValue 10 and value 7 give true, because the test reads
                    // reference > value.
                    comparisonResult = (ReferenceValue > value);
                    break;
                case (ComparisonType.GreaterOrEqual):
                    comparisonResult = (ReferenceValue >= value);
                    break;
                case (ComparisonType.Less):
                    comparisonResult = (ReferenceValue < value);
                    break;
                case (ComparisonType.LessOrEqual):
                    comparisonResult = (ReferenceValue <= value);
                    break;
                case (ComparisonType.NotEquals):
                    comparisonResult = !Mathf.Approximately(ReferenceValue, value);
                    break;
        }

        // An enum value that matches no case leaves the result false, so OnComparisonNotTrue
        // fires.
        if (comparisonResult)
        {
            OnComparisonTrue.Invoke(value);
            return;
        }
        OnComparisonNotTrue.Invoke(value);
    }
}

public abstract class BaseCompareEvent : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// The comparison modes are nested in the abstract base that FloatComparer derives from.
    /// </summary>
    public enum ComparisonType {Equals, Greater, GreaterOrEqual, Less, LessOrEqual, NotEquals};
}
