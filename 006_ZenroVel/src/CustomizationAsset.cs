/*
 * Holds one catalog item for avatar customization, with its slot, category, color and
 * availability, and turns it into a player Customization or a slot hash for table lookups.
 */
using UnityEngine;
using System;

public class CustomizationAsset
{
	public string Name { get; private set; }
	public string SlotName { get; private set; }
	public int Index { get; private set; }
	public string Category { get; private set; }
	public string SubCategory { get; private set; }
	public string ColorName { get; set; }
    public int ColorIndex { get; set; }
	public bool Available { get; set; }
	public Texture2D AssetThumb { get; set; }

	/// <summary>
	/// Builds a new Customization on each read, so changing the returned object does not alter this
	/// asset.
	/// </summary>
	public StarPlayerInfo.Customization Customization
	{
		get
		{
			var cust = new StarPlayerInfo.Customization(Index, SlotName)
			{
				colorName = ColorName,
				colorIndex = ColorIndex
			};
			return cust;
		}
	}

	public int SlotHash
	{
		get
		{
			return gtHelpers.Hash(SlotName);
		}
	}

	public CustomizationAsset(string name, int index, string slotName, string category, string subCategory, string colorName, int colorIndex, bool available, string assetThumbLoc)
	{
		Name = name;
		Index = index;
		SlotName = slotName;
		Category = category;
		SubCategory = subCategory;
		ColorName = colorName;
		ColorIndex = colorIndex;
		Available = available;

		// The thumbnail stays null when no path is given or when no Sprite loads from Resources at
		// that path.
		if (!string.IsNullOrEmpty(assetThumbLoc))
		{
			var loadedImage = Resources.Load<Sprite>(assetThumbLoc);
			if (loadedImage != null)
			{
				AssetThumb = loadedImage.texture;
			}
		}
	}
}
