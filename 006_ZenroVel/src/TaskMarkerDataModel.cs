/*
 * Holds one task marker row: costs, min-max reward ranges, a weight and allowed locations. Its id
 * and text come through IMarkerDataModel, as on crew markers.
 */
using System;

[Serializable]
public class TaskMarkerDataModel : IMarkerDataModel
{
    [Serializable]
    public class CurrencyRange
    {
        public int Minimum;
        public int Maximum;

        public CurrencyRange(int min, int max)
        {
            Minimum = min;
            Maximum = max;
        }
    }

    public int CostCash;
    public int CostEnergy;
    public int CostCrowns;
    public CurrencyRange RewardsCash;
    public CurrencyRange RewardsEnergy;
    public CurrencyRange RewardsCrowns;
    public CurrencyRange RewardsXp;
    public float Weight;
    public string[] PossibleLocations;

    public string Id { get; set; }
    public string Text { get; set; }
}
