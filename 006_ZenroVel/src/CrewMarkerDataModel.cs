/*
 * Holds one crew marker row, with its distribution, location and occupation rolled at load.
 */
using System;

[Serializable]
public class CrewMarkerDataModel : IMarkerDataModel
{
    public string DistributionName;
    public string Location;
    public StarContactManager.CrewOccupationType RequiredOccupation;

    public string Id { get; set; }
    public string Text { get; set; }
}
