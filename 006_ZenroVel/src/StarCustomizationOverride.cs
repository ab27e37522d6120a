/*
 * Applies a fixed set of override customizations to a spine, choosing the boy or girl set by the
 * player's setting, and fills the remaining slots from a merge table. Override slots win, and any
 * merge entry in a slot that an override slot lists as exclusive is dropped. For example, an
 * override hat whose exclusives include hair removes the merge table's hair entry.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class StarCustomizationOverride : MonoBehaviour
{
	public List<StarPlayerInfo.Customization> boyOverrideCustomizations = new List<StarPlayerInfo.Customization>();
	public List<StarPlayerInfo.Customization> girlOverrideCustomizations = new List<StarPlayerInfo.Customization>();

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void OverrideCustomizations(StarSpineComponent spine, pellaNo.Collections.gtHashTable<StarPlayerInfo.Customization> mergeList)
	{
		var customList = StarPlayerInfo.Instance.m_isBoy ? boyOverrideCustomizations : girlOverrideCustomizations;
		var gender = StarPlayerInfo.Instance.m_isBoy ? "boy" : "girl";
		var exclusions = new List<string>();
		var overrideHash = new pellaNo.Collections.gtHashTable<StarPlayerInfo.Customization>();

		for (int i = 0; i < customList.Count; i++)
		{
			overrideHash.Add(gtHelpers.Hash(customList[i].slotName), customList[i]);
			var exs = StarSpineInfo.GetExclusives(gender, customList[i].slotName);
			exclusions.AddRange(exs);
		}

		foreach (int key in mergeList.Keys)
		{
			if (overrideHash.Contains(key) || exclusions.Contains(mergeList[key].slotName))
			{
				continue;
			}
			overrideHash.Add(key, mergeList[key]);
		}

		spine.UpdateCustomizations(overrideHash, false, true, string.Empty, null);
	}
}
