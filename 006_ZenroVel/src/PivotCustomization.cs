/*
 * Applies single customizations to one Spine component and picks front or back character info by
 * whether that component's GameObject name contains "Back". Awake hides any PivotOffsetView found
 * in the scene.
 */
using System;
using System.Linq;
using UnityEngine;

public class PivotCustomization : MonoBehaviour
{
	public StarSpineComponent SpineComp { get; set; }
	public StarSpineCharacterInfo charInfo { get; set; }
	public StarSpineCharacterInfo.SpineCharacterInfo currentCharacterInfo
	{
		get
		{
			return IsBack ? charInfo.backInfo : charInfo.frontInfo;
		}
	}

	public string CurrentCustomization;

	public PivotOffsetView pView;


	void Awake()
	{
		pView = GameObject.FindObjectOfType<PivotOffsetView>();

		if( pView != null )
		{
			pView.gameObject.SetActive(false);
		}
	}

	private bool IsBack
	{
		get
		{
			return SpineComp.gameObject.name.Contains("Back");
		}
	}

	public void AddCustomization(StarSpineCharacterInfo.SpineCharacterInfo.Customization cust)
	{
		// Wraps the one customization in a single-entry table keyed by its slot hash before
		// passing it to the spine.
		var overrideCustom = new pellaNo.Collections.gtHashTable<StarPlayerInfo.Customization>()
		{
			{ gtHelpers.Hash(cust.SlotName), new StarPlayerInfo.Customization(cust) }
		};

		SpineComp.UpdateCustomizations(overrideCustom, false, true, string.Empty, null);
	}
}
