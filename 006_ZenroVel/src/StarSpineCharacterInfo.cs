/*
 * Holds a Spine character's setup as a ScriptableObject: a front and a back SpineCharacterInfo
 * with their skeleton data assets and an images path. Each SpineCharacterInfo keeps flat lists of
 * slots, customizations, animation sets and colour regions; customizations refer to slots by name,
 * and SetupLinks turns these name matches into per-slot lists, so it has to run again after either
 * list changes. Four of the nested types implement IListViewItem with Disabled, Tag and Comment
 * properties, and GetSummary returns Comment.
 */
using System.Collections.Generic;
using System.Linq;
using pellaNo;
using pellaNo.Objects;
using UnityEngine;

public class StarSpineCharacterInfo : ScriptableObject
{

	public SpineCharacterInfo frontInfo;

	public SpineCharacterInfo backInfo;

	public SkeletonDataAsset frontSkelDataAsset;

	public SkeletonDataAsset backSkelDataAsset;

	public string ImagesPath;

	/// <summary>
	/// Replaces any existing front data with an empty setup.
	/// </summary>
	public void SetupFront()
	{
		frontInfo = new SpineCharacterInfo();
	}

	public void SetupBack()
	{
		backInfo = new SpineCharacterInfo();
	}

	[System.Serializable]
	public class SpineCharacterInfo
	{
		public List<string> ColorRegions;

		public List<AnimationSet> AnimationSets;

		public List<Slot> Slots;

		public List<Customization> Customizations;

		public string GlobalBlends;

		public bool UseSkinPivots;

		/// <summary>
		/// Every list starts empty rather than null.
		/// </summary>
		public SpineCharacterInfo()
		{
			AnimationSets = new List<AnimationSet>();
			Slots = new List<Slot>();
			Customizations = new List<Customization>();
			ColorRegions = new List<string>();
		}

		public void SetupLinks()
		{
			foreach (Slot slot in Slots)
			{
				// Every customization whose SlotName equals the slot's Name, in list order.
				slot.LinkedCustomizations = Customizations.Where(c => c.SlotName == slot.Name).ToList();


				// Example: customizations A with three items and B with one give link 0 [A0, B0]
				// and link 1 [A1]. ToList evaluates at once, so each link uses the current
				// sslIndex.
				for (int sslIndex = 0; sslIndex < slot.SlotSkinLinks.Count; sslIndex++)
				{
					// Takes the item at the link's index from each of the slot's customizations;
					// customizations with fewer items contribute nothing to this link.
					slot.SlotSkinLinks[sslIndex].LinkedCustomizationItems = Customizations
																				.Where(c => c.SlotName == slot.Name)
																				.Where(c2 => c2.Items.Count > sslIndex)
																				.Select(c2 => c2.Items[sslIndex])
																				.ToList();
				}
			}
		}

		/// <summary>
		/// Returns the customization's position among those sharing its slot, e.g. "beanie" in a
		/// slot list [cap, beanie] gives 1; an unknown name also returns 0, the same as the first
		/// entry.
		/// </summary>
		public int GetIndexForCustomization(string customizationName)
		{
			var cust = Customizations.FirstOrDefault(c => c.Name == customizationName);

			if (cust == null)
			{
				return 0;
			}

			var slotCusts = Customizations.Where(c => c.SlotName == cust.SlotName).ToList();

			return slotCusts.IndexOf(cust);
		}

		[System.Serializable]
		public class AnimationTriggerSwap : IListViewItem
		{
			public string Trigger;

			public string Animation;

			public bool Disabled
			{
				get;
				set;
			}

			public string Tag
			{
				get;
				set;
			}

			public string Comment
			{
				get;
				set;
			}

			public string GetSummary()
			{
				return Comment;
			}
		}

		[System.Serializable]
		public class AnimationSet : IListViewItem
		{
			public string Name;

			public List<AnimationSetItem> AnimationSetItems;

			public List<AnimationTriggerSwap> AnimationTriggerSwaps;

            public string Instrument;

			public AnimationSet()
			{
				AnimationSetItems = new List<AnimationSetItem>();
				AnimationTriggerSwaps = new List<AnimationTriggerSwap>();
			}

			public bool Disabled
			{
				get;
				set;
			}

			public string Tag
			{
				get;
				set;
			}

			public string Comment
			{
				get;
				set;
			}

			public string GetSummary()
			{
				return Comment;
			}

			[System.Serializable]
			public class AnimationSetItem
			{
				public string Animation;

				public string Blend;

				public int IndexId;

				/// <summary>
				/// New items name no animation or blend ("none") until set.
				/// </summary>
				public AnimationSetItem(int indexID)
				{
					this.Animation = "none";
					this.Blend = "none";
					this.IndexId = indexID;
				}
			}
		}

		[System.Serializable]
		public class Slot : IListViewItem
		{
			public string Name;

			public bool IsMandatory;

			public List<ExclusiveItem> Exclusives;

			public List<SlotSkinLink> SlotSkinLinks;

			public List<Customization> LinkedCustomizations;

			public Slot()
			{
				Exclusives = new List<ExclusiveItem>();
				SlotSkinLinks = new List<SlotSkinLink>();
			}

			public bool Disabled
			{
				get;
				set;
			}

			public string Tag
			{
				get;
				set;
			}

			public string Comment
			{
				get;
				set;
			}

			public string GetSummary()
			{
				return Comment;
			}

			[System.Serializable]
			public class ExclusiveItem
			{
				public string SlotName;

				public int IndexId;

				/// <summary>
				/// SlotName starts as "none".
				/// </summary>
				public ExclusiveItem(int indexID)
				{
					this.IndexId = indexID;
					this.SlotName = "none";
				}
			}
		}

		[System.Serializable]
		public class SlotSkinLink
		{
			public string SpineSlot;

			public string SkinPlaceHolderName;

			public List<CustomizationItem> LinkedCustomizationItems;
		}

		[System.Serializable]
		public class Customization : IListViewItem
		{
			public string Name;

			public string SlotName;

			public List<CustomizationItem> Items = new List<CustomizationItem>();

			public List<CustomizationSwap> Swaps = new List<CustomizationSwap>();

			public string TriggerName;

			public bool OverrideSpineSlots;

			public bool UseSkinPivot;

			public Customization()
			{
			}

			/// <summary>
			/// Takes SlotName from the copy and deep-copies Items; Swaps start empty, and
			/// TriggerName, OverrideSpineSlots and UseSkinPivot keep their defaults.
			/// </summary>
			public Customization(Customization copy, string newName)
			{
				Name = newName;
				SlotName = copy.SlotName;
				Items = new List<CustomizationItem>();
				Swaps = new List<CustomizationSwap>();

				foreach (var item in copy.Items)
				{
					Items.Add(new CustomizationItem(item));
				}
			}



			public bool Disabled
			{
				get;
				set;
			}

			public string Tag
			{
				get;
				set;
			}

			public string Comment
			{
				get;
				set;
			}

			public string GetSummary()
			{
				return Comment;
			}
		}

		[System.Serializable]
		public class CustomizationSwap
		{
			public string CustomizationTrigger;

			public string SwapTo;

			public int SwapToIndex;

		}

		[System.Serializable]
		public class CustomizationItem
		{
			public string Asset;

			public string AssetCSVKey;

			public string ColorRegion;

			public Vector2 Pivot;

			public string Shader;

			/// <summary>
			/// ColorRegion starts as "none"; the other fields keep their defaults.
			/// </summary>
			public CustomizationItem()
			{
				ColorRegion = "none";
			}

			/// <summary>
			/// Field-by-field copy; Pivot is a Vector2 struct, so it is copied by value.
			/// </summary>
			public CustomizationItem(CustomizationItem copy)
			{
				Asset = copy.Asset;
				AssetCSVKey = copy.AssetCSVKey;
				ColorRegion = copy.ColorRegion;
				Pivot = copy.Pivot;
				Shader = copy.Shader;
			}
		}
	}
}
