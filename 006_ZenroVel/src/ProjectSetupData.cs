/*
 * Parses a setup CSV into role and prefix tables. The sheet is split into sections. Each section
 * begins with a row whose first cell starts with "#", and that row also holds the column headers.
 * The data rows that follow run until a row with an empty first cell or another heading. Only
 * "#roles" and "#prefix" sections are read, and other headings are skipped. Roles and Prefixes
 * persist across calls, so several loads merge, and the first entry with a given name wins.
 */
using pellaNo;
using pellaNo.Collections;
using pellaNo.Manager;
using pellaNo.Utilities;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// In-game representation of the project setup csv files.
/// </summary>
public class ProjectSetupData
{
  /// <summary>
  /// One row of a "#roles" section. The Range fields come from paired min and max columns.
  /// rewardOther maps a reward name to its amount range.
  /// </summary>
  public class Role {
    public string                       name;
    public int                          level;
    public int                          time;
    public int                          performanceGoal;
    public ProjectType                  projectType;
    public int                          trendingTime;
    public pellaNo.Utilities.Range<int>               fameRequirement;
    public pellaNo.Utilities.Range<float>             rewardFame;
    public pellaNo.Utilities.Range<int>               rewardRelation;
    public Dictionary<string, pellaNo.Utilities.Range<int>>     rewardOther = new Dictionary<string, pellaNo.Utilities.Range<int>>();
    
    public Role() {}
  }
  
  /// <summary>
  /// One row of a "#prefix" section. It holds scale factors for the performance goal, the fame
  /// reward and named other rewards.
  /// </summary>
  public class Prefix {
    public string                       name;
    public float                        performanceGoalScale;
    public float                        rewardFameScale;
    public Dictionary<string, float>    rewardOtherScale = new Dictionary<string, float>();
    
    public Prefix() {}
  }
  
  public Dictionary<string, Role>       Roles = new Dictionary<string, Role>();
  public Dictionary<string, Prefix>     Prefixes = new Dictionary<string, Prefix>();
  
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
    
    // index is advanced only by the inner search and the section readers, never by this loop's
    // header.
    for ( int index = 0; index < strings.Count; ) {
      int categoryIndex = -1;
      // The ++ runs after the heading is found, so index leaves this loop on the row just below
      // the heading. Example: a heading at row 0 leaves index at 1.
      for(; index < strings.Count && categoryIndex < 0; ++index )
      {
        // Find the next category heading
        if( !string.IsNullOrEmpty(strings[index][0]) && strings[index][0].StartsWith("#") )
        {
          categoryIndex = index;
        }
      }
      
      // No more categories to process
      if ( categoryIndex < 0 ) {
        // A scan that finds no further "#" row ends parsing, even if rows remain.
        break;
      }
      
      // Build a lookup for the different information types
      lookupDict.Clear();
      // Column 0 holds the heading itself, so headers start at column 1. A repeated non-empty
      // header name makes Add throw.
      for ( int j = 1; j < strings[categoryIndex].Count; ++j ) {
        
        // Ignore empty columns, relation and money have no name, and if they're accidenetly included shouldnt give errors
        if(!string.IsNullOrEmpty(strings[categoryIndex][j]))
          lookupDict.Add( strings[categoryIndex][j], j );
      }
      
      // An unknown heading falls through with index on its first data row. The next search then
      // skips those rows, because they do not start with "#".
      switch ( strings[categoryIndex][0] ) {
        case "#roles":
        {
          // Is this a valid roles table?
          bool valid = true;
          valid &= lookupDict.ContainsKey ( "id" );
          valid &= lookupDict.ContainsKey ( "level" );
          valid &= lookupDict.ContainsKey ( "type" );
          valid &= lookupDict.ContainsKey ( "fame_min" );
          valid &= lookupDict.ContainsKey ( "fame_max" );
          valid &= lookupDict.ContainsKey ( "time" );
          valid &= lookupDict.ContainsKey ( "trending_time" );
          valid &= lookupDict.ContainsKey ( "target_performance" );
          valid &= lookupDict.ContainsKey ( "fame_reward_min" );
          valid &= lookupDict.ContainsKey ( "fame_reward_max" );
          valid &= lookupDict.ContainsKey ( "relation_reward_min" );
          valid &= lookupDict.ContainsKey ( "relation_reward_max" );
          valid &= lookupDict.ContainsKey ( "rewards" );
          
          // A missing column skips the whole section the same way an unknown heading does.
          if( !valid )
            break;
          
          
          // Process this category
          for ( index = index; index < strings.Count && !string.IsNullOrEmpty( strings[index][0]) && !strings[index][0].StartsWith("#"); ++index ) {
            // Rows are read from index onward. The loop stops at an empty first cell or a "#" row,
            // leaving index there for the outer search. Example: "#roles" at row 0, data at rows
            // 1–2, a blank at row 3 and "#prefix" at row 4. Rows 1–2 become roles, and the search
            // passes row 3 to find row 4.
            Role role = new Role();
            role.name = strings[index][lookupDict["id"]];
            
            int type = 0;
            int.TryParse( strings[index][lookupDict["level"]], out role.level );
            int.TryParse( strings[index][lookupDict["type"]], out type );
            // A type number outside the enum leaves projectType at its default value.
            if(Enum.IsDefined(typeof(ProjectType), type))
            {
              role.projectType = (ProjectType)type;
            }
            int.TryParse( strings[index][lookupDict["time"]], out role.time );
            int.TryParse( strings[index][lookupDict["trending_time"]], out role.trendingTime );
            int.TryParse( strings[index][lookupDict["target_performance"]], out role.performanceGoal );
            
            int min = 0;
            int max = 0;
            float minf = 0;
            float maxf = 0;
            
            // Failed int parses yield 0, so a blank fame_max gives a range ending at 0.
            int.TryParse( strings[index][lookupDict["fame_min"]], out min );
            int.TryParse( strings[index][lookupDict["fame_max"]], out max );
            role.fameRequirement.Set( min, max );
            
            // Parsing uses the invariant culture with thousands separators allowed, so "1,500.5"
            // reads as 1500.5.
            float.TryParse( strings[index][lookupDict["fame_reward_min"]], System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out minf );
            float.TryParse( strings[index][lookupDict["fame_reward_max"]], System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out maxf );
            role.rewardFame.Set( minf, maxf );
            
            // min and max are reused from the fame columns. TryParse writes 0 on failure, so no
            // old value carries over.
            int.TryParse( strings[index][lookupDict["relation_reward_min"]], out min );
            int.TryParse( strings[index][lookupDict["relation_reward_max"]], out max );
            role.rewardRelation.Set( min, max );
            
            char[] splitter = new char[1] {';'};
            char[] pairSplit = new char[1] {'='};
            char[] rangeSplit = new char[1] {':'};
            
            // The format is name=amount or name=min:max, separated by ';'. For example,
            // "cash=10:20;energy=5" gives cash 10–20 and energy 5–5.
            string[] rewardTypes = strings[index][lookupDict["rewards"]].Split( splitter, StringSplitOptions.RemoveEmptyEntries );
            foreach ( string str in rewardTypes ) {
              string[] pair = str.Split( pairSplit, StringSplitOptions.RemoveEmptyEntries );
              // Items without exactly one non-empty value after '=' are dropped, such as "cash" or
              // "cash=".
              if ( pair.Length != 2 ) {
                continue;
              }
              
              string[] rewardPair = pair[1].Split ( rangeSplit, StringSplitOptions.RemoveEmptyEntries );
              // This catches a value made only of separators, as in "cash=:".
              if( rewardPair.Length == 0)
                continue;
              
              int.TryParse( rewardPair[0], out min );
              if ( rewardPair.Length == 1 ) {
                max = min;
              } else {
                int.TryParse( rewardPair[1], out max );
              }
              
              // A reward name repeated within one cell makes Add throw.
              role.rewardOther.Add( pair[0], new Range<int>( min, max ) );
            }
            
            // A role whose id is already present, from this file or an earlier load, is ignored.
            if(!Roles.ContainsKey(role.name))
              Roles.Add ( role.name, role );
          }
          
          break;
        }
        case "#prefix":
        {
          bool valid = true;
          valid &= lookupDict.ContainsKey ( "name" );
          // Header names must match exactly, including this one's capital letter and space.
          valid &= lookupDict.ContainsKey ( "Target_performance scale" );
          valid &= lookupDict.ContainsKey ( "reward_scale" );
          valid &= lookupDict.ContainsKey ( "fame_reward_scale" );
          
          if(!valid)
            break;
          
          // Rows are consumed with the same stopping rule as the roles section.
          for ( index = index; index < strings.Count && !string.IsNullOrEmpty( strings[index][0]) && !strings[index][0].StartsWith("#"); ++index ) {
            Prefix prefix = new Prefix();
            prefix.name = strings[index][lookupDict["name"]];
            
            float.TryParse( strings[index][lookupDict["Target_performance scale"]], System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out prefix.performanceGoalScale );
            float.TryParse( strings[index][lookupDict["fame_reward_scale"]], System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out prefix.rewardFameScale );
            char[] splitter = new char[1] {';'};
            char[] pairSplit = new char[1] {'='};
            
            string[] rewardTypes = strings[index][lookupDict["reward_scale"]].Split( splitter, StringSplitOptions.RemoveEmptyEntries );
            foreach ( string str in rewardTypes ) {
              string[] pair = str.Split( pairSplit, StringSplitOptions.RemoveEmptyEntries );
              if ( pair.Length != 2 ) {
                continue;
              }
              
              // Unlike the other numbers, this uses float.Parse, so a non-numeric scale such as
              // "cash=x" throws.
              prefix.rewardOtherScale.Add( pair[0], float.Parse(pair[1], System.Globalization.CultureInfo.InvariantCulture));
            }
            
            // The first prefix with a given name is kept, and later ones are ignored.
            if(!Prefixes.ContainsKey(prefix.name))
              Prefixes.Add ( prefix.name, prefix );
          }
          
          break;
        }
      }
    }
  }
}
