/*
 * Markers from one '#' header row, with its data and position ids.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class MarkerGroupModel<T> where T : IMarkerDataModel
{
    public string DataGroupId;
    public string PositionGroupId;
    public List<T> Markers;
}
