using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Spine;
using Spine.Unity;
using UnityEngine;
using pellaNo.Collections;
using pellaNo;
using static pellaNo.gtVariableTable;
using pellaNo.Manager;

using Skeleton = Spine.Skeleton;

/// <summary>
/// Texture classification
/// </summary>
public class StarSpineTexture
{
    /// <summary>
    /// The texref.
    /// </summary>
    public UnityEngine.Texture2D TexRef;

    /// <summary>
    /// The pivot.
    /// </summary>
    public Vector2 Pivot;

    /// <summary>
    /// The bounds rect.
    /// </summary>
    public Rect AssetRect;

    /// <summary>
    /// The name.
    /// </summary>
    public string name = string.Empty;

    /// <summary>
    /// The name of the atlas.
    /// </summary>
    public string atlasName = string.Empty;
}

/// <summary>
/// Customization pivot overrides.
/// </summary>
public class CustomizationPivotOverrides
{
	/// <summary>
	/// The name of the Customization.
	/// </summary>
    public string customizationName;

    /// <summary>
    /// The name of the slot.
    /// </summary>
    public string slotName;
    
	/// <summary>
	/// Array of pivot overrides.
	/// </summary>
    public Vector2[] pivotOverrides;
}

/// <summary>
/// Star spine info behavior
/// </summary>
public class StarSpineInfo : MonoBehaviour
{
    /// <summary>
    /// Spine Info template
    /// </summary>
    public class SpineInfo
    {
        /// <summary>
        /// Character type
        /// </summary>
        public string characterType = string.Empty;
        
        /// <summary>
        /// Spine slot information
        /// </summary>
        public gtHashTable<SpineSlotInfo> slots = new gtHashTable<SpineSlotInfo>();
        
        /// <summary>
        /// Spine animation sets
        /// </summary>
        public gtHashTable<List<StarSpineAnimationInfo>> animationSets = new gtHashTable<List<StarSpineAnimationInfo>>();

        /// <summary>
        /// Global animation blends
        /// </summary>
        public List<StarSpineAnimationInfo> globalAnimationBlends = new List<StarSpineAnimationInfo>();

        /// <summary>
        /// Spine aniamtion swaps
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> animationTriggerSwaps = new Dictionary<string, Dictionary<string, string>>();
    }

    /// <summary>
    /// Star Spine Animation Info template
    /// </summary>
    public class StarSpineAnimationInfo
    {
        /// <summary>
        /// Name of the animation
        /// </summary>
        public string animationName = string.Empty;
        
        /// <summary>
        /// Slots to only blend with
        /// </summary>
        public string onlyWithSlots = string.Empty;
        
        /// <summary>
        /// Slots not to blend with
        /// </summary>
        public string notWithSlots = string.Empty;
        
        /// <summary>
        /// Animation blends
        /// </summary>
        public string[] animationBlends;
        
        /// <summary>
        /// Blends only with these slots
        /// </summary>
        public string[] blendsOnlyWithSlots;
        
        /// <summary>
        /// Blends not with these slots
        /// </summary>
        public string[] blendsNotWithSlots;

        /// <summary>
        /// Indicates if the animation is looped
        /// </summary>
        public bool loop;

        /// <summary>
        /// Initializes a new instance of the <see cref="StarSpineAnimationInfo"/> class.
        /// </summary>
        public StarSpineAnimationInfo()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StarSpineAnimationInfo"/> class.
        /// </summary>
        /// <param name="rhs">Right-hand-side.</param>
        public StarSpineAnimationInfo(StarSpineAnimationInfo rhs)
        {
            // Deep copy of every field. Any null string or array on the source throws here, so
            // only copy infos whose blend arrays were filled in by CreateCustomizations.
            animationName = (string)rhs.animationName.Clone();
            onlyWithSlots = (string)rhs.onlyWithSlots.Clone();
            notWithSlots = (string)rhs.notWithSlots.Clone();
            animationBlends = (string[])rhs.animationBlends.Clone();
            blendsOnlyWithSlots = (string[])rhs.blendsOnlyWithSlots.Clone();
            blendsNotWithSlots = (string[])rhs.blendsNotWithSlots.Clone();
            loop = rhs.loop;
        }
    }

    /// <summary>
    /// Spine customization info template
    /// </summary>
    public class SpineCustomizationInfo
    {
        /// <summary>
        /// Name of the customization
        /// </summary>
        public string name = string.Empty;
        
        /// <summary>
        /// Asset names
        /// </summary>
        public List<string> assetNames;
        
        /// <summary>
        /// Color regions
        /// </summary>
        public List<int> colorRegions;

        /// <summary>
        /// Pivot locations
        /// </summary>
        public List<Vector2> pivots;
        
        /// <summary>
        /// Shaders
        /// </summary>
        public List<string> shaders;

        /// <summary>
        /// Indicates whether to use skin pivot position
        /// </summary>
        public bool UseSkinPivotPos;

        /// <summary>
        /// Name of the trigger
        /// </summary>
        public string triggerName;

        /// <summary>
        /// Raw Swaps
        /// </summary>
        public Dictionary<string, string> rawSwaps;

        /// <summary>
        /// Indicates whether this customization is a swap
        /// </summary>
        public bool isSwap;

        /// <summary>
        /// Swaps
        /// </summary>
        public Dictionary<string, SpineCustomizationInfo> swaps = new Dictionary<string, SpineCustomizationInfo>();
    }

    /// <summary>
    /// Spine slot information template
    /// </summary>
    public class SpineSlotInfo
    {
        /// <summary>
        /// Name of the slot
        /// </summary>
        public string slotName = string.Empty;
        
        /// <summary>
        /// Exclusives
        /// </summary>
        public List<string> exclusives = new List<string>();
        
        /// <summary>
        /// Indecies of the slots
        /// </summary>
        public List<int> slotIndecies;
        
        /// <summary>
        /// Skin placeholder names
        /// </summary>
        public List<string> skinPlaceholderNames;
        
        /// <summary>
        /// The index.
        /// </summary>
        public int slotIndex;

        /// <summary>
        /// Indicates whether this slot is mandatory
        /// </summary>
        public bool isMandatory = true;

        /// <summary>
        /// The slot customizations
        /// </summary>
        public List<SpineCustomizationInfo> customizations = new List<SpineCustomizationInfo>();

        /// <summary>
        /// Gets a customization
        /// </summary>
        /// <returns>The customizations.</returns>
        /// <param name="customizationName">Customization name.</param>
        public SpineCustomizationInfo GetCustomization(string customizationName)
        {
            // Names are compared exactly and case-sensitively. With duplicate names the first
            // entry in list order wins, and null is returned when nothing matches.
            return customizations.FirstOrDefault(c => c.name == customizationName);
        }

        /// <summary>
        /// Determines whether this has the given customization.
        /// </summary>
        /// <returns><c>true</c> if this has the given customization otherwise <c>false</c>.</returns>
        /// <param name="customizationName">Customization name.</param>
        public bool HasCustomization(string customizationName)
        {
            return customizations.Any(c => c.name == customizationName);
        }
    }
    
    /// <summary>
    /// Process-wide cache keyed by the hash of the character type. Entries are never removed, so a
    /// type is parsed only once per run.
    /// </summary>
    private static gtHashTable<SpineInfo> info = new gtHashTable<SpineInfo>();
    /// <summary>
    /// Skin IDs currently handed out and not yet freed. This set is shared by all skeletons.
    /// </summary>
    private static HashSet<int> skinIDs = new HashSet<int>();
    
    /// <summary>
    /// Generates a new skin id.
    /// </summary>
    /// <returns>The skin identifier.</returns>
    public static int GenerateSkinID()
    {
        // Returns the lowest ID that is free. With IDs {0,2} in use, Count is 2, i is tried from 0
        // to 1, and 1 is returned. With {0,1} in use the loop finds no gap and the ID 2 is
        // returned.
        for (int i = 0; i < skinIDs.Count; i++)
        {
            if (skinIDs.Contains(i)) 
                continue;
            
            skinIDs.Add(i);
            return i;
        }

        // Once the gap search finds nothing, the set holds exactly 0..Count-1, so Count is the
        // next free ID.
        skinIDs.Add(skinIDs.Count);
        return skinIDs.Count - 1;
    }

    /// <summary>
    /// Frees the given skin id.
    /// </summary>
    /// <param name="ID">Skin ID.</param>
    /// <param name="skeletonData">Skeleton data.</param>
    public static void FreeSkin(int ID, SkeletonData skeletonData)
    {
        // Skins are looked up by the name "current" followed by the ID. The ID is released even
        // when no skin by that name exists.
        Skin rem = skeletonData.FindSkin("current" + ID);
        skeletonData.Skins.Remove(rem);
        skinIDs.Remove(ID);
    }

    private void Start()
    {
    }

    private void Update()
    {
    }


    /// <summary>
    /// Retrieves the info of the given character type and skeleton.
    /// </summary>
    /// <returns>The info.</returns>
    /// <param name="characterType">Character type.</param>
    /// <param name="skeleton">Skeleton.</param>
    /// <param name="includeSwaps">Include swap status.</param>
    public static SpineInfo RetrieveInfo(string characterType, Skeleton skeleton, bool includeSwaps)
    {
        // This is the only path that fills the cache. The includeSwaps value of the first call for
        // a type decides the cached result for every later call, whatever they pass.
        int key = gtHelpers.Hash(characterType);
        if (info.ContainsKey(key))
            return info[key];

        info.Add(key, new SpineInfo());
        info[key].characterType = characterType;

        // The entry is added to the cache before it is filled. An exception thrown during parsing
        // therefore leaves a partly built SpineInfo that later calls will return.
        CreateCustomizations(info[key], skeleton, includeSwaps);
        
        return info[key];
    }

    /// <summary>
    /// Creates the customizations.
    /// </summary>
    /// <param name="info">Info.</param>
    /// <param name="skeleton">Skeleton.</param>
    /// <param name="includeSwaps">Include swap status.</param>
    private static void CreateCustomizations(SpineInfo info, Skeleton skeleton, bool includeSwaps)
    {
        // Tokens are separated by ':'. Each token may be "anim Only - slots" or "anim Not -
        // slots".
        string[] globalBlends = ListManager
            .GetItemAtIndex((info.characterType + ":global_blends").Hash(), 0).Split(':');
        info.globalAnimationBlends = new List<StarSpineAnimationInfo>();
        for (int i = 0; i < globalBlends.Length; ++i)
        {
            StarSpineAnimationInfo gblendInfo = new StarSpineAnimationInfo();
            // Animations with slot only requirements
            var gblendArr = globalBlends[i].Split(new string[] {" Only - "}, StringSplitOptions.None);
            if (gblendArr.Length > 1)
            {
                gblendInfo.onlyWithSlots = gblendArr[1];
                gblendInfo.animationName = gblendArr[0];
            }
            // Animations with slot exclusions
            gblendArr = globalBlends[i].Split(new string[] {" Not - "}, StringSplitOptions.None);
            if (gblendArr.Length > 1)
            {
                gblendInfo.notWithSlots = gblendArr[1];
                gblendInfo.animationName = gblendArr[0];
            }
            // No slot requirements
            if (gblendInfo.animationName == string.Empty)
                gblendInfo.animationName = gblendArr[0];
            
            info.globalAnimationBlends.Add(gblendInfo);
        }
        // The rows of every per-set list in the table are parallel, so row i of :animations,
        // :blends and the others belongs to animation set i.
        int animSetCount = ListManager.GetListSize(
            (info.characterType + ":animation_sets").Hash());
        for (int i = 0; i < animSetCount; ++i)
        {
            string animSet = ListManager.GetItemAtIndex(
                (info.characterType + ":animation_sets").Hash(), i);
            string[] animations =
                ListManager.GetItemAtIndex(
                    (info.characterType + ":animations").Hash(), i).Split(':');
            string[] blends = ListManager.GetItemAtIndex((info.characterType + ":blends").Hash(), i)
                .Split(':');
            string[] animTrig =
                ListManager.GetItemAtIndex((info.characterType + ":animation_trigger").Hash(), i)
                    .Split(':');
            string[] swapTo = ListManager
                .GetItemAtIndex((info.characterType + ":animation_swap_to").Hash(), i).Split(':');
            
            info.animationSets.Add(animSet.Hash(), new List<StarSpineAnimationInfo>());
            // Trigger swaps are registered only when a real trigger is given and the swap_to count
            // matches the trigger count, so that the lists pair by position.
            if (animTrig != null && animTrig.Length > 0 && animTrig[0] != string.Empty && animTrig[0] != "none" && swapTo != null && swapTo.Length == animTrig.Length)
            {
                Dictionary<string, string> swaps = new Dictionary<string, string>();
                // If a trigger name appears twice, Dictionary.Add throws.
                for (int s = 0; s < animTrig.Length; s++)
                    swaps.Add(animTrig[s], swapTo[s]);
                
                // If the same animation set name appears twice, Add throws.
                info.animationTriggerSwaps.Add(animSet, swaps);
            }
            for (int j = 0; j < animations.Length; ++j)
            {
                // blends must have at least as many ':' parts as animations, because part j
                // supplies the comma-separated blends for animation j.
                string[] bls = blends[j].Split(',');
                StarSpineAnimationInfo animInfo = new StarSpineAnimationInfo();
                // Animations with slot only requirements
                var blendArr = animations[j].Split(new string[] {" Only - "}, StringSplitOptions.None);
                if (blendArr.Length > 1)
                {
                    animInfo.onlyWithSlots = blendArr[1];
                    animInfo.animationName = blendArr[0];
                }
                // Animations with slot exclusions
                blendArr = animations[j].Split(new string[] {" Not - "}, StringSplitOptions.None);
                if (blendArr.Length > 1)
                {
                    animInfo.notWithSlots = blendArr[1];
                    animInfo.animationName = blendArr[0];
                }
                // No slot requirements
                if (animInfo.animationName == string.Empty)
                    animInfo.animationName = blendArr[0];
                
                List<string> blendsOnlyWithSlots = new List<string>();
                List<string> blendsNotWithSlots = new List<string>();
                for (int k = 0; k < bls.Length; ++k)
                {
                    // Blends with slot only requirements
                    var result = bls[k].Split(new string[] {" Only - "}, StringSplitOptions.None);
                    // A placeholder is added first so that both slot lists stay index-aligned with
                    // bls, even for blends that carry no condition.
                    blendsOnlyWithSlots.Add(string.Empty);
                    blendsNotWithSlots.Add(string.Empty);
                    
                    if (result.Length > 1)
                    {
                        blendsOnlyWithSlots[k] = result[1];
                        bls[k] = result[0];
                    }
                    // Blends with slot exclusions
                    result = bls[k].Split(new string[] {" Not - "}, StringSplitOptions.None);
                    if (result.Length > 1)
                    {
                        blendsNotWithSlots[k] = result[1];
                        bls[k] = result[0];
                    }
                    // No slot requirements
                    if (bls[k] == string.Empty)
                        bls[k] = result[0];
                }

                animInfo.animationBlends = bls;
                animInfo.blendsOnlyWithSlots = blendsOnlyWithSlots.ToArray();
                animInfo.blendsNotWithSlots = blendsNotWithSlots.ToArray();
                
                info.animationSets[animSet.Hash()].Add(animInfo);
            }
        }

        List<SpineCustomizationInfo> swapList = new List<SpineCustomizationInfo>();
        
        // Slot rows are parallel across :slots, :mandatory, :exclusive, :spine_slots and
        // :skin_placeholder_names.
        int slotCount = ListManager.GetListSize((info.characterType + ":slots").Hash());
        for (int i = 0; i < slotCount; ++i)
        {
            string slotName =
                ListManager.GetItemAtIndex((info.characterType + ":slots").Hash(), i).Trim();
            
            // bool.Parse throws on any value other than true or false, ignoring case.
            bool isMandatory = bool.Parse(
                ListManager.GetItemAtIndex((info.characterType + ":mandatory").Hash(),
                    i));

            string[] exclusives =
                ListManager.GetItemAtIndex((info.characterType + ":exclusive").Hash(),
                    i).Split(':');
            string[] skinSlotNames =
                ListManager.GetItemAtIndex((info.characterType + ":spine_slots").Hash(),
                    i).Split(':');
            string[] skinSlotPlaceholderNames =
                ListManager.GetItemAtIndex((info.characterType + ":skin_placeholder_names").Hash(),
                    i).Split(':');

            // A duplicate slot name causes an exception here.
            info.slots.Add(slotName.Hash(), new SpineSlotInfo());
            info.slots[slotName.Hash()].slotName = slotName;
            info.slots[slotName.Hash()].isMandatory = isMandatory;
            info.slots[slotName.Hash()].slotIndex = i;
            for (int e = 0; e < exclusives.Length; ++e)
                info.slots[slotName.Hash()].exclusives.Add(exclusives[e]);

            int[] indecies = new int[skinSlotNames.Length];
            for (int s = 0; s < skinSlotNames.Length; ++s)
            {
                // Spine returns -1 for a slot name that is not in the skeleton. That -1 is stored
                // without checking.
                indecies[s] = skeleton.FindSlotIndex(skinSlotNames[s]);
            }

            info.slots[slotName.Hash()].slotIndecies = new List<int>(indecies);
            info.slots[slotName.Hash()].skinPlaceholderNames = new List<string>(skinSlotPlaceholderNames);
        }

        int custCount =
            ListManager.GetListSize((info.characterType + ":customizations").Hash());
        for (int i = 0; i < custCount; ++i)
        {
            string customization =
                ListManager.GetItemAtIndex((info.characterType + ":customizations").Hash(),
                    i);
            string slot =
                ListManager.GetItemAtIndex((info.characterType + ":slot_name").Hash(), i);
            string[] assets =
                ListManager.GetItemAtIndex((info.characterType + ":assets").Hash(), i)
                    .Split(':');
            string[] colorRegions =
                ListManager.GetItemAtIndex((info.characterType + ":color_regions").Hash(),
                    i).Split(':');
            string[] pivots =
                ListManager.GetItemAtIndex((info.characterType + ":pivots").Hash(), i)
                    .Split(':');
            string[] shaders = null;
            // The shaders column is optional. When it is absent, each customization falls back to
            // one default shader for every Spine slot.
            if (ListManager.GetList((info.characterType + ":shaders").Hash()) != null)
                shaders = ListManager
                    .GetItemAtIndex((info.characterType + ":shaders").Hash(), i).Split(':');
            // The optional columns below keep their defaults when the list is missing. When a
            // value is unparseable, TryParse leaves false.
            bool usePosPivot = false;
            if (ListManager.ListExists((info.characterType + ":use_skin_pivots").Hash()))
                bool.TryParse(
                    ListManager.GetItemAtIndex(
                        (info.characterType + ":use_skin_pivots").Hash(), i), out usePosPivot);
            var trigger = string.Empty;
            if (ListManager.ListExists((info.characterType + ":trigger_name").Hash()))
                trigger = ListManager.GetItemAtIndex(
                    (info.characterType + ":trigger_name").Hash(), i);
            string[] swapTrigger = new string[0];
            if (ListManager.ListExists((info.characterType + ":swap_trigger").Hash()))
                swapTrigger = ListManager.GetItemAtIndex(
                    (info.characterType + ":swap_trigger").Hash(), i).Split(':');
            string[] swapTo = new string[0];
            if (ListManager.ListExists((info.characterType + ":swap_to").Hash()))
                swapTo = ListManager
                    .GetItemAtIndex((info.characterType + ":swap_to").Hash(), i).Split(':');
            bool isSwap = false;
            if (ListManager.ListExists((info.characterType + ":isSwap").Hash()))
                bool.TryParse(
                    ListManager.GetItemAtIndex((info.characterType + ":isSwap").Hash(), i),
                    out isSwap);

            Dictionary<string, string> rawSwaps = new Dictionary<string, string>();
            for (int h = 0; h < swapTrigger.Length; ++h)
            {
                // Triggers that are empty or "none" (in any case) are skipped. swap_to needs at
                // least as many parts as swap_trigger, or the index throws.
                if (!string.IsNullOrEmpty(swapTrigger[h]) && !string.Equals("none", swapTrigger[h], StringComparison.InvariantCultureIgnoreCase))
                    rawSwaps.Add(swapTrigger[h], swapTo[h]);
            }

            Vector2[] pivs = new Vector2[pivots.Length];
            for (int p = 0; p < pivots.Length; ++p)
            {
                string[] pivSplit = pivots[p].Split(',');
                // A pivot that is malformed or missing is swallowed silently and left as (0,0).
                // float.Parse uses the invariant culture.
                try
                {
                    pivs[p] = new Vector2(float.Parse(pivSplit[0], CultureInfo.InvariantCulture), float.Parse(pivSplit[1], CultureInfo.InvariantCulture));
                }
                catch (Exception)
                {
                }
            }

            int[] colorIDs = new int[colorRegions.Length];
            for (int c = 0; c < colorRegions.Length; ++c)
            {
                // Color regions are stored as hashes of the lowercased name, so lookups must hash
                // the lowercase form.
                colorIDs[c] = (colorRegions[c].ToLower()).Hash();
			}

            SpineCustomizationInfo custInfo = new SpineCustomizationInfo();
            custInfo.name = customization.Trim();
            custInfo.assetNames = new List<string>(assets);
            // Empty asset parts become "none", so that an empty column entry reads as "no asset".
            custInfo.assetNames = custInfo.assetNames.Select(a => a == string.Empty ? "none" : a).ToList();
            custInfo.colorRegions = new List<int>(colorIDs);
            custInfo.pivots = new List<Vector2>(pivs);
            custInfo.UseSkinPivotPos = usePosPivot;
            custInfo.triggerName = trigger.Trim();
            custInfo.isSwap = isSwap;
            custInfo.rawSwaps = rawSwaps;

            if (shaders != null)
            {
                custInfo.shaders = new List<string>(shaders);
            }
            else
            {
                custInfo.shaders = new List<string>();
                // This slot lookup runs before the ContainsKey check below, so the slot must
                // already exist whenever the shaders column is absent.
                for (int sh = 0; sh < info.slots[slot.Hash()].slotIndecies.Count; ++sh)
                    custInfo.shaders.Add("Spine/Bones");
            }

            if (custInfo.isSwap)
            {
                // Swap targets are gathered here even when includeSwaps is false, so they stay
                // resolvable by name but are not offered as slot options.
                swapList.Add(custInfo);
            }
            
            // Customizations that name an unknown slot are dropped without notice.
            if (info.slots.ContainsKey(slot.Hash()))
            {
                if (!custInfo.isSwap || includeSwaps)
                {
                    info.slots[slot.Hash()].customizations.Add(custInfo);
                }
            }
        }

        // This runs only after every customization is loaded, so a swap can refer to a target that
        // is defined later in the table.
        foreach (int slotKey in info.slots.Keys)
        {
            foreach (SpineCustomizationInfo customInfo in info.slots[slotKey].customizations)
            {
                foreach (KeyValuePair<string, string> swapKV in customInfo.rawSwaps)
                {
                    // An unmatched target name stores null. A duplicate trigger key throws.
                    if (!string.IsNullOrEmpty(swapKV.Key))
                        customInfo.swaps.Add(swapKV.Key, swapList.FirstOrDefault(s => s.name == swapKV.Value));
                }
            }
        }
    }

    /// <summary>
    /// Converts the given color to a color name.
    /// </summary>
    /// <returns>The color to color name.</returns>
    /// <param name="color">Color.</param>
    public static string ConvertColorToColorName(Color color)
    {
        // Each row is "name:r:g:b" with components from 0 to 255. Matching uses Color ==, which is
        // approximate, and the first matching row wins.
        SList colorsList = ListManager.GetList("colors:color".Hash());
        for (int i = 0; i < colorsList.numItems; ++i)
        {
            string[] cberyouAndColor = colorsList[i].Split(':');
            Color baseColor = new Color(int.Parse(cberyouAndColor[1]) / 255f, int.Parse(cberyouAndColor[2]) / 255f,
                int.Parse(cberyouAndColor[3]) / 255f);
            if (color == baseColor)
                return cberyouAndColor[0];
        }

        // "none" is returned for any color that is not in the table.
        return "none";
    }

    /// <summary>
    /// Converts the customization name to index.
    /// </summary>
    /// <returns>The customization name to index.</returns>
    /// <param name="characterType">Character type.</param>
    /// <param name="slotName">Slot name.</param>
    /// <param name="customization">Customization name.</param>
    public static int ConvertCustomizationNameToIndex(string characterType, string slotName, string customization)
    {
        // "None" with a capital N always maps to index 0, even before the character type has been
        // loaded.
        if (customization == "None")
            return 0;
        int key = characterType.Hash();
        if (!info.ContainsKey(key))
            return -1;
        // The slot is indexed without a ContainsKey check. The null test only helps if the table
        // returns null for a missing key.
        SpineSlotInfo slotInfo = info[key].slots[slotName.Hash()];
        if (slotInfo == null)
            return -1;
        for (int i = 0; i < slotInfo.customizations.Count; ++i)
        {
            // The index is the position in the customizations list, so it depends on load order
            // and on includeSwaps.
            if (slotInfo.customizations[i].name == customization)
                return i;
        }

        return -1;
    }

    /// <summary>
    /// Converts the customization index to name.
    /// </summary>
    /// <returns>The customization index to name.</returns>
    /// <param name="characterType">Character type.</param>
    /// <param name="slotName">Slot name.</param>
    /// <param name="customizationIndex">Customization index.</param>
    /// <param name="color">Color.</param>
    public static string ConvertCustomizationIndexToName(string characterType, string slotName, int customizationIndex,
        Color color)
    {
        int key = characterType.Hash();
        if (!info.ContainsKey(key))
            return string.Empty;
        int slotKey = slotName.Hash();
        string outputCustomizationName = string.Empty;
        if (info[key].slots.ContainsKey(slotKey))
        {
            var slotInfo = info[key].slots[slotKey];
            // The index is not range-checked, so an out-of-range value throws. An unknown slot
            // produces an empty name before the ':'.
            outputCustomizationName = slotInfo.customizations[customizationIndex].name;
        }

        var outputColorName = ConvertColorToColorName(color);

        // The format is "customization:color", for example "hat:none" when the color is not found.
        return outputCustomizationName + ":" + outputColorName;
    }

    /// <summary>
    /// Determines whether the slot with the given name is mandatory
    /// </summary>
    /// <returns><c>true</c> if is slot mandatory the specified characterType slotName; otherwise, <c>false</c>.</returns>
    /// <param name="characterType">Character type.</param>
    /// <param name="slotName">Slot name.</param>
    public static bool IsSlotMandatory(string characterType, string slotName)
    {
        int key = characterType.Hash();
        if (!info.ContainsKey(key))
            return false;
        int slotKey = slotName.Hash();
        if (info[key].slots.ContainsKey(slotKey))
        {
            var slotInfo = info[key].slots[slotKey];
            return slotInfo.isMandatory;
        }

        // Returns false when either the type or the slot is unknown.
        return false;
    }

    /// <summary>
    /// Gets a list of exclusive slots for the given character type and slot name.
    /// </summary>
    /// <returns>The exclusives.</returns>
    /// <param name="characterType">Character type.</param>
    /// <param name="slotName">Slot name.</param>
    public static List<string> GetExclusives(string characterType, string slotName)
    {
        return GetExclusives(characterType, slotName.Hash());
    }

    /// <summary>
    /// Gets a list of exclusive slots for the given character type and slot name.
    /// </summary>
    /// <returns>The exclusives.</returns>
    /// <param name="characterType">Character type.</param>
    /// <param name="slotKey">Slot key.</param>
    public static List<string> GetExclusives(string characterType, int slotKey)
    {
        int key = characterType.Hash();
        if (!info.ContainsKey(key))
            return new List<string>();
        if (info[key].slots.ContainsKey(slotKey))
        {
            var slotInfo = info[key].slots[slotKey];
            // A copy is returned so that callers cannot change the cached list.
            return new List<string>(slotInfo.exclusives);
        }

        return new List<string>();
    }
}
