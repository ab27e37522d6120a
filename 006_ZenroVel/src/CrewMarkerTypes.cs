using System;
using System.Collections.Generic;
using System.Globalization;
using pellaNo.Utilities;
using UnityEngine;

/// <summary>
/// Each marker row holds per-role weights. These become cumulative cutoffs for picking a role from
/// a random roll.
/// </summary>
public class CrewMarkerTypes
{
	public List<string> RoleTypes = new List<string>();
	public Dictionary<string, MarkerType> MarkerTypes = new Dictionary<string, MarkerType>();
	
	public void LoadWeightsFromCSV(string path)
	{
		TextAsset csv = StarResources.Load<TextAsset>(path, string.Empty);
		if (csv == null)
		{
			return;
		}

		LoadFromTextAsset(csv);

    }

    /// <summary>
    /// Loads from a specified csv in which the marker weights are stored
    /// </summary>
    /// <param name="csv">Csv.</param>
    public void LoadFromTextAsset(TextAsset csv)
    {
		if (csv == null)
		{
			return;
		}

		var table = gtCSV.GetCSVDataFromTextAsset(csv);
		
		// First row should be the role names
		RoleTypes.AddRange(table[0].GetRange( 1, table[0].Count - 1));
		
		float totalWeight;
		var weights = new float[RoleTypes.Count];
		
		// The rest should be the markers
		for (var i = 1; i < table.Count; i++)
		{
			var newMarker = new MarkerType();
			newMarker.name = table[i][0];
			
			totalWeight = 0f;
			// A row with more cells than there are roles throws on weights[j-1]. Cells are all
			// overwritten only if the row is full length, so a short row keeps values from the
			// previous row.
			for (var j = 1; j < table[i].Count; j++)
			{
				// If weights[j] is unspecified or invalid, this will default to
				// weights[j] = 0
				var result = float.TryParse(table[i][j], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out weights[j-1]);
				if (!result || weights[j-1] < 0)
				{
					weights[j-1] = 0;
				}
				totalWeight += weights[j-1];
			}
			
			// If total weight is 0, it's an invalid marker - so make it perfectly even
			if (Array.TrueForAll(weights, (float m) => { return m <= 0; } ))
			{
				for (var j = 0; j < weights.Length; j++)
				{
					weights[j] = 1;
				}
				// Normally totalWeight wouldn't get updated, but it's trivial and helps readability
				totalWeight = weights.Length;
			}

			// Normalize weights so they sum to 1 and convert cutoffs to normalized weights so they sum to 1
			for (var j = 0; j < weights.Length; j++)
			{
				// The cutoffs are cumulative sums of the normalized weights. For weights 1, 3 that
				// is 0.25, 1.0, and a roll of 0.5 picks role 1.
				weights[j] /= totalWeight;
				var currentCutoff = 0f;

				for (var k = 0; k <= j; k++)
				{
					currentCutoff += weights[k];
				}
				newMarker.cutoffs.Add(currentCutoff);
			}

			// A duplicate marker name throws.
			MarkerTypes.Add(table[i][0], newMarker);
		}

        
    }

	public class MarkerType
	{
		public string name;
		public List<float> cutoffs = new List<float>();

		/// <summary>
		/// Returns the first role whose cutoff is above the roll. Rolls should be in [0, 1). A roll
		/// of 1 or more can return -1 through float rounding or a roll past the end.
		/// </summary>
		public int PickRole(double rngRoll)
		{
			for (var i = 0; i < cutoffs.Count; i++)
			{
				if (cutoffs[i] > rngRoll)
				{
					return i;
				}
			}
			
			return -1;
		}
	}
}
