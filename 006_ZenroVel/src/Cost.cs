using System;

/// <summary>
/// A reward set in the inspector: the currency or item named by costType, and how many.
/// </summary>
[Serializable]
public class Cost
{
    public string costType;

    public int amount;
}
