/*
 * An editor-creatable asset that holds a list of color region names.
 */
using UnityEngine;

[CreateAssetMenu] 
public class CharacterColorRegions : ScriptableObject
{    
  public string[] ColorRegions;
}
