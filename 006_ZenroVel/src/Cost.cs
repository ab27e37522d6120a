using System;

/// <summary>
/// A cost or reward set in the inspector (a location's entrance, a mastery level's rewards): the
/// currency named by costType, and how much.
/// </summary>
[Serializable]
public class Cost
{
    public string costType;

    public int amount;
}
