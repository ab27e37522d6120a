/*
 * An editor-created asset that lists, per named slot, a chance from 0 to 1 and a required grouping
 * from 0 to 5.
 */
using pellaNo;
using pellaNo.Collections;
using pellaNo.Manager;
using pellaNo.Utilities;
using System;
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu]
public class SlotRandomizationChanceList : ScriptableObject
{
  public List<SlotRandomizationChance> slotWeights;
}

[Serializable]
public class SlotRandomizationChance
{
  public string slotName;
  [Range(0,1)]
  public float chance;
  [Range(0,5)]
  public int requiredGrouping;
}
