/*
 * An editor-creatable asset that holds a list of NPC data assets.
 */
using pellaNo;
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu]
public class NPCList : ScriptableObject
{
    public List<NPCData> NpcList;
}
