using System;
using UnityEngine;

/// <summary>
/// Compares a number with ReferenceValue using the selected comparison and raises one of two float
/// events, passing along the compared number.
/// </summary>
public class IntCompareEvent : BaseCompareEvent
{

    public ComparisonType Comparison;
    public long ReferenceValue;
    public HudCurrencyView.FloatEvent OnComparisonTrue;
    public HudCurrencyView.FloatEvent OnComparisonNotTrue;

    public void Compare(int value)
    {
        // An int widens to long without loss, so both overloads share a single path.
        Compare((long) value);
    }

    public void Compare(long value)
    {
        Func<bool> comparisonToCheck = () => false;
        switch (Comparison)
        {
            case ComparisonType.Equals:
                // Both longs are converted to float for Mathf.Approximately.
                comparisonToCheck = () => Mathf.Approximately(ReferenceValue, value);
                break;
            case ComparisonType.Greater:
                // ReferenceValue is on the left: with reference 10 and value 3, Greater is true
                // and OnComparisonTrue fires.
                comparisonToCheck = () => ReferenceValue > value;
                break;
            case ComparisonType.GreaterOrEqual:
                comparisonToCheck = () => ReferenceValue >= value;
                break;
            case ComparisonType.Less:
                comparisonToCheck = () => ReferenceValue < value;
                break;
            case ComparisonType.LessOrEqual:
                comparisonToCheck = () => ReferenceValue <= value;
                break;
            case ComparisonType.NotEquals:
                comparisonToCheck = () => !Mathf.Approximately(ReferenceValue, value);
                break;
        }
        // A Comparison outside the six cases keeps the default false and raises
        // OnComparisonNotTrue; the long is passed to the event as a float.
        var comparisonResultAction = comparisonToCheck() ? OnComparisonTrue : OnComparisonNotTrue;
        comparisonResultAction.Invoke(value);
    }
}
