/*
 * Reads a CSV whose header row names columns and whose remaining rows each describe one public
 * chat room. The scene name, room name and icon path are copied into a list that grows with every
 * load.
 */
using System.Collections.Generic;
using UnityEngine;
using pellaNo.Utilities;

/// <summary>
/// In-game representation of the public chat scene csv file.
/// </summary>
public class PublicChatSceneData
{
  public class PublicChatSceneInfo
  {
    public string chatSceneName;
    public string chatRoomName;
    public string iconPath;
  }
  
  public List<PublicChatSceneInfo> chatRoomInfos = new List<PublicChatSceneInfo>();
  

  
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
    
    // Every column of row 0 is indexed, starting from column 0. A repeated header name makes Add
    // throw.
    for ( int index = 0; index < strings[0].Count; ++index ) {
      lookupDict.Add( strings[0][index], index );
    }
    
    //Are these required rows missing?
    bool rowsExist = true;
    rowsExist &= lookupDict.ContainsKey ( "scene_name" );
    rowsExist &= lookupDict.ContainsKey ( "room_name" );
    rowsExist &= lookupDict.ContainsKey ( "icon_path" );
    
    // A missing column makes the load add nothing, and no error is raised.
    if ( rowsExist == false ) {
      return;
    }
    
    // Each row after the header becomes an entry, blank rows included. Values are copied as text
    // without trimming.
    for ( int index = 1; index < strings.Count; ++index ) {
      PublicChatSceneInfo chatRoomInfo = new PublicChatSceneInfo();
      chatRoomInfo.chatSceneName = strings[index][lookupDict["scene_name"]];
      chatRoomInfo.chatRoomName = strings[index][lookupDict["room_name"]];
      chatRoomInfo.iconPath = strings[index][lookupDict["icon_path"]];
      chatRoomInfos.Add( chatRoomInfo );
    }
  }
}
