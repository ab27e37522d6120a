/*
 * Reads per-scene marker sheets into groups of task markers, crew markers and marker positions.
 * LoadMarkersForScene builds a model from two sheets with the same file name in different folders.
 * LoadTaskMarkerPositionsForScene reads a third sheet whose name has a "_Pos" suffix. All three
 * parsers walk the rows in order with one pattern. A first cell starting with '#' closes the open
 * group and starts a new one, and any other non-empty first cell starts a marker. Later cells fill
 * fields by column position, and the marker joins the open group at the end of its row. Crew
 * markers also get an occupation rolled at load from one shared random generator.
 */
using pellaNo.Utilities;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

[Serializable]
public class MarkerSceneDataModel
{
    /// <summary>
    /// Column positions for task sheets, in declaration order. The switch compares each cell index
    /// with these values, so reordering members changes which cell fills which field; the sheet's
    /// own headings are never read.
    /// </summary>
    public enum TaskDataCsvColumns
    {
        Id,
        CostCash,
        CostCrowns,
        CostEnergy,
        Weight,
        RewardCash,
        RewardCrowns,
        RewardEnergy,
        RewardXp,
        Text,
        PossibleLocations,
    }

    /// <summary>
    /// Column positions for the "_Pos" sheet. Position holds x, y and z together in one cell.
    /// </summary>
    public enum TaskPositionCsvColumns
    {
        Id,
        Position,
        GridSpawnX,
        GridSpawnY,
        Facing,
    }

    /// <summary>
    /// Column positions for crew sheets; any cells past Location are ignored.
    /// </summary>
    public enum CrewCsvColumns
    {
        Id,
        DistributionName,
        Text,
        Location,
    }

	/// <summary>
	/// Resource folder prefixes. The scene file name is appended directly, so each keeps its
	/// trailing slash.
	/// </summary>
	public const string CrewMarkerBasePath =  "CSV/CrewMarkers/";
	public const string TaskMarkerBasePath = "CSV/TaskMarkers/";

	public string Name;

	/// <summary>
	/// Filled by LoadMarkersForScene, with groups in sheet order.
	/// </summary>
	public List<MarkerGroupModel<TaskMarkerDataModel>> TaskMarkerGroups;
	public List<MarkerGroupModel<CrewMarkerDataModel>> CrewMarkerGroups;

    /// <summary>
    /// One generator shared by every crew load, so occupation rolls can differ between two loads of
    /// the same sheet.
    /// </summary>
    private static readonly System.Random _rng = new System.Random();

    #region Load Crew Markers

    /// <summary>
    /// Parses a crew sheet into groups. The weight table is loaded on every call, before the sheet
    /// is checked, and a missing sheet yields an empty list.
    /// </summary>
    private static List<MarkerGroupModel<CrewMarkerDataModel>> LoadCrewMarkersForScene(string filename)
    {
        List<MarkerGroupModel<CrewMarkerDataModel>> groupings = new List<MarkerGroupModel<CrewMarkerDataModel>>();

        var occupationDistributions = new CrewMarkerTypes();
        occupationDistributions.LoadWeightsFromCSV("CSV/crew_invite_distribution");

        TextAsset csv = StarResources.Load<TextAsset>(CrewMarkerBasePath + filename);
        if (csv == null)
        {
            return groupings;
        }

        List<List<String>> rows = gtCSV.GetCSVDataFromTextAsset(csv);

        // The open group. Markers are added to it until the next '#' row replaces it.
        MarkerGroupModel<CrewMarkerDataModel> currentCrewGroup = null;

        foreach (List<string> row in rows)
        {
            // A row with an empty first cell is skipped whole, so a marker's fields must sit on
            // the same row as its id.
            if (string.IsNullOrEmpty(row.FirstOrDefault()))
            {
                continue;
            }

            // Reset for each row, so a row describes at most one marker. Rows read before the
            // first '#' row are dropped because no group is open yet; this also discards a heading
            // row.
            CrewMarkerDataModel currentCrewMarkerDataModel = null;
            for (int i = 0; i < row.Count; i++)
            {
                string cellContents = row[i];
                switch (i)
                {
                    case (int)CrewCsvColumns.Id:
                        if (!string.IsNullOrEmpty(cellContents))
                        {
                            if (cellContents[0] == '#')
                            {
                                if (currentCrewGroup != null)
                                {
                                    groupings.Add(currentCrewGroup);
                                }

                                // "#kitchen,hall" gives data group "kitchen" and position group
                                // "hall". Here "#kitchen" gives an empty position group, unlike
                                // task sheets. TrimStart removes every leading '#'.
                                string[] groupingParts = cellContents.TrimStart('#').Split(',');
                                var dataGroup = groupingParts[0];
                                var positionGroup = groupingParts.Length <= 1
                                    || string.IsNullOrEmpty(groupingParts[1])
                                        ? string.Empty
                                        : groupingParts[1];
                                currentCrewGroup = new MarkerGroupModel<CrewMarkerDataModel>
                                {
                                    DataGroupId = dataGroup,
                                    PositionGroupId = positionGroup,
                                    Markers = new List<CrewMarkerDataModel>()
                                };
                            }
                            else
                            {
                                if (currentCrewGroup != null && currentCrewMarkerDataModel != null)
                                {
                                    currentCrewGroup.Markers.Add(currentCrewMarkerDataModel);
                                }
                                currentCrewMarkerDataModel = new CrewMarkerDataModel
                                {
                                    Id = cellContents,
                                };
                            }
                        }
                        break;
                    case (int)CrewCsvColumns.DistributionName:
                        if (currentCrewMarkerDataModel != null)
                        {
                            currentCrewMarkerDataModel.DistributionName = cellContents;
                            // The occupation is fixed once, at load time.
                            currentCrewMarkerDataModel.RequiredOccupation = RollOccupation(occupationDistributions, cellContents);
                        }
                        break;
                    case (int)CrewCsvColumns.Text:
                        if (currentCrewMarkerDataModel != null)
                        {
                            currentCrewMarkerDataModel.Text = cellContents;
                        }
                        break;
                    case (int)CrewCsvColumns.Location:
                        if (currentCrewMarkerDataModel != null)
                        {
                            currentCrewMarkerDataModel.Location = cellContents;
                        }
                        break;
                }
            }

            // The marker is added only after all of its cells are read.
            if (currentCrewGroup != null && currentCrewMarkerDataModel != null)
            {
                currentCrewGroup.Markers.Add(currentCrewMarkerDataModel);
            }
        }
        // Closes the final group, which no later '#' row would flush.
        groupings.Add(currentCrewGroup);

        return groupings;
    }

    /// <summary>
    /// Picks an occupation for a named weight distribution. An unknown name, or a pick of -1, gives
    /// None. Otherwise the chosen role name is matched against enum member names by substring, so a
    /// short role name can match a longer member name, and the first match wins. With no match,
    /// FirstOrDefault returns the enum's zero value.
    /// </summary>
    private static StarContactManager.CrewOccupationType RollOccupation(CrewMarkerTypes occupationDistributions,
        string distribution)
    {
        if (!occupationDistributions.MarkerTypes.ContainsKey(distribution))
        {
            return StarContactManager.CrewOccupationType.None;
        }

        var markerType = occupationDistributions.MarkerTypes[distribution];
        // NextDouble yields a value in [0, 1), which PickRole turns into a position in RoleTypes,
        // or -1.
        var idx = markerType.PickRole(_rng.NextDouble());
        if (idx == -1)
        {
            return StarContactManager.CrewOccupationType.None;
        }

        var roleName = occupationDistributions.RoleTypes[idx];

        return Enum.GetValues(typeof(StarContactManager.CrewOccupationType))
            .Cast<StarContactManager.CrewOccupationType>()
            .FirstOrDefault(t => t.ToString().Contains(roleName));
    }
    #endregion Load Crew Markers
    #region Load Task Marker Data

    /// <summary>
    /// Entry point for loading task and crew marker data for a specified scene.
    /// </summary>
    public static MarkerSceneDataModel LoadMarkersForScene(string filename)
	{
		// Task groups are parsed before crew groups. Each reads its own sheet, so a missing sheet
		// empties only its own list.
		MarkerSceneDataModel model = new MarkerSceneDataModel()
		{
			Name = filename,
			TaskMarkerGroups = LoadTaskMarkerDataForScene(filename),
            CrewMarkerGroups = LoadCrewMarkersForScene(filename),
		};

		return model;
	}

	/// <summary>
	/// Returns the first group whose data id matches, or null. A later group with the same id is
	/// never returned; the crew lookup below works the same way.
	/// </summary>
	public MarkerGroupModel<TaskMarkerDataModel> GetGroupModelForTaskMarkerGroupId(string id)
	{
		return TaskMarkerGroups.FirstOrDefault(tmgm => tmgm.DataGroupId == id);
	}

 	public MarkerGroupModel<CrewMarkerDataModel> GetGroupModelForCrewMarkerGroupId(string id)
	{
		return CrewMarkerGroups.FirstOrDefault(tmgm => tmgm.DataGroupId == id);
	}

	/// <summary>
	/// Reads "min:max". "5:10" gives 5 and 10, "7" gives 7 and 0, and an empty or non-numeric part
	/// gives 0. Split always returns at least one element, so the first check always passes.
	/// </summary>
	private static TaskMarkerDataModel.CurrencyRange GetCurrencyRangeFromCellValue(string cellValue)
	{
		int min = 0;
		int max = 0;

		string[] splitCellContents = cellValue.Split(':');

		if (splitCellContents.Length >= 1)
		{
			int.TryParse(splitCellContents[0], out min);
		}
		if (splitCellContents.Length >= 2)
		{
			int.TryParse(splitCellContents[1], out max);
		}

		return new TaskMarkerDataModel.CurrencyRange(min, max);
	}

    /// <summary>
    /// Parses a task sheet with the same row rules as the crew parser. A missing sheet yields an
    /// empty list.
    /// </summary>
    private static List<MarkerGroupModel<TaskMarkerDataModel>> LoadTaskMarkerDataForScene(string filename)
    {
        List<MarkerGroupModel<TaskMarkerDataModel>> groupings = new List<MarkerGroupModel<TaskMarkerDataModel>>();

        var csv = StarResources.Load<TextAsset>(TaskMarkerBasePath + filename);
        if (csv == null)
        {
            return groupings;
        }

        List<List<String>> rows = gtCSV.GetCSVDataFromTextAsset(csv);

        MarkerGroupModel<TaskMarkerDataModel> currentTaskGroup = null;

        foreach (List<String> row in rows)
        { 
            // As with crew sheets, an empty first cell drops the row.
            if (string.IsNullOrEmpty(row.FirstOrDefault()))
            {
                continue;
            }

            // Reset for each row. The marker is added at the end of the row, and only if a group
            // is open.
            TaskMarkerDataModel currentTaskMarkerDataModel = null;
            for (int i = 0; i < row.Count; i++)
            {
                string cellContents = row[i];
                switch (i)
                {
                    case (int)TaskDataCsvColumns.Id:
                        if (!string.IsNullOrEmpty(cellContents))
                        {
                            if (cellContents[0] == '#')
                            {
                                if (currentTaskGroup != null)
                                {
                                    groupings.Add(currentTaskGroup);
                                }

                                string[] groupingParts = cellContents.TrimStart('#').Split(',');
                                string dataGroup = groupingParts[0];
                                // Unlike crew sheets, a missing position id falls back to the data
                                // id, so "#kitchen" uses "kitchen" for both.
                                string positionGroup = groupingParts.Length <= 1 || string.IsNullOrEmpty(groupingParts[1]) ? dataGroup : groupingParts[1];
                                currentTaskGroup = new MarkerGroupModel<TaskMarkerDataModel>
                                {
                                    DataGroupId = dataGroup,
                                    PositionGroupId = positionGroup,
                                    Markers = new List<TaskMarkerDataModel>()
                                };
                            }
                            else
                            {
                                if (currentTaskGroup != null && currentTaskMarkerDataModel != null)
                                {
                                    currentTaskGroup.Markers.Add(currentTaskMarkerDataModel);
                                }
                                currentTaskMarkerDataModel = new TaskMarkerDataModel
                                {
                                    Id = cellContents
                                };
                            }
                        }
                        break;
                    case (int)TaskDataCsvColumns.CostCash:
                        if (currentTaskMarkerDataModel != null)
                        {
                            // A cost that fails to parse stays 0.
                            Int32.TryParse(cellContents, out currentTaskMarkerDataModel.CostCash);
                        }
                        break;
                    case (int)TaskDataCsvColumns.CostCrowns:
                        if (currentTaskMarkerDataModel != null)
                        {
                            Int32.TryParse(cellContents, out currentTaskMarkerDataModel.CostCrowns);
                        }
                        break;
                    case (int)TaskDataCsvColumns.CostEnergy:
                        if (currentTaskMarkerDataModel != null)
                        {
                            Int32.TryParse(cellContents, out currentTaskMarkerDataModel.CostEnergy);
                        }
                        break;
                    case (int)TaskDataCsvColumns.Weight:
                        if (currentTaskMarkerDataModel != null)
                        {
                            // Parsed with the invariant culture, so a decimal point reads the same
                            // on every device locale.
                            Single.TryParse(cellContents, NumberStyles.Float, CultureInfo.InvariantCulture, out currentTaskMarkerDataModel.Weight);
                        }
                        break;
                    case (int)TaskDataCsvColumns.RewardCash:
                        if (currentTaskMarkerDataModel != null)
                        {
                            // Every reward column uses the min:max form read by
                            // GetCurrencyRangeFromCellValue.
                            currentTaskMarkerDataModel.RewardsCash = GetCurrencyRangeFromCellValue(cellContents);
                        }
                        break;
                    case (int)TaskDataCsvColumns.RewardCrowns:
                        if (currentTaskMarkerDataModel != null)
                        {
                            currentTaskMarkerDataModel.RewardsCrowns = GetCurrencyRangeFromCellValue(cellContents);
                        }
                        break;
                    case (int)TaskDataCsvColumns.RewardEnergy:
                        if (currentTaskMarkerDataModel != null)
                        {
                            currentTaskMarkerDataModel.RewardsEnergy = GetCurrencyRangeFromCellValue(cellContents);
                        }
                        break;
                    case (int)TaskDataCsvColumns.RewardXp:
                        if (currentTaskMarkerDataModel != null)
                        {
                            currentTaskMarkerDataModel.RewardsXp = GetCurrencyRangeFromCellValue(cellContents);
                        }
                        break;
                    case (int)TaskDataCsvColumns.Text:
                        if (currentTaskMarkerDataModel != null)
                        {
                            currentTaskMarkerDataModel.Text = cellContents;
                        }
                        break;
                    case (int)TaskDataCsvColumns.PossibleLocations:
                        if (currentTaskMarkerDataModel != null 
                            && !string.IsNullOrEmpty(cellContents))
                        {
                            // Lowercased and split on ':', so "Park:Beach" gives ["park",
                            // "beach"]. An empty cell leaves the field null.
                            currentTaskMarkerDataModel.PossibleLocations = cellContents.ToLower().Split(':');
                        }
                        break;
                }
            }

            if (currentTaskGroup != null && currentTaskMarkerDataModel != null)
            {
                currentTaskGroup.Markers.Add(currentTaskMarkerDataModel);
            }
        }

        // Closes the final group.
        groupings.Add(currentTaskGroup);

        return groupings;
    }
    #endregion Load Task Marker Data
    #region Load Task Position Data
    /// <summary>
    /// Reads marker positions from the scene sheet with the "_Pos" suffix. A group is keyed only by
    /// the text before any comma in its '#' row. Position, grid cell and facing are filled for each
    /// marker row, as in the other parsers.
    /// </summary>
    public static List<MarkerManager.MarkerPositionGroup> LoadTaskMarkerPositionsForScene(string filename)
    {
        List<MarkerManager.MarkerPositionGroup> groupings = new List<MarkerManager.MarkerPositionGroup>();

        TextAsset csv = StarResources.Load<TextAsset>(TaskMarkerBasePath + filename + "_Pos");
        if (csv == null)
        {
            return groupings;
        }

        List<List<String>> rows = gtCSV.GetCSVDataFromTextAsset(csv);

        MarkerManager.MarkerPositionGroup currentTaskGroup = null;

        foreach (List<String> row in rows)
        {
            if (string.IsNullOrEmpty(row.FirstOrDefault()))
            {
                continue;
            }

            // Reset for each row; rows before the first '#' row have no group and are dropped.
            MarkerManager.MarkerPositionModel currentTaskMarkerDataModel = null;
            for (int i = 0; i < row.Count; i++)
            {
                string cellContents = row[i];
                switch (i)
                {
                    case (int)TaskPositionCsvColumns.Id:
                        if (!string.IsNullOrEmpty(cellContents))
                        {
                            if (cellContents[0] == '#')
                            {
                                if (currentTaskGroup != null)
                                {
                                    groupings.Add(currentTaskGroup);
                                }

                                string[] groupingParts = cellContents.TrimStart('#').Split(',');
                                var dataGroup = groupingParts[0];
                                currentTaskGroup = new MarkerManager.MarkerPositionGroup
                                {
                                    Name = dataGroup,
                                    TaskMarkers = new List<MarkerManager.MarkerPositionModel>()
                                };
                            }
                            else
                            {
                                if (currentTaskGroup != null && currentTaskMarkerDataModel != null)
                                {
                                    currentTaskGroup.TaskMarkers.Add(currentTaskMarkerDataModel);
                                }
                                currentTaskMarkerDataModel = new MarkerManager.MarkerPositionModel
                                {
                                    Id = cellContents,
                                };
                            }
                        }
                        break;
                    case (int)TaskPositionCsvColumns.Position:
                        if (currentTaskMarkerDataModel != null)
                        {
                            // The cell itself holds commas: "1.5,0,-2" gives (1.5, 0, -2). Fewer
                            // than three parts leaves Position unset, and a part that fails to
                            // parse becomes 0.
                            var cellParts = cellContents.Split(',');

                            if (cellParts.Length >= 3)
                            {
                                Single x; Single.TryParse(cellParts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x);
                                Single y; Single.TryParse(cellParts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y);
                                Single z; Single.TryParse(cellParts[2], NumberStyles.Float, CultureInfo.InvariantCulture, out z);
                                currentTaskMarkerDataModel.Position = new Vector3(x, y, z);
                            }
                        }
                        break;
                    case (int)TaskPositionCsvColumns.GridSpawnX:
                        if (currentTaskMarkerDataModel != null)
                        {
                            // A grid value that fails to parse stays 0.
                            Int32.TryParse(cellContents, out currentTaskMarkerDataModel.GridSpawnX);
                        }
                        break;
                    case (int)TaskPositionCsvColumns.GridSpawnY:
                        if (currentTaskMarkerDataModel != null)
                        {
                            Int32.TryParse(cellContents, out currentTaskMarkerDataModel.GridSpawnY);
                        }
                        break;

                    case (int)TaskPositionCsvColumns.Facing:
                        if (currentTaskMarkerDataModel != null)
                        {
                            try
                            {
                                // Matches the name against the facing enum, ignoring case. A name
                                // that matches nothing throws ArgumentException, which is caught,
                                // so the marker keeps its default facing.
                                currentTaskMarkerDataModel.Facing = (ZenroVel.Scripting.Actions.LoadCharacter.facing)Enum.Parse(typeof(ZenroVel.Scripting.Actions.LoadCharacter.facing), cellContents, true);
                            }
                            catch (ArgumentException)
                            {
                                //bad cell data
                            }
                        }
                        break;
                }
            }

            if (currentTaskGroup != null && currentTaskMarkerDataModel != null)
            {
                currentTaskGroup.TaskMarkers.Add(currentTaskMarkerDataModel);
            }
        }

        // Closes the final group.
        groupings.Add(currentTaskGroup);

        return groupings;
    }

    #endregion Load Task Position Data
}
