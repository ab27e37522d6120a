/*
 * An editor-created asset that describes one NPC: display text, base fame and style, gender,
 * personality, occupation, portrait and prefab. It also holds a list of customization assets.
 * OnEnable moves the single hidden serialized Customizations field into CustomizationList and
 * keeps TweetPortraitName in step with the portrait sprite. DefaultCustomization reruns OnEnable
 * when the first list slot is empty.
 */
using pellaNo;
using pellaNo.Collections;
using System.Linq;
using UnityEngine;

[CreateAssetMenu]
public class NPCData : ScriptableObject
{
  public enum PersonalityType
  {
    Normal,
    Cheery,
    Moody
  }

  public string                                 DisplayName;
  
  public string                                 TwitterHandle;
  
  public Sprite                                 TweetPortrait;
  public string                                 TweetPortraitPath;
  public string                                 TweetPortraitName;
  
  public float                                  BaseFame;
  
  public int                                    BaseStyle;
  
  public StarNPCManager.NPCDefinition.GenderType  Gender;
  
  public PersonalityType                          Personality;
  
  public StarContactManager.CrewOccupationType occupationType;
  
  public string                                   Occupation;

  [SerializeField]
  [HideInInspector]
  private CustomizationData         Customizations;
  public CustomizationData[]        CustomizationList;
  
  
  public GameObject                 characterPrefab;

  public string                     characterPrefabName;
  
  /// <summary>
  /// Returns null when the game manager has no prefab manager. Otherwise it asks that manager for
  /// an updated prefab by the current prefab's name. When one is found, it overwrites
  /// characterPrefab, so later calls look up by the new prefab's name.
  /// </summary>
  public GameObject GetCharacterPrefab()
  {
    if (StarGameManager.Instance.GetComponent<StarNPCPrefabManager>() == null)
    {
      return null;
    }
    
    GameObject variation = StarGameManager.Instance.GetComponent<StarNPCPrefabManager>().GetUpdatedPrefab(characterPrefab.name);
    if (variation != null)
      characterPrefab = variation;
    
    return characterPrefab;
  }

  public CustomizationData DefaultCustomization
  {
    get
    {
      // An empty first slot triggers OnEnable. That fills the list only if the hidden
      // Customizations field is still set.
      if(CustomizationList[0] == null)
        OnEnable();
      
      return CustomizationList[0] != null ? CustomizationList[0] : null;
    }
  }

  public void OnEnable()
  {
    // The list is replaced by a one-element array. The field is then cleared, so this move happens
    // once.
    if(Customizations != null)
    {
      CustomizationList = new CustomizationData[1];
      CustomizationList[0] = Customizations;
      Customizations = null;
    }
    
    if(TweetPortrait != null){
      TweetPortraitName = TweetPortrait.name;
    }else{
      TweetPortraitName = string.Empty;
    }
  }

  /// <summary>
  /// Returns the first non-null entry whose asset name matches exactly, or null when none does.
  /// </summary>
  public CustomizationData GetCustomizationByName(string name)
  {
    return CustomizationList.FirstOrDefault(customization => customization != null && customization.name == name);
  }
}
