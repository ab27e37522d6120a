/*
 * Reads a CSV with a "restricted_name" column and appends each following row's value to
 * restrictedList. Repeated loads keep adding, duplicates are kept, and a file without that column
 * adds nothing.
 */
using System.Collections.Generic;
using UnityEngine;
using pellaNo.Utilities;

/// <summary>
/// In-game representation of the restricted names csv file.
/// </summary>
public class RestrictedNamesData
{
  
  public List<string>  restrictedList = new List<string>();
  
  public void LoadFromCSV(string path) {
    TextAsset csv = StarResources.Load<TextAsset>(path, string.Empty);
    
    // Is there anything to load
    if(csv == null)
      return;
    
    LoadFromTextAsset(csv);
  }
  
  public void LoadFromTextAsset( TextAsset csv ) {
    if(csv == null)
      return;
    
    List<List<string>> strings = gtCSV.GetCSVDataFromTextAsset(csv);
    Dictionary<string, int> lookupDict = new Dictionary<string, int>();
    
    for ( int index = 0; index < strings[0].Count; ++index ) {
      lookupDict.Add ( strings[0][index], index );
    }
    
    bool valid = true;
    valid &= lookupDict.ContainsKey ( "restricted_name" );
    
    if ( !valid ) {
      return;
    }
    
    // Each row after the header is appended as-is, so a blank cell adds an empty string.
    for ( int index = 1; index < strings.Count; ++index ) {
      restrictedList.Add ( strings[index][lookupDict["restricted_name"]] );
    }
  }
  
}
