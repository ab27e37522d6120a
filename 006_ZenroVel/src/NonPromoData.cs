using System;
using System.Collections.Generic;
using UnityEngine;
using pellaNo.Utilities;

/// <summary>
/// In-game representation of the non-promo csv file.
/// </summary>
public class NonPromoData
{
  /// <summary>
  /// One row of a non-promo csv, kept per entry so the gating can be rechecked every time against
  /// the current variable table.
  /// </summary>
  public class CSVEntry
  {
    //True or False
    public bool           active = false;
    
    // A list of variable names (will be ints after csv file is hashed).
    // An entry will only be active if none of these variables has a value of 0
    public List<int>      gatingVariables = new List<int>();
    
    // The data in the csv is the source data, but in csv you can never have less columns than the
    // first row. We cache it here and can ignore data at the end
    public int            row = 0;
    
    //These are the mappings from csv header to a string to replace. These strings will replace
    //any instance of the key in the emails themselves.
    public Dictionary<string, string> strReplacements = new Dictionary<string, string>();
    
    //The package name this entry will activate
    public string          package;
    
    //The number of seconds on the timer
    public int             declineCooldown = 0;
    
    public CSVEntry () {}
    
    /// <summary>
    /// False when the row is switched off or any gating variable reads 0. With no gating variables,
    /// only the active flag decides.
    /// </summary>
    public bool IsActive() {
      if(active == false) return false;
      for ( int index=0; index<gatingVariables.Count; ++index ) {
        if ( gtVariableTable.GetValue ( gatingVariables[index] ) == 0 ) {
          return false;
        }
      }
      return true;
    }
  }
  
  public class CSVData {
    public string                             name;
    public ProceduralsManager.ProjectType               type;
    public string                             scene;
    public List<CSVEntry>           entries = new List<CSVEntry>();
    
    public CSVData() {}
    
    /// <summary>
    /// Stops at the first active entry, so it is cheaper than checking GetActiveEntries().Count.
    /// </summary>
    public bool HasActiveEntries(){
      for ( int index = 0; index < entries.Count; ++index ) {
        if ( entries[index].IsActive() ) {
          return true;
        }
      }
      return false;
    }
    
    /// <summary>
    /// Builds a new list on every call from the current variable values, so callers should not keep
    /// it across variable changes.
    /// </summary>
    public List<CSVEntry> GetActiveEntries(){
      List<CSVEntry> activeEntries = new List<CSVEntry>();
      for ( int index = 0; index < entries.Count; ++index ) {
        if ( entries[index].IsActive() ) {
          activeEntries.Add( entries[index] );
        }
      }
      
      return activeEntries;
    }
  }
  
  /// <summary>
  /// A structure containing relavant static info about an entry on the non-promo
  /// csv.
  /// </summary>
  public class EntryInfo
  {
    // The data in the csv is the source data, but in csv you can never have less columns than the
    // first row. We cache it here and can ignore data at the end
    public int                                    row = 0;
    
    // The option can always be on or off regardless of variable settings
    public bool                                   active = false;
    
    // The CSV this was loaded from
    public string                                 CSV;
    
    // A list of variable hashses. A email will not show up if any of these variables is 0
    public List<int>                              variableHashes = new List<int>();
    
    // The type of non-promo run this email is representing
    public ProceduralsManager.ProjectType                   type;

    // The package name this email will activate
    public string                                 package;
    
    // The number of seconds this email will be on the timer
    public int                                    declineCooldown = 0;
    
    //See CSVEntry for a better description
    public Dictionary<string, string>             strReplacements = new Dictionary<string, string>();
    
    /// <summary>
    /// Mirrors CSVEntry's fields, and IsUseable applies the same gating rule as CSVEntry.IsActive.
    /// </summary>
    public EntryInfo () { }
    
    // Is it plausible for this entry to show up in the email list
    public bool IsUseable(){
      if ( active == false ) {
        return false;
      } else  {
        for ( int index = 0; index < variableHashes.Count; ++index ) {
          if ( gtVariableTable.GetValue( variableHashes[index] ) == 0 ) {
            return false;
          }
        }
        return true;
      }
    }
  }
  
  public Dictionary<int, CSVData> CSVs = new Dictionary<int, CSVData>();
  public Dictionary<string, List<EntryInfo>> locations = new Dictionary<string, List<EntryInfo>>();
  
  /// <summary>
  /// Paths are relative to the CSV folder. A missing asset is ignored without error.
  /// </summary>
  public void LoadFromCSV( string path, ProceduralsManager.ProjectType type ) {
    TextAsset csv = StarResources.Load<TextAsset>("CSV/" + path, string.Empty);
    
    // Is there anything to load
    if(csv == null)
      return;
    
    LoadFromTextAsset(csv, type);
  }
  
  public void LoadFromTextAsset( TextAsset csv, ProceduralsManager.ProjectType type ) {
    if(csv == null)
      return;
    
    // Row 0 is the header. Column 0 of each data row holds the row number, so header lookup starts
    // at column 1.
    List<List<string>> strings = gtCSV.GetCSVDataFromTextAsset(csv);
    Dictionary<string, int> lookupDict = new Dictionary<string, int>();
    
    // Skip the "Row #" row
    for ( int index = 1; index < strings[0].Count; ++index ) {
      // A duplicate header name throws here, because Dictionary.Add rejects repeated keys.
      lookupDict.Add( strings[0][index], index );
    }
    
    //Are these required rows missing?
    bool rowsExist = true;
        // The decline timer column is optional. Every other column checked below is required, and
        // the whole file is skipped if any is missing.
        bool hasDeclineTimer = lookupDict.ContainsKey("Timer if Declined");
    rowsExist &= lookupDict.ContainsKey ( "Meets quest on timer" );
    rowsExist &= lookupDict.ContainsKey ( "Package" ); 
    rowsExist &= lookupDict.ContainsKey ( "Location Available" );
    rowsExist &= lookupDict.ContainsKey ( "True/False" );
    rowsExist &= lookupDict.ContainsKey ( "Variable" );
    
    if ( rowsExist == false ) {
      return;
    }
    
    // Every header in this lookup is treated as a control column. Any header not in it becomes a
    // string replacement, so an optional column must be added here only when it exists.
    Dictionary<string, int> rowIdxLookup = new Dictionary<string, int>();
    rowIdxLookup.Add ( "Meets quest on timer", lookupDict["Meets quest on timer"] );
    rowIdxLookup.Add ( "Package", lookupDict["Package"] );   
    rowIdxLookup.Add ( "Location Available", lookupDict["Location Available"] );
    rowIdxLookup.Add ( "True/False", lookupDict["True/False"] );
    rowIdxLookup.Add ( "Variable", lookupDict["Variable"] );
    if(hasDeclineTimer)
      rowIdxLookup.Add ( "Timer if Declined", lookupDict["Timer if Declined"] );
    
    char[] splitter = new char[1] {';'};
    
    // A csv that has already been loaded, matched by its hashed name, is skipped so entries are
    // not added twice.
    if(CSVs.ContainsKey ( gtHelpers.Hash( csv.name ) )){
      return;
    }
    
    CSVData csvData = new CSVData();
    csvData.name = csv.name;
    
    csvData.type = type;
    // The scene is taken from the first data row only, so it applies to the whole file.
    if(strings.Count < 2)
      return;
    csvData.scene = strings[1][rowIdxLookup["Location Available"] ];
    for ( int index = 1; index < strings.Count; ++index ) {
      CSVEntry csvEntry = new CSVEntry();
      
      // Only the text "true" in any letter case, with surrounding spaces ignored, turns the entry
      // on. Anything else leaves it off.
      csvEntry.active = strings[index][rowIdxLookup["True/False"]].ToLower().Trim() == "true";
      // Variable names are split on ';' and lowercased before hashing, so "Foo;bar" becomes the
      // hashes of "foo" and "bar". Empty pieces are dropped.
      string[] gatingVars = strings[index][rowIdxLookup["Variable"]].Split ( splitter, StringSplitOptions.RemoveEmptyEntries );
      for ( int j = 0; j < gatingVars.Length; ++j ) {
        csvEntry.gatingVariables.Add( gtHelpers.Hash( gatingVars[j].ToLower() ) );
      }
      
      // A row number that does not parse leaves row at 0.
      int.TryParse ( strings[index][0], out csvEntry.row );
      csvEntry.package = strings[index][rowIdxLookup["Package"] ];
      
      if(hasDeclineTimer)
        int.TryParse( strings[index][rowIdxLookup["Timer if Declined"]], out csvEntry.declineCooldown);
      // A missing, zero or unparseable timer falls back to 900 seconds, which is 15 minutes.
      if(csvEntry.declineCooldown == 0)
        csvEntry.declineCooldown = 900;
      
      // Each remaining header maps to this row's cell. A repeated header would throw on Add.
      for ( int s = 1; s < strings[0].Count; ++s ) {
        if ( rowIdxLookup.ContainsKey( strings[0][s] ) ) {
          continue;
        }
        csvEntry.strReplacements.Add( strings[0][s], strings[index][s] );
      }
      
      csvData.entries.Add( csvEntry );
    }
    
    // A file with a header but no data rows is never registered, so a later load of the same file
    // is not blocked.
    if(csvData.entries.Count > 0)
      CSVs.Add( gtHelpers.Hash ( csv.name ), csvData );
  }
}
