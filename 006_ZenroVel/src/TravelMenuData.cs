using System;
using System.Collections.Generic;
using UnityEngine;
using pellaNo.Utilities;

/// <summary>
/// In-game representation of the travel menu csv file.
/// </summary>
public class TravelMenuData
{
  public class DestinationInfo
  {
    public string city;
    public Range<int> localPrice;
    public Range<int> outOfCityPrice;
  
  }
  
  public Dictionary<string, DestinationInfo> destinations = new Dictionary<string, DestinationInfo>();
  
  public void LoadFromCSV(string path) {
    TextAsset csv = StarResources.Load<TextAsset>(path, string.Empty);
    
    // Is there anything to load
    if(csv == null)
      return;
    
    LoadFromTextAsset(csv);
  }
  
  /// <summary>
  /// Destinations are keyed by the Scene column, so a repeated scene, or loading the same file
  /// twice, throws on Add.
  /// </summary>
  public void LoadFromTextAsset( TextAsset csv ) {
    if(csv == null)
      return;
    
    //Format the above so we know what everything is when loading
    /*X	Scene	City	Local Price Min	Local Price Max	Out of City Price Min	Out of City Price Max
    #TravelPrice
    ...;*/
    
    List<List<string>> strings = gtCSV.GetCSVDataFromTextAsset(csv);
    Dictionary<string, int> lookupDict = new Dictionary<string, int>();
    
    for ( int index = 0; index < strings[0].Count; ++index ) {
      lookupDict.Add ( strings[0][index], index );
    }
    
    bool valid = true;
    valid &= lookupDict.ContainsKey ( "Scene" );
    valid &= lookupDict.ContainsKey ( "City" );
    valid &= lookupDict.ContainsKey ( "Local Price Min" );
    valid &= lookupDict.ContainsKey ( "Local Price Max" );
    valid &= lookupDict.ContainsKey ( "Out of City Price Min" );
    valid &= lookupDict.ContainsKey ( "Out of City Price Max" );
    
    if ( !valid ) {
      return;
    }
    
    for ( int index = 1; index < strings.Count; ++index ) {
      DestinationInfo info = new DestinationInfo();
      info.city = strings[index][lookupDict["City"]];
      int min = 0;
      int max = 0;
      
      // A price that does not parse becomes 0. Min and max are stored as given, with no ordering
      // check.
      int.TryParse( strings[index][lookupDict["Local Price Min"]], out min );
      int.TryParse( strings[index][lookupDict["Local Price Max"]], out max );
      info.localPrice.Set( min, max );
      
      int.TryParse( strings[index][lookupDict["Out of City Price Min"]], out min );
      int.TryParse( strings[index][lookupDict["Out of City Price Max"]], out max );
      info.outOfCityPrice.Set( min, max );
      
      destinations.Add( strings[index][lookupDict["Scene"]], info );
    }
  }
  
}
