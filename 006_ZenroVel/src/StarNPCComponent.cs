using UnityEngine;
using pellaNo;
using pellaNo.Utilities;

/// <summary>
/// The Star Framework NPC component that also handles the interface of display owner.
/// </summary>
public class StarNPCComponent : MonoBehaviour {
  #region Parameters
  
  /// <summary>
  /// The prefab to use as the display of this npc.
  /// </summary>
  [HideInInspector]
  public GameObject DisplayPrefab;
  
  /// <summary>
  /// The instantiated instance of the display prefab, destroyed when changing scene
  /// </summary>
  public GameObject displayPrefabInstance;

  /// <summary>
  /// The name to use for this NPC. This is auto filled with the name stored in starcounter but it can be overridden
  /// </summary>
  public string NPC_Name = string.Empty;
  
  /// <summary>
  /// The NPC starcounter variable to use for this NPC .. can be empty if not stored in starcounter
  /// </summary>
  public string NPC_VariableName = string.Empty;
 
  /// <summary>
  /// The Unique Id of this npc... this will mostly be WindowName + InstanceId of this component
  /// </summary>
  [HideInInspector]
  public string NPCUniqueId;
  
  /// <summary>
  /// Number of times fame will be generated.
  /// </summary>
  [HideInInspector]
  public int NPC_FameCount = 0;
  
  /// <summary>
  /// Amount to generate fame each event trigger.. will not work below a certain value... depending on event trigger rate
  /// </summary>
  public float NPC_FameAmount = 0.0f;
  #endregion
  
  /// <summary>
  /// A variable name, when one is set, overrides any name typed in the inspector.
  /// </summary>
  public void Start(){
    if(NPC_VariableName != string.Empty){
      NPC_Name = gtVariableTable.GetString( gtHelpers.Hash( NPC_VariableName ) );
    }
    // The display is created only once. An instance that already exists is kept.
    if(DisplayPrefab != null && displayPrefabInstance == null){
      displayPrefabInstance = Instantiate(DisplayPrefab);
      displayPrefabInstance.transform.SetParent(gameObject.transform, false);
      
      // The spine component is started by hand straight away, so it is ready before its own Start
      // runs.
      if(displayPrefabInstance.GetComponent<StarSpineComponent>() != null){
        displayPrefabInstance.GetComponent<StarSpineComponent>().Start();
      }
      
      // Under a Canvas, the skeleton renderer copies the canvas sorting order and layer so it
      // draws at the canvas depth. This assumes the prefab has a SkeletonRenderer.
      if(GetComponent<Canvas>()){
        SkeletonRenderer sr = displayPrefabInstance.GetComponent<SkeletonRenderer>();
        sr.GetComponent<Renderer>().sortingOrder = GetComponent<Canvas>().sortingOrder;
        sr.GetComponent<Renderer>().sortingLayerName = GetComponent<Canvas>().sortingLayerName;
      }
    }
  }
  
  public void Update(){
  }
  
  /// <summary>
  /// Sets the current NPC for this component.
  /// </summary>
  /// <param name="p_NpcName">The Name of the NPC.</param>
  public void SetCurrentNPC( string p_NpcName ){
  
  }
  
  /// <summary>
  /// Sets p_NpcName as the current NPC of this component
  /// </summary>
  /// <param name="p_NpcName">The name of the npc to use</param>
  /// <param name="p_Active">If this npc component is active.</param>
  public void ActivateNPC( string p_NpcName, bool p_Active ){
    if (p_NpcName != null)
      SetCurrentNPC(p_NpcName);
  }
  
  /// <summary>
  /// Sets the NPC outfit....
  /// </summary>
  public void SetNpcOutfit(){
  }
}
