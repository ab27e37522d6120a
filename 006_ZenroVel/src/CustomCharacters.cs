/*
 * Two editor-created asset types that describe a character's customization: the slot
 * customizations plus named, indexed color regions. GetCustomizationTable merges both into one
 * table keyed by hashed names.
 */
using pellaNo;
using pellaNo.Collections;
using pellaNo.Manager;
using System;
using UnityEngine;

[CreateAssetMenu]
public class CustomizationData : ScriptableObject
{
    public ColorRegionData[] ColorRegions;
    public StarPlayerInfo.Customization[] Customizations;
  
    /// <summary>
    /// Builds a new table on each call. Slot customizations are keyed by the hash of slotName. Each
    /// color region is wrapped in a Customization and keyed by the hash of its name plus "_colors",
    /// so region "Hair" is stored under the hash of "Hair_colors".
    /// </summary>
    public gtHashTable<StarPlayerInfo.Customization> GetCustomizationTable()
    {
        var table = new gtHashTable<StarPlayerInfo.Customization>();
        for (var i = 0; i < Customizations.Length; i++)
        {
            table.Add(gtHelpers.Hash( Customizations[i].slotName ), Customizations[i]);
        }
        for (var i = 0; i < ColorRegions.Length; i++)
        {
            table.Add(gtHelpers.Hash( ColorRegions[i].Name + "_colors" ), new StarPlayerInfo.Customization(ColorRegions[i]) );
        }
        return table;
    }
}

[Serializable]
public class ColorRegionData
{
  public string Name;
  public int Index;
}
