/*
 * Dresses a Spine skeleton with swappable per-slot customizations and drives a queue of main and
 * blend animations on it. AddData builds a CustomizationSlot for each slot described by
 * StarSpineInfo for the character type, with one Customization per option. UpdateCustomizations
 * copies the requested table and starts the LoadCustomizations coroutine. That coroutine waits its
 * turn through a ticket counter, loads every selected option's sprites into a per-character atlas,
 * attaches the textures to the skin, and applies colors. Animation entries go into animationList.
 * Update plays the next entry whenever the Spine End callback or a caller sets refreshAnimation,
 * and replays blend tracks that finish. Trigger names taken from the equipped options select
 * texture swaps and the swap animations mixed every frame.
 */
using UnityEngine;
using Spine;
using System.Collections.Generic;
using pellaNo.Collections;
using System.Linq;
using System;
using pellaNo;
using pellaNo.Manager;
using System.Text.RegularExpressions;
using pellaNo.Rendering;
using System.Collections;
using System.Globalization;

public class StarSpineComponent : MonoBehaviour, IGridCollider
{
    /// <summary>
    /// Backing flag for refreshAnimation. It is set when track 0 ends and by SetAnimationType or
    /// PlayAnimationType. Update consumes it to play the next queued entry and then clears it.
    /// </summary>
    private bool _refreshAnimations = false;

    /// <summary>
    /// When set, the next end of track 0 goes through the blend-refresh branch of
    /// OnAnimationFinished instead of requesting a new main animation. That branch clears the flag
    /// again, so only one end is diverted.
    /// </summary>
    private bool ignoreNextRefresh = false;
    /// <summary>
    /// Set together with refreshBlendIndecies when a blend track ends. Update then calls RedoBlend
    /// for each recorded track and clears both.
    /// </summary>
    private bool refreshBlends = false;

    /// <summary>
    /// Track indices whose blend animation ended since the last Update. OnAnimationFinished adds
    /// each track at most once per frame.
    /// </summary>
    private List<int> refreshBlendIndecies = new List<int>();

    /// <summary>
    /// Name and index of the entry last queued by SetAnimation. RedoBlend uses them to find that
    /// entry's blend names, and MixAnimationTriggers uses the name to look up trigger swaps.
    /// </summary>
    private string currentAnimationSet = null;
    private int currentAnimationIndex = -1;

    /// <summary>
    /// Maps a Spine track index to an index into info.globalAnimationBlends, filled by
    /// PlayAnimation. For example, if global blend 0 is excluded and global blend 1 plays, track 1
    /// maps to 1.
    /// </summary>
    private gtHashTable<int> globalBlendList = new gtHashTable<int>();
    /// <summary>
    /// Maps a Spine track index to an index into the playing entry's animationBlends. RedoBlend
    /// uses it to find the blend that belongs on a finished track.
    /// </summary>
    private gtHashTable<int> blendList = new gtHashTable<int>();

    /// <summary>
    /// Accumulates Time.deltaTime only on frames where a trigger swap animation matches. It is the
    /// time at which the swap animation is sampled, and nothing here resets it, so it only grows.
    /// </summary>
    private float animationTime = 0;

    public bool refreshAnimation
    {
        get { return _refreshAnimations; }
        set { _refreshAnimations = value; }
    }

    /// <summary>
    /// One-shot inspector switch. Update clears it after calling SetupUpdateCustomizations, whereas
    /// autoUpdate repeats that call every frame.
    /// </summary>
    public bool update = false;
    public bool autoUpdate = false;
    /// <summary>
    /// Makes CustomizationSlot.ChangeCustomization rebuild attachments even when the same option
    /// index is already selected.
    /// </summary>
    public bool forceAssetUpdate = false;
    public bool test = false;

    /// <summary>
    /// When true, Start calls Initialize, which loads storedCustData.
    /// </summary>
    public bool immediateInitialize = false;
    /// <summary>
    /// Gates both the queue playback in Update and the one-time default animation at the end of a
    /// load.
    /// </summary>
    public bool shouldAnimate = true;

    /// <summary>
    /// Key for StarSpineInfo.RetrieveInfo and for the instrument list name. It is also passed to
    /// SSpriteInfo when creating sprites.
    /// </summary>
    public string characterType;
    /// <summary>
    /// atlasPath takes part in the atlas id. filePath is the sprite folder under the build path and
    /// the bundle prefix, and the atlas id falls back to it when atlasPath is empty.
    /// </summary>
    public string atlasPath;
    public string filePath;

    /// <summary>
    /// Static, so it is shared by every instance. It is filled on the first load with a ".2x" or
    /// ".1x" suffix chosen by the device type.
    /// </summary>
    private static string ClothingBundleName = string.Empty;

    [System.Serializable]
    public class Customization
    {
        public StarSpineComponent parent;

        // Stored Information
        public StarSpineInfo.SpineCustomizationInfo custInfo;
        /// <summary>
        /// Whichever of custInfo or a swap the last SetupCustomization chose. ChangeColor reads
        /// asset names and color regions from it, so colors follow the data actually attached.
        /// </summary>
        public StarSpineInfo.SpineCustomizationInfo currentCustInfo;
        public string name = string.Empty;
        public Dictionary<string, StarSpineInfo.SpineCustomizationInfo> swaps = new Dictionary<string, StarSpineInfo.SpineCustomizationInfo>();

        public Customization() { }


        /// <summary>
        /// Static across all instances. Any instance's Update clears it on the next frame, so
        /// entries last at most one frame.
        /// </summary>
        public static Dictionary<int, string> FrameWarnings = new Dictionary<int, string>();
        static string noneObj = "none";

        public void RemoveReferences()
        {
            bool is2x = gtHelpers.GetIs2xDevice();
            for (int i = 0; i < currentCustInfo.assetNames.Count; i++)
            {
            }
        }

        /// <summary>
        /// Picks the active data and then fills the skin slot by slot. Because the trigger loop
        /// keeps overwriting, the last active trigger with a swap wins: triggers ["wet","night"]
        /// with swaps for both select the "night" data. For each skeleton slot index it loads the
        /// sprite from the atlas, resolves the pivot, and attaches the texture under the slot's
        /// placeholder name.
        /// </summary>
        public void SetupCustomization(Skin currentSkin, StarSpineInfo.SpineSlotInfo slotInfo)
        {
            var skeleton = parent.GetComponent<SkeletonRenderer>().skeleton;
            currentCustInfo = custInfo;

            List<string> triggers = parent.currentTriggers;
            for (int i = 0; i < triggers.Count; i++)
            {
                if (swaps.ContainsKey(triggers[i]))
                {
                    currentCustInfo = swaps[triggers[i]];
                }
            }

            for (int i = 0; i < slotInfo.slotIndecies.Count; i++)
            {
                // An index of -1 marks a placeholder with no matching slot in the skeleton, so
                // nothing can be attached there.
                if (slotInfo.slotIndecies[i] == -1)
                    continue;
                string slotName = skeleton.slots.Items[slotInfo.slotIndecies[i]].Data.Name;
                StarSpineTexture spineTex = null;

                Vector2 pivot_pos;

                // The pivot starts from the option's own pivot list. A non-empty parent
                // currentPivotOverrides list replaces it index by index, and any index past that
                // list gets zero.
                if (parent.currentPivotOverrides == null || parent.currentPivotOverrides.Count == 0)
                {
                    pivot_pos = currentCustInfo.pivots[i];
                }
                else
                {
                    if (parent.currentPivotOverrides.Count > i)
                    {
                        pivot_pos = parent.currentPivotOverrides[i];
                    }
                    else
                    {
                        pivot_pos = Vector2.zero;
                    }
                }

                // The first parent override entry whose customizationName equals this option's
                // name takes precedence over both earlier choices.
                CustomizationPivotOverrides customizationPivotOverrides = parent.pivotOverrides.FirstOrDefault(c => c.customizationName == name);

                if (customizationPivotOverrides != null)
                {
                    
                    // The override is used only when it has exactly one entry per skeleton slot,
                    // and its x and y are stored swapped into the pivot.
                    if(customizationPivotOverrides.pivotOverrides.Length == slotInfo.slotIndecies.Count)
                    {
                        pivot_pos = new Vector2(customizationPivotOverrides.pivotOverrides[i].y, customizationPivotOverrides.pivotOverrides[i].x);
                    }
                    // While an override entry exists, slots beyond the option's asset list are
                    // skipped instead of indexing past it.
                    if (i >= currentCustInfo.assetNames.Count)
                    {
                        continue;
                    }
                }

                // Swaps the components again. An override stored as (a, b) becomes (b, a) above
                // and returns to (a, b) here when the skin pivot flag is on.
                if (currentCustInfo.UseSkinPivotPos)
                {
                    pivot_pos = new Vector2(pivot_pos.y, pivot_pos.x);
                }
                parent.AddSpineTextureFromAtlas(slotInfo, currentCustInfo.assetNames[i], out spineTex);

                // The sprite was not found in the atlas manager or its atlas, so the slot keeps
                // whatever attachment the skin already had.
                if (spineTex == null)
                {
                    continue;
                }

                spineTex.Pivot = pivot_pos;

                RegionAttachment attachment = null;

                if (!string.IsNullOrEmpty(parent.overrideShader))
                {
                    TextureAttachmentLoader.ClearAtlasTable();
                }

                // The per-asset shader is used unless an override shader name has been set through
                // UpdateCustomizations.
                attachment = (RegionAttachment)skeleton.AttachUnityTexture(slotName, spineTex, slotInfo.skinPlaceholderNames[i],
                    currentCustInfo.UseSkinPivotPos, parent.overrideShader == string.Empty ? currentCustInfo.shaders[i] : parent.overrideShader);

                // Adding under the same slot index and placeholder name replaces the skin's
                // existing attachment for that key.
                currentSkin.AddAttachment(slotInfo.slotIndecies[i], slotInfo.skinPlaceholderNames[i], attachment);
            }

        }

        /// <summary>
        /// Collects base assets plus the assets of every swap, so a load puts everything any
        /// trigger might select into the atlas ahead of time. The list can hold duplicates and
        /// empty names, and LoadAssetIntoAtlas turns empty names into "none".
        /// </summary>
        public List<string> GetAssetNames()
        {

            List<string> assets = new List<string>();

            assets.AddRange(custInfo.assetNames);

            foreach (var item in swaps.Values)
            {
                if (item != null)
                {
                    assets.AddRange(item.assetNames);
                }
            }

            return assets;
        }

        /// <summary>
        /// Tints every skeleton slot of this option whose color region equals the hashed region.
        /// Slots out of range, slots marked -1, and slots with an empty asset name are left alone.
        /// </summary>
        public void ChangeColor(int newColorRegion, Color newColor, StarSpineInfo.SpineSlotInfo slotInfo)
        {
            var skeleton = parent.GetComponent<SkeletonRenderer>().skeleton;
            float prevAlpha = newColor.a;
            bool frameWarning = false;
            for (int i = 0; i < slotInfo.slotIndecies.Count; i++)
            {
                if (skeleton.slots.Count <= slotInfo.slotIndecies[i] || slotInfo.slotIndecies[i] == -1)
                {
                    frameWarning = true;
                }
                else
                {


                    if (string.IsNullOrEmpty(currentCustInfo.assetNames[i]) || currentCustInfo.assetNames[i] == noneObj)
                    {
                        noneObj = currentCustInfo.assetNames[i];
                        continue;
                    }
                    // Alpha follows the slot. A slot currently at alpha 0 stays hidden, and any
                    // other slot gets the requested alpha restored from prevAlpha.
                    if (skeleton.slots.Items[slotInfo.slotIndecies[i]].A == 0f)
                        newColor.a = 0;
                    else
                        newColor.a = prevAlpha;
                    if (currentCustInfo.colorRegions[i] == newColorRegion)
                    {
                        if (slotInfo.slotIndecies[i] != -1)
                        {
                            skeleton.slots.Items[slotInfo.slotIndecies[i]].SetColor(newColor);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the swap for the first active trigger that has one, in currentTriggers order,
        /// otherwise the base data.
        /// </summary>
        public StarSpineInfo.SpineCustomizationInfo GetCustomization()
        {
            List<string> triggers = parent.currentTriggers;
            for (int i = 0; i < triggers.Count; i++)
            {
                if (swaps.ContainsKey(triggers[i]))
                {
                    return swaps[triggers[i]];
                }
            }

            return custInfo;
        }
    }

    [System.Serializable]
    public class CustomizationSlot
    {
        public StarSpineComponent parent;
        public StarSpineInfo.SpineSlotInfo slotInfo;
        public List<Customization> customizations = new List<Customization>();
        public int selectedCustomization = -1;

        public string slotName = string.Empty;

        public CustomizationSlot() { }

        /// <summary>
        /// Looks the name up among the slot's option names. An unknown name selects index 0.
        /// </summary>
        public void ChangeCustomization(string customizationName, Skin currentSkin)
        {
            bool foundIt = false;
            for (int i = 0; i < slotInfo.customizations.Count; ++i)
            {
                if (customizationName == slotInfo.customizations[i].name)
                {
                    ChangeCustomization(i, currentSkin);
                    foundIt = true;
                    break;
                }
            }
            if (!foundIt)
            {
                ChangeCustomization(0, currentSkin);
            }
        }

        /// <summary>
        /// Ignores -1 and out-of-range indices. Reselecting the current index does nothing unless
        /// forceAssetUpdate is set. The previous option's RemoveReferences runs before the new one
        /// is attached.
        /// </summary>
        public void ChangeCustomization(int customizationIndex, Skin currentSkin)
        {
            if (customizationIndex == -1) return;
            if (customizationIndex == selectedCustomization && !parent.forceAssetUpdate)
            {
                return;
            }

            if (customizationIndex >= slotInfo.customizations.Count)
            {
                return;
            }

            if (selectedCustomization >= 0 &&
                selectedCustomization < customizations.Count)
            {
                customizations[selectedCustomization].RemoveReferences();
            }
            selectedCustomization = customizationIndex;
            customizations[selectedCustomization].SetupCustomization(currentSkin, slotInfo);
        }

        /// <summary>
        /// Name lookup with the same fallback to index 0. The result can still be null when the
        /// slot has no options.
        /// </summary>
        public Customization GetCustomization(string customizationName)
        {
            List<string> triggers = parent.currentTriggers;
            for (int i = 0; i < slotInfo.customizations.Count; ++i)
            {
                if (customizationName == slotInfo.customizations[i].name)
                {
                    return GetCustomization(i);
                }
            }
            return GetCustomization(0);
        }

        /// <summary>
        /// Returns null for indices outside the list. LoadCustomizations skips slots that return
        /// null.
        /// </summary>
        public Customization GetCustomization(int customizationIndex)
        {
            List<string> triggers = parent.currentTriggers;  
            if (customizationIndex >= customizations.Count || customizationIndex < 0)
            {
                return null;
            }
            return customizations[customizationIndex];
        }
    }

    //Customization Slot Stuff
    public gtHashTable<CustomizationSlot> slots = new gtHashTable<CustomizationSlot>();
    /// <summary>
    /// Snapshot of the last applied customization set, rebuilt at the end of each load. Initialize,
    /// GetCurrentCustomizations and SetupUpdateCustomizations read it.
    /// </summary>
    public List<StarPlayerInfo.Customization> defaultCustomizations = new List<StarPlayerInfo.Customization>();

    public gtHashTable<int> excludedSpineSlotReferences = new gtHashTable<int>();

    public StarSpineInfo.SpineInfo info;

    // Spine Pivot Display
    public bool exportPivots;


    /// <summary>
    /// When non-empty, replaces option pivots by slot position in SetupCustomization. SetClothing
    /// sets it to null before each default selection.
    /// </summary>
    public List<Vector2> currentPivotOverrides;
    public string defaultAnimationName = "Idle";

    /// <summary>
    /// Per-option pivot tables matched by customization name. SetupCustomization uses only the
    /// first match.
    /// </summary>
    public List<CustomizationPivotOverrides> pivotOverrides = new List<CustomizationPivotOverrides>();

    // animation Stuff
    private int animationListIndex = 0;
    /// <summary>
    /// Queue of animation entries to play. animationListIndex points at the next one, and
    /// PlayAnimations advances it.
    /// </summary>
    private List<StarSpineInfo.StarSpineAnimationInfo> animationList = new List<StarSpineInfo.StarSpineAnimationInfo>();
    /// <summary>
    /// Decides whether slot conditions rule out an animation. A slot counts as equipped when its
    /// selected index is above 0. For "only", "a&amp;b" requires all listed slots equipped, "a|b"
    /// requires any, and a single name requires that one. For "not", "a&amp;b" excludes as soon as
    /// any listed slot is equipped, while "a|b" excludes only when every listed slot is equipped.
    /// Empty strings impose nothing.
    /// </summary>
    private bool ExcludeAnimation(string only, string not)
    {
        string slotCondition = only;

        if (slotCondition != string.Empty)
        {
            if (slotCondition.Contains("&"))
            {
                string[] vals = slotCondition.Split('&');
                foreach (string val in vals)
                {
                    if (slots[gtHelpers.Hash(val)].selectedCustomization <= 0)
                        return true;
                }
            }
            else if (slotCondition.Contains("|"))
            {
                string[] vals = slotCondition.Split('|');
                bool has = false;
                for (int i = 0; i < vals.Length; i++)
                {
                    string val = vals[i];

                    if (slots[gtHelpers.Hash(val)].selectedCustomization > 0)
                    {
                        has = true;
                        break;
                    }

                }
                if (!has)
                    return true;
            }
            else if (slots[gtHelpers.Hash(slotCondition)].selectedCustomization <= 0)
                return true;
        }

        slotCondition = not;

        if (slotCondition != string.Empty)
        {
            if (slotCondition.Contains("&"))
            {
                string[] vals = slotCondition.Split('&');
                foreach (string val in vals)
                {
                    if (slots[gtHelpers.Hash(val)].selectedCustomization > 0)
                        return true;
                }
            }
            else if (slotCondition.Contains("|"))
            {
                string[] vals = slotCondition.Split('|');
                bool has = false;
                for (int i = 0; i < vals.Length; i++)
                {
                    string val = vals[i];

                    if (slots[gtHelpers.Hash(val)].selectedCustomization <= 0)
                    {
                        has = true;
                        break;
                    }
                }
                if (!has)
                    return true;
            }
            else if (slots[gtHelpers.Hash(slotCondition)].selectedCustomization > 0)
                return true;
        }

        return false;
    }
    /// <summary>
    /// Picks a random entry among those not excluded. It counts excluded entries, draws from a
    /// range shortened by that count, then shifts the value past each excluded index at or below
    /// it. With 4 entries and entry 1 excluded, Range(0,3) yields 0, 1 or 2, which map to 0, 2 or
    /// 3. If everything is excluded it returns start.
    /// </summary>
    private int GetRandomAnimationIndex(int setHash, int start, int end)
    {
        List<int> excludedSpots = new List<int>();
        for (int i = 0; i < info.animationSets[setHash].Count; i++)
        {
            if (ExcludeAnimation(
                info.animationSets[setHash][i].onlyWithSlots,
                info.animationSets[setHash][i].notWithSlots))
            {
                excludedSpots.Add(i);
            }
        }

        int valid_length = (end - start) - excludedSpots.Count;
        if (valid_length <= 0)
            return start;
        int myValue = UnityEngine.Random.Range(start, start + valid_length);

        for (int i = 0; i < excludedSpots.Count; i++)
        {
            if (myValue < excludedSpots[i])
                continue;
            myValue++;
        }
        return myValue;
    }
    /// <summary>
    /// Subscribed to the state's End event in Start. The end of track 0 asks Update for the next
    /// queued entry, and any other track is recorded so its blend is replayed.
    /// </summary>
    public void OnAnimationFinished(Spine.AnimationState state, int trackIndex)
    {
        if (trackIndex == 0 && !ignoreNextRefresh)
        {
            refreshAnimation = true;
        }
        else
        {
            for (int i = 0; i < refreshBlendIndecies.Count; i++)
            {
                if (refreshBlendIndecies[i] == trackIndex)
                    return;
            }
            refreshBlends = true;
            refreshBlendIndecies.Add(trackIndex);
            ignoreNextRefresh = false;
        }
    }

    private float timeOutAssets = 0;
    /// <summary>
    /// coActive is the real-time budget in seconds that a load may work before pausing, and coWait
    /// is the length of that pause. Awake may replace both from configuration.
    /// </summary>
    private float coActive = 0.3f;
    private float coWait = 0.5f;

    /// <summary>
    /// Returns the first entry of the default set that no slot condition excludes. It returns 0
    /// when info is missing, the set is missing, or every entry is excluded.
    /// </summary>
    int GetDefaultAnimationIndex()
    {
        int animHash = gtHelpers.Hash(defaultAnimationName);

        if ((info == null) || (info.animationSets[animHash] == null))
        {
            return 0;
        }
        for (int i = 0; i < info.animationSets[animHash].Count; i++)
        {
            if (!ExcludeAnimation(
                info.animationSets[animHash][i].onlyWithSlots,
                info.animationSets[animHash][i].notWithSlots))
            {
                return i;
            }
        }
        return 0;
    }

    /// <summary>
    /// Plays the entry at animationListIndex and then advances the index. An index past the end is
    /// clamped to the last entry. An entry whose animation is not in the skeleton data is skipped,
    /// but the index still moves on.
    /// </summary>
    void PlayAnimations()
    {
        Spine.AnimationState skelAnim = GetComponent<SkeletonAnimation>().state;
        if (animationList.Count == 0 && animationListIndex == 0)
        {
            return;
        }
        if (animationList.Count <= animationListIndex)
        {
            animationListIndex = animationList.Count - 1;
        }
        else if (animationListIndex < 0)
        {
            return;
        }
        var currAnimationInfo = animationList[animationListIndex];

        var data = skelAnim.Data.skeletonData;

        Spine.Animation theAnimation = data.FindAnimation(currAnimationInfo.animationName);
        if (theAnimation != null)
        {
            PlayAnimation(currAnimationInfo);
        }
        animationListIndex++;
    }

    private void ResetAnimationList()
    {
        animationList.Clear();
        animationListIndex = 0;
    }

    /// <summary>
    /// Refills the queue with the default set's first valid entry followed by a random one. Update
    /// calls this when the queue has run out.
    /// </summary>
    void ResetAnimations()
    {
        if (!string.IsNullOrEmpty(defaultAnimationName))
        {
            SetAnimation(defaultAnimationName, GetDefaultAnimationIndex(), false);
            AddRandomAnimation(defaultAnimationName);
        }
    }

    /// <summary>
    /// Clears the queue and queues a copy of one entry with the requested loop flag. The current
    /// set and index are recorded only when the entry exists, so RedoBlend keeps the previous
    /// values otherwise.
    /// </summary>
    void SetAnimation(string animationSetName, int setIndex, bool loop = false)
    {
        int animHash = gtHelpers.Hash(animationSetName);
        ResetAnimationList();
        if ((animationList == null) || (info == null) || (info.animationSets[animHash] == null) || (info.animationSets[animHash][setIndex] == null))
        {
            return;
        }
        else
        {
            animationList.Add(new StarSpineInfo.StarSpineAnimationInfo(info.animationSets[animHash][setIndex]) { loop = loop });
        }

        currentAnimationSet = animationSetName;
        currentAnimationIndex = setIndex;
    }

    /// <summary>
    /// Falls back to index 0 when the set is unknown. SetAnimation then handles the missing set.
    /// </summary>
    void SetRandomAnimation(string animationSetName, bool loop = false)
    {
        int animHash = gtHelpers.Hash(animationSetName);
        int setIndex = 0;
        if ((info != null) && (info.animationSets != null)
                && info.animationSets.ContainsKey(animHash) && (info.animationSets[animHash] != null))
        {
            setIndex = GetRandomAnimationIndex(animHash, 0, info.animationSets[animHash].Count);
        }

        SetAnimation(animationSetName, setIndex, loop);
    }

    /// <summary>
    /// Appends to the queue without clearing it, so it can follow an entry queued by SetAnimation.
    /// </summary>
    void AddRandomAnimation(string animationSetName)
    {
        int animHash = gtHelpers.Hash(animationSetName);

        if ((info == null) || (info.animationSets[animHash] == null))
        {
            return;
        }

        int setIndex = GetRandomAnimationIndex(animHash, 0, info.animationSets[animHash].Count);

        animationList.Add(new StarSpineInfo.StarSpineAnimationInfo(info.animationSets[animHash][setIndex]));
    }

    /// <summary>
    /// Clears all tracks and puts the main animation on track 0. Global blends and then the entry's
    /// own blends go on consecutive tracks from 1, skipping any named "none" or excluded by slots.
    /// With two global blends where the first is excluded, plus one entry blend, global blend 1
    /// lands on track 1 and entry blend 0 on track 2.
    /// </summary>
    private void PlayAnimation(StarSpineInfo.StarSpineAnimationInfo animationInfo)
    {
        Spine.AnimationState skelAnim = GetComponent<SkeletonAnimation>().state;
        skelAnim.ClearTracks();

        globalBlendList.Clear();
        blendList.Clear();

        string anim = animationInfo.animationName;
        skelAnim.SetAnimation(0, anim, animationInfo.loop);
        int trackIndex = 0;
        for (int i = 0; i < info.globalAnimationBlends.Count; i++)
        {
            if (info.globalAnimationBlends[i].animationName == "none" || 
                ExcludeAnimation(info.globalAnimationBlends[i].onlyWithSlots, info.globalAnimationBlends[i].notWithSlots))
                continue;
            trackIndex++;
            SetBlend(info.globalAnimationBlends[i].animationName, trackIndex, animationInfo.loop);
            globalBlendList.Add(trackIndex, i);
        }

        for (int i = 0; i < animationInfo.animationBlends.Length; i++)
        {
            if (animationInfo.animationBlends[i] == "none" ||
                ExcludeAnimation(animationInfo.blendsOnlyWithSlots[i], animationInfo.blendsNotWithSlots[i]))
                continue;
            trackIndex++;
            SetBlend(animationInfo.animationBlends[i], trackIndex, animationInfo.loop);
            blendList.Add(trackIndex, i);
        }
    }

    /// <summary>
    /// In set mode it compares names across every set, ignoring case. Otherwise it asks the
    /// skeleton data cached in Awake, and returns false if that data was never cached.
    /// </summary>
    public bool HasAnimation(string animation, bool isAnimationSet = false)
    {
        if (isAnimationSet)
        {
            foreach (List<StarSpineInfo.StarSpineAnimationInfo> animationSet in info.animationSets.Values)
            {
                if (animationSet.Any(a => string.Equals(a.animationName, animation, StringComparison.InvariantCultureIgnoreCase)))
                {
                    return true;
                }
            }
        }
        else
        {
            if (skeletonData != null && skeletonData.FindAnimation(animation) != null)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Any exception from SetAnimation is swallowed, so one bad blend name does not stop the
    /// remaining blends from being set.
    /// </summary>
    public void SetBlend(string animationName, int trackIndex, bool loop)
    {
        try
        {
            GetComponent<SkeletonAnimation>().state.SetAnimation(trackIndex, animationName, loop);
        }
        catch
        {
        }
    }

    /// <summary>
    /// Replays, without looping, the blend that PlayAnimation recorded for the finished track,
    /// using the tables filled when the current entry started.
    /// </summary>
    void RedoBlend(int trackIndex)
    {
        int animHash = gtHelpers.Hash(currentAnimationSet);
        int globalBlendListIndex = -1;
        int blendListIndex = -1;
        if (globalBlendList.ContainsKey(trackIndex))
        {
            globalBlendListIndex = globalBlendList[trackIndex];
        }
        if (blendList.ContainsKey(trackIndex))
        {
            blendListIndex = blendList[trackIndex];
        }
        string[] animBlends = info.animationSets[animHash][currentAnimationIndex].animationBlends;
        if (globalBlendListIndex != -1)
        {
            SetBlend(info.globalAnimationBlends[globalBlendListIndex].animationName, trackIndex, false);
        }
        if (blendListIndex != -1)
        {
            SetBlend(animBlends[blendListIndex], trackIndex, false);
        }
    }

    /// <summary>
    /// Makes the set the new default, queues its first valid entry, and flags Update to play it on
    /// the next frame.
    /// </summary>
    public void SetAnimationType(string animationSet)
    {
        defaultAnimationName = animationSet;
        SetAnimation(defaultAnimationName, GetDefaultAnimationIndex(), false);
        refreshAnimation = true;
    }

    /// <summary>
    /// An index of -1 picks a random valid entry. When immediate is true the entry starts now
    /// instead of waiting for Update.
    /// </summary>
    public void PlayAnimationType(string animationSet, int index = -1, bool loop = false, bool immediate = false)
    {
        
        if (index == -1)
            SetRandomAnimation(animationSet, loop);
        else
            SetAnimation(animationSet, index, loop);
        refreshAnimation = true;

        if (immediate)
            PlayAnimations();
    }

    /// <summary>
    /// Bypasses the queue. It empties the queue and clears the refresh flag. When track 0 later
    /// ends, Update finds the index equal to the empty queue's count and falls back to the default
    /// set.
    /// </summary>
    public void PlayAnimation(string animationName, bool loop, int track = 0, Spine.AnimationState.StartEndDelegate endDelegate = null)
    {
        ResetAnimationList();

        var skelAnim = GetComponent<SkeletonAnimation>().state;
        skelAnim.ClearTracks();
        var trackEntry = skelAnim.SetAnimation(track, animationName, loop);

        if (endDelegate != null)
        {
            trackEntry.End += endDelegate;
        }
        refreshAnimation = false;
    }

    /// <summary>
    /// Each frame, for every active trigger that has a swap animation in the current set, samples
    /// that animation over the skeleton at full alpha. The world transform is then recomputed so
    /// the swapped pose shows this frame.
    /// </summary>
    public void MixAnimationTriggers()
    {
        if (string.IsNullOrEmpty(currentAnimationSet))
            return;

        if (info.animationTriggerSwaps.ContainsKey(currentAnimationSet))
        {
            for (int i = 0; i < currentTriggers.Count; i++)
            {
                if (info.animationTriggerSwaps[currentAnimationSet].ContainsKey(currentTriggers[i]))
                {
                    animationTime += Time.deltaTime;
                    Spine.Animation swapAnim = skelAnim.skeletonDataAsset.GetSkeletonData(true).FindAnimation(info.animationTriggerSwaps[currentAnimationSet][currentTriggers[i]]);
                    if (swapAnim != null)
                        swapAnim.Mix(skelAnim.Skeleton, animationTime, animationTime, true, new ExposedList<Spine.Event>(), 1f);
                }
            }
            skelAnim.Skeleton.UpdateWorldTransform();
        }
    }

    /// <summary>
    /// Clears the Spine tracks only. animationList and its index stay as they are.
    /// </summary>
    public void StopAnimations()
    {
        Spine.AnimationState skelAnim = GetComponent<SkeletonAnimation>().state;
        skelAnim.ClearTracks();
    }


    public static void playAnimation(QuestEventData eventData)
    {
        string parentName = eventData.eventParams[0];
        GameObject parentObject = GameObject.Find(parentName);
        if (parentObject == null)
        {
            return;
        }
        StarSpineComponent spineComp = null;

        if (parentObject.transform.childCount == 0)
        {
            return;
        }

        spineComp = parentObject.transform.GetChild(parentObject.transform.childCount - 1).gameObject.GetComponent<StarSpineComponent>();

        if (spineComp == null)
        {
            return;
        }
    }
    public bool IncludeSwaps { get; set; }
    /// <summary>
    /// True until the mesh renderer has been cached, and while any load coroutine is still pending.
    /// </summary>
    public bool isLoading
    {
        get
        {
            return mesh == null || LoadsInProgress > 0;
        }
    }

    public void OverrideShaders(Shader newShader)
    {
        Material[] mats = gameObject.GetComponent<MeshRenderer>().materials;
        for (int i = 0; i < mats.Length; i++)
        {
            mats[i].shader = newShader;
        }
    }

    public SkeletonAnimation SkelAnim
    {
        get
        {
            return skelAnim;
        }
    }

    /// <summary>
    /// Looks the sprite up by file name plus an optional "_2x" and ".blsp", scoped to this
    /// character's atlas texture name. The owning atlas then fills spineTex. The out value stays
    /// null when the sprite or its atlas is missing.
    /// </summary>
    public void AddSpineTextureFromAtlas(StarSpineInfo.SpineSlotInfo slotInfo, string fileName, out StarSpineTexture spineTex)
    {
        spineTex = null;
        StoredSprite newSprite = null;

        bool is2x = gtHelpers.GetIs2xDevice();

        newSprite = AtlasManager.GetStoredSpriteByName(fileName + (is2x ? "_2x" : string.Empty) + ".blsp", this, texName);

        if (newSprite == null)
        {
            return;
        }

        AtlasObject newAtlasObj = AtlasManager.GetAtlasByName(newSprite.atlasName);
        if (newAtlasObj == null)
        {
            return;
        }

        newAtlasObj.SetSpineTexInfo(newSprite, Vector3.zero, ref spineTex);
    }

    /// <summary>
    /// Applies the color to every slot that has a selection. In safe mode, slots whose selected
    /// option is named "None" are skipped. The region name is lower-cased before hashing, so
    /// matching ignores case.
    /// </summary>
    public void ChangeColorRegion(string colorRegion, Color newColor, bool safeMode = false)
    {
        int colorRegionHash = gtHelpers.Hash(colorRegion.ToLower());
        foreach (CustomizationSlot slot in slots.Values)
        {
            if (slot.selectedCustomization != -1)
            {
                if ((slot.slotInfo.customizations[slot.selectedCustomization].name != "None") || !safeMode)
                {
                    slot.customizations[slot.selectedCustomization].ChangeColor(colorRegionHash, newColor, slot.slotInfo);
                }
            }
        }
    }

    /// <summary>
    /// Same as the overload above for a single slot found by hash. An unknown hash or an unselected
    /// slot does nothing.
    /// </summary>
    public void ChangeColorRegion(int slotHash, string colorRegion, Color newColor, bool safeMode = false)
    {
        var slot = slots[slotHash];
        int colorRegionHash = gtHelpers.Hash(colorRegion.ToLower());
        if (slot != null && slot.selectedCustomization != -1)
        {
            if ((slot.slotInfo.customizations[slot.selectedCustomization].name != "None") || !safeMode)
            {
                slot.customizations[slot.selectedCustomization].ChangeColor(colorRegionHash, newColor, slot.slotInfo);
            }
        }
    }

    public void OnDestroy()
    {
    }

    /// <summary>
    /// Derives a bundle name from the sprite file name. It removes "_2x" and spaces, cuts at the
    /// last underscore or, if there is none, at the last dot, then adds the prefix and a scale
    /// suffix. For example, prefix "hero" and "shirt_red_2x.blsp" on a 2x device give
    /// "hero_shirt.2x". Names containing "none" use a fixed prefix. The file name must contain an
    /// underscore or a dot.
    /// </summary>
    public string GetAssetBundleName(string prefix, string fileName)
    {
        bool is2x = gtHelpers.GetIs2xDevice();

        string text = fileName.Replace("_2x", "");
        text = text.Replace(" ", "");

        int index = text.LastIndexOf('_');
        if (index == -1)
            index = text.LastIndexOf('.');


        if (fileName.Contains("none"))
        {
            return ("girl_" + text.Substring(0, index) + (is2x ? ".2x" : ".1x")).ToLower();
        }

        return (prefix + "_" + text.Substring(0, index) + (is2x ? ".2x" : ".1x")).ToLower();
    }

    /// <summary>
    /// For each asset of the option, including all swaps, either adds a reference to a sprite
    /// already stored under this texture name or creates sprite data from the build path and bundle
    /// and stores it in the atlas. Missing sprite data skips just that asset, but a failed store
    /// stops the rest.
    /// </summary>
    public void LoadAssetIntoAtlas(Customization AssetInfo, AtlasObject characterAtlas)
    {
        bool is2x = gtHelpers.GetIs2xDevice();

        string PATH = "CharacterSpritesInBuild/sprites" + (is2x ? "_2x" : string.Empty) + "/" + filePath;

        if (string.IsNullOrEmpty(ClothingBundleName))
        {
            ClothingBundleName = "clothes" + (is2x ? ".2x" : ".1x");
        }

        List<string> images = AssetInfo.GetAssetNames();
        for (int i = 0; i < images.Count; i++)
        {
            // Empty names are loaded as "none", matching the fixed bundle prefix chosen in
            // GetAssetBundleName.
            string assetName = (images[i] == string.Empty ? "none" : images[i]) + (is2x ? "_2x" : string.Empty) + ".blsp";
            StoredSprite newSprite = AtlasManager.GetStoredSpriteByName(assetName, this, texName);

            if (newSprite != null)
            {
                newSprite.AddReference();
            }
            else
            {
                string bundleName = GetAssetBundleName(filePath, assetName);

                SSpriteInfo newSpriteInfo =
                    SSpriteInfo.CreateFromGivenSpriteData(characterType, PATH, bundleName, assetName);

                if (newSpriteInfo == null)
                {
                    continue;
                }

                newSprite = new StoredSprite(newSpriteInfo);
                if (characterAtlas.StoreNewSprite(newSprite) == null)
                {
                    return;
                }

                newSprite.AddReference();
                newSprite.atlasName = characterAtlas.AtlasName;
            }
        }
    }

    /// <summary>
    /// Reuses an atlas with this id or allocates one. The caller falls back to the overflow atlas
    /// if this still returns null.
    /// </summary>
    private AtlasObject GetTextureAtlas(string AtlasID)
    {
        string uniqeAtlasID = AtlasID;

        AtlasObject characterAtlas = AtlasManager.GetAtlasByName(uniqeAtlasID);


        if (characterAtlas == null)
            characterAtlas = AtlasManager.AllocateAtlas(uniqeAtlasID);

        return characterAtlas;
    }

    /// <summary>
    /// Texture name of the atlas chosen by the last load. It scopes every sprite lookup to this
    /// character's atlas.
    /// </summary>
    private string texName = string.Empty;

    /// <summary>
    /// Loads run one at a time in start order. Each call takes a ticket from coroutine_count and
    /// waits until processing_coroutine reaches it, and both exit paths below advance
    /// processing_coroutine so the next load can proceed. LoadsInProgress counts started loads so
    /// the mesh stays hidden until the last one finishes.
    /// </summary>
    public IEnumerator LoadCustomizations(Dictionary<int, StarPlayerInfo.Customization> newCustomization, bool hideChar, bool yieldChar, Action onLoadCustomizationDone = null)
    {
        var track = skelAnim.state.GetCurrent(0);
        RegisterCharacterLoadingCoroutine();
        int coroutine_index = coroutine_count++;
        if (mesh == null)
        {
            mesh = GetComponent<MeshRenderer>();
        }

        LoadsInProgress++;
        mesh.enabled = !hideChar && MeshToggle;
        while (coroutine_index != processing_coroutine)
            yield return null;

        // Empty when Initialize was never called, so the id falls back to atlasPath or filePath
        // without the lower-casing Initialize applies.
        if (AtlasID == string.Empty)
        {
            AtlasID = string.IsNullOrEmpty(atlasPath) ? filePath : atlasPath;
        }
        yield return null;

        AtlasObject characterAtlas = GetTextureAtlas(AtlasID);

        if (characterAtlas == null)
        {
            characterAtlas = AtlasManager.GetOverflowAtlas();

            // With no atlas at all, the load gives up but still runs the callback, undoes its
            // counters and releases its ticket.
            if (characterAtlas == null)
            {
                if (onLoadCustomizationDone != null)
                    onLoadCustomizationDone();
                LoadsInProgress--;
                processing_coroutine++;
                if (LoadsInProgress < 0)
                {
                    LoadsInProgress = 0;
                }
                if (LoadsInProgress == 0)
                {

                    loadedbundles.Clear();
                }
                RemoveCharacterLoadingCoroutine();
                yield break;
            }
        }

        texName = characterAtlas.texName;

        // Set the currentTriggers
        IEnumerable<string> triggers =
            newCustomization.Values.Where(c => info.slots.ContainsKey(c.SlotNameHash) && info.slots[c.SlotNameHash].HasCustomization(c.customizationName)).Select(c => info.slots[c.SlotNameHash].GetCustomization(c.customizationName).triggerName);

        currentTriggers = triggers != null ? triggers.ToList() : new List<string>();

        float TimeStartCo = Time.realtimeSinceStartup;

        // During a scene transition the load never pauses, so it finishes as fast as possible.
        bool sceneLoading = StarGameManager.Instance.IsTransitionActive();
        foreach (int slotKey in slots.Keys)
        {
            Customization AssetInfo = null;
            if (!newCustomization.ContainsKey(slotKey))
            {
                // Slots not in the request still load their default option 0, matching the default
                // selection SetClothing makes.
                AssetInfo = slots[slotKey].GetCustomization(0);
                if (AssetInfo == null)
                    continue;
            }
            else
            {
                AssetInfo = slots[slotKey].GetCustomization(newCustomization[slotKey].customizationName);
                if (AssetInfo == null)
                    continue;
            }
            LoadAssetIntoAtlas(AssetInfo, characterAtlas);

            // Time slicing: with the defaults of 0.3 and 0.5, once loading has taken more than 0.3
            // s of real time the coroutine pauses 0.5 s and then starts a new budget.
            if ((Time.realtimeSinceStartup - TimeStartCo > coActive) && !sceneLoading && yieldChar)
            {
                yield return new WaitForSeconds(coWait);
                TimeStartCo = Time.realtimeSinceStartup;
            }

        }

        int i = 0;
        // Unloads every bundle listed in loadedbundles, passing true to the manager. The list
        // itself is cleared only when no loads remain.
        while (i < loadedbundles.Count)
        {
            StarAssetBundleManager.Instance.unloadAssetBundle(loadedbundles[i], true);
            i++;
        }
        var skeleton = GetComponent<SkeletonRenderer>().skeleton;
        var skeletonData = GetComponent<SkeletonRenderer>().skeleton.Data;
        var currentSkin = skeletonData.Skins.FirstOrDefault();

        
       
        // Clothing goes first because ChangeColor reads the data and slots that SetupCustomization
        // has just attached.
        SetClothing(newCustomization, currentSkin);
        SetColor(newCustomization);

        // Stores copies so later changes to the request dictionary do not alter the recorded set.
        defaultCustomizations = new List<StarPlayerInfo.Customization>();

        foreach (var key in newCustomization.Keys)
        {
            defaultCustomizations.Add(new StarPlayerInfo.Customization(newCustomization[key]));
        }
        // Releases the ticket so the next waiting load can start.
        processing_coroutine++;
        

        track = skelAnim.state.GetCurrent(0);
        LoadsInProgress--;

        if (LoadsInProgress < 0)
        {
            LoadsInProgress = 0;
        }
        if (LoadsInProgress == 0)
        {

            loadedbundles.Clear();
            if (LoadSymbol != null)
                LoadSymbol.SetActive(false);
        }

        RemoveCharacterLoadingCoroutine();
        // Shows the mesh only if the caller wants it visible and no other load is still pending.
        mesh.enabled = MeshToggle && LoadsInProgress == 0;
        skelAnim.state.Update(-0.01f);
        if (track != null)
        {
            // Queues the track 0 animation captured at the end of loading again, with no delay, so
            // the character keeps its current animation after the rebuild.
            skelAnim.state.AddAnimation(0, track.animation, track.loop, 0);
        }
        // Applying the state and updating world transforms poses the new attachments right away
        // instead of waiting a frame.
        skelAnim.state.Apply(skeleton);
        skeleton.UpdateWorldTransform();
        // The first load while animating starts the default set once. Otherwise the next end of
        // track 0 is diverted so it does not start the queue.
        if (shouldAnimate && !didInitialAnimation)
        {
            if (!string.IsNullOrEmpty(defaultAnimationName))
            {
                didInitialAnimation = true;
                SetAnimationType(defaultAnimationName);
            }
        }
        else
        {
            ignoreNextRefresh = true;
        }

        if (onLoadCustomizationDone != null) onLoadCustomizationDone();
    }

    /// <summary>
    /// Runs the main load, waits until no loads are pending, then sets each color region from its
    /// named color family. Any exception from an index past the family is swallowed and that region
    /// is skipped.
    /// </summary>
    public IEnumerator LoadCustomizations(Dictionary<int, StarPlayerInfo.Customization> newCustomization, ColorRegionData[] colorData, DefinedColors vColors, bool yieldChar)
    {
        yield return StartCoroutine(LoadCustomizations(newCustomization, false, yieldChar));

        while (LoadsInProgress != 0)
        {
            yield return null;
        }

        for (int i = 0; i < colorData.Length; i++)
        {
            if (vColors.FamilyNameExists(colorData[i].Name))
            {
                Color[] colorFamily = vColors.GetCompiledFamilyColorsByName(colorData[i].Name);
                if (colorData[i].Index <= colorFamily.Length)
                {
                    try
                    {
                        Color newColor = colorFamily[colorData[i].Index];
                        ChangeColorRegion(colorData[i].Name, newColor, false);
                    }
                    catch
                    {
                    }
                }
            }
        }
    }
    /// <summary>
    /// Copies each entry so changes to the caller's table cannot reach the running load. The
    /// override shader is stored even when the table is null. On an inactive object no load starts.
    /// </summary>
    public void UpdateCustomizations(gtHashTable<StarPlayerInfo.Customization> newCustomization, bool hideChar = false, bool yieldChar = true, string newOverrideShader = "", Action onLoadCustomizationDone = null)
    {
        overrideShader = newOverrideShader;

        if (newCustomization == null)
            return;

        Dictionary<int, StarPlayerInfo.Customization> newCustomizationDict = new Dictionary<int, StarPlayerInfo.Customization>();

        foreach (int key in newCustomization.Keys)
        {
            newCustomizationDict.Add(key, new StarPlayerInfo.Customization(newCustomization[key]) );
        }

        if (gameObject.activeInHierarchy)
        {
            StartCoroutine(LoadCustomizations(newCustomizationDict, hideChar, yieldChar, onLoadCustomizationDone));
        }
    }


    /// <summary>
    /// First every slot is reset to option 0. Then requested names are applied, and unknown names
    /// also resolve to 0. Slots without a request keep 0, and mandatory ones are set to 0 again,
    /// which does nothing unless forceAssetUpdate is on.
    /// </summary>
    private void SetClothing(Dictionary<int, StarPlayerInfo.Customization> newCustomization, Skin currentSkin)
    {
        foreach (int slotKey in slots.Keys)
        {
            currentPivotOverrides = null;
            slots[slotKey].ChangeCustomization(0, currentSkin);
        }
        // if we are not forcing the game to choose a custimization (some slots are mandatory)
        // then we allow the data to be set as none during the slotting, and then when we equip slots, the new slot is in there.

        foreach (int slotKey in slots.Keys)
        {
            StarPlayerInfo.Customization tempCust = null;

            if(newCustomization.ContainsKey(slotKey))
            {
                tempCust = newCustomization[slotKey];
            } 
            
            if (tempCust != null && !string.IsNullOrEmpty(tempCust.customizationName))
            {
                slots[slotKey].ChangeCustomization(tempCust.customizationName, currentSkin);
            }
            else if (slots[slotKey].slotInfo.isMandatory)
            {
                currentPivotOverrides = null;
                slots[slotKey].ChangeCustomization(0, currentSkin);
            }
        }
    }

    /// <summary>
    /// Entries whose slot name contains "_colors" tint a region by name across all slots. Slot
    /// entries with an option and a real color tint their own region and set the "none" region to
    /// white at the entry's opacity. Empty slots only get that opacity.
    /// </summary>
    private void SetColor(Dictionary<int, StarPlayerInfo.Customization> newCustomization)
    {
        // A color with all components at -1 marks an entry with no chosen color.
        Color newColorGray = new Color(-1, -1, -1);
        foreach (var slotKey in newCustomization.Keys)
        {
            StarPlayerInfo.Customization tempCust = newCustomization[slotKey];

            if(tempCust.slotName.Contains("_colors"))
            {                
                ChangeColorRegion(tempCust.slotName.Replace("_colors",""), tempCust.Color, true);
            }
            else if (!string.IsNullOrEmpty(tempCust.customizationName))
            {
                if (tempCust.Color != newColorGray)
                {
                    ChangeColorRegion(slotKey, tempCust.colorName, tempCust.Color, true);
                    ChangeColorRegion(slotKey, "none", new Color(1f, 1f, 1f, tempCust.opacity), true);
                }
            }
            else
            {
                ChangeColorRegion(slotKey, "none", new Color(1f, 1f, 1f, tempCust.opacity), true);
            }
        }
        // The second pass applies family colors again, so they win over any slot-specific tint of
        // the same region made later in the first pass.
        foreach (var slotKey in newCustomization.Keys)
        {
            StarPlayerInfo.Customization tempCust = newCustomization[slotKey];

            if (tempCust.slotName.Contains("_colors"))
            {
                ChangeColorRegion(tempCust.slotName.Replace("_colors", ""), tempCust.Color, true);
            }
        }
    }

    /// <summary>
    /// Same copying as the other overload, but with colors, without time slicing, and without the
    /// active-in-hierarchy check.
    /// </summary>
    public void UpdateCustomizations(gtHashTable<StarPlayerInfo.Customization> newCustomization, ColorRegionData[] colorData, DefinedColors vColors, string newOverrideShader = "")
    {
        overrideShader = newOverrideShader;

        if (newCustomization == null)
            return;

        Dictionary<int, StarPlayerInfo.Customization> newCustomizationDict = new Dictionary<int, StarPlayerInfo.Customization>();

        foreach (int key in newCustomization.Keys)
        {
            newCustomizationDict.Add(key, new StarPlayerInfo.Customization(newCustomization[key]));
        }

        StartCoroutine(LoadCustomizations(newCustomizationDict, colorData, vColors, false));
    }


    /// <summary>
    /// Ticket counters for serialising loads. coroutine_count hands out tickets, and
    /// processing_coroutine is the ticket now allowed to run. OnEnable and ResetLoadCoroutines
    /// reset both.
    /// </summary>
    int coroutine_count = 0;
    int processing_coroutine = 0;

    [HideInInspector]
    public bool MeshToggle = true;
    /// <summary>
    /// Number of loads started and not yet finished. It is clamped at 0 when a load ends.
    /// </summary>
    private int LoadsInProgress = 0;
    /// <summary>
    /// Registers the load with the game manager only while a scene transition is active. Removal
    /// checks the transition again at the time it is called.
    /// </summary>
    void RegisterCharacterLoadingCoroutine()
    {
        if (StarGameManager.Instance == null)
            return;
        if (StarGameManager.Instance.IsTransitionActive())
            StarGameManager.Instance.AddLoadObject("StarSpineComponent: RegisterCharacterLoadingCoroutine");
    }
    void RemoveCharacterLoadingCoroutine()
    {
        if (StarGameManager.Instance == null)
            return;
        if (StarGameManager.Instance.IsTransitionActive())
            StarGameManager.Instance.RemoveLoadObject("StarSpineComponent: RemoveCharacterLoadingCoroutine");
    }

    [HideInInspector]
    public MeshRenderer mesh;

    public GameObject LoadSymbol;
    [HideInInspector]
    public List<string> loadedbundles = new List<string>();

    /// <summary>
    /// Reads the list named after the character type plus ":instruments" and returns the first
    /// entry whose slot exists with a selection other than 0. A slot still at -1 also counts. It
    /// returns an empty string when none qualifies.
    /// </summary>
    string GetEquippedInstrument()
    {       
        SList instruments = gtVariableTable.ListManager.GetList(gtHelpers.Hash(characterType + ":instruments"));
        for (int i = 0; i < instruments.numItems; i++)
        {
            int instrumentHash = gtHelpers.Hash(instruments[i]);
            CustomizationSlot slot = slots[instrumentHash];
            if (slot == null)
            {
                continue;
            }
            if (slot.selectedCustomization!=0)
            {
                return instruments[i];
            }
        }
        return string.Empty;
    }
    

    /// <summary>
    /// Removes one load registration per pending load, stops every coroutine, and resets the
    /// tickets, so new loads do not wait on stopped ones.
    /// </summary>
    void ResetLoadCoroutines()
    {
        for(int i = 0; i < LoadsInProgress; i++)
        {
            RemoveCharacterLoadingCoroutine();
        }

        StopAllCoroutines();
        coroutine_count = 0;
        processing_coroutine = 0;

        MeshToggle = true;

        LoadsInProgress = 0;
    }

    private string _AtlasID = string.Empty;
    /// <summary>
    /// Set by Initialize, lower-cased, or by the first load's fallback. LoadCustomizations uses it
    /// to find or allocate the atlas.
    /// </summary>
    public string AtlasID
    {
        get { return _AtlasID; }
        private set { _AtlasID = value; }
    }

    public CustomizationData storedCustData;
    public bool ExclusiveAtlas = false;

    /// <summary>
    /// Refreshes info on every call, but builds slots only the first time. Each Customization
    /// starts with the same data for base and current, and shares the swaps dictionary of info.
    /// </summary>
    public void AddData()
    {
        var skelAnim = GetComponent<SkeletonAnimation>();

        info = StarSpineInfo.RetrieveInfo(characterType, skelAnim.skeleton, IncludeSwaps);

        if (slots.Count > 0)
        {
            return;
        }

        foreach (int key in info.slots.Keys)
        {
            string slotName = info.slots[key].slotName;
            var tempSlot = new CustomizationSlot();
            tempSlot.slotName = slotName;
            tempSlot.parent = this;
            tempSlot.slotInfo = info.slots[key];

            for (int j = 0; j < info.slots[key].customizations.Count; j++)
            {
                tempSlot.customizations.Add(new Customization());
                tempSlot.customizations[j].parent = this;
                tempSlot.customizations[j].name = info.slots[key].customizations[j].name;
                tempSlot.customizations[j].custInfo = info.slots[key].customizations[j];
                tempSlot.customizations[j].currentCustInfo = info.slots[key].customizations[j];
                tempSlot.customizations[j].swaps = info.slots[key].customizations[j].swaps;
            }

            slots.Add(key, tempSlot);
        } 
    }


    private string overrideShader = string.Empty;
    public DefinedColors definedColors;
    private int skinID = -1;
    public List<string> currentTriggers = new List < string>();
    private Renderer renderer;
    private SkeletonAnimation skelAnim;

    /// <summary>
    /// Caches components and the skeleton data, and reads the load timing. Server values are parsed
    /// as invariant floats. Variable-table values, read afterwards, win and are scaled by 0.1, so a
    /// value of 3 gives 0.3 s.
    /// </summary>
    void Awake()
    {
        skelAnim = GetComponent<SkeletonAnimation>();
        renderer = GetComponent<Renderer>();


        var SpineA = StarServerEndpoint.GetServerConfigValue("spine_a");

        if(!string.IsNullOrEmpty(SpineA))
        {
            float A = 0;
            if(float.TryParse(SpineA, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out A))
            {
                coActive = A;
            }
        }

        var SpineW = StarServerEndpoint.GetServerConfigValue("spine_w");

        if (!string.IsNullOrEmpty(SpineW))
        {
            float W = 0;
            if (float.TryParse(SpineW, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out W))
            {
                coWait = W;
            }
        }

        if (gtVariableTable.ValueExists("spine_a"))
        {
            coActive = gtVariableTable.GetValue("spine_a") * 0.1f;
        }
        if (gtVariableTable.ValueExists("spine_w"))
        {
            coWait = gtVariableTable.GetValue("spine_w") * 0.1f;
        }

        if (skelAnim != null)
        {
            var skeletonDataAsset = skelAnim.skeletonDataAsset;
            if (skeletonDataAsset != null)
            { 
                skeletonData = skeletonDataAsset.GetSkeletonData(true);
            }
        }
    }

    private bool didInitialAnimation = false;

    private SkeletonData skeletonData;
    

    /// <summary>
    /// Builds the slot data, optionally loads the stored customization, sets the skeleton data
    /// scale to 0.5 with a reset on both device types, and subscribes to track end events.
    /// </summary>
    public void Start()
    {
        AddData();

        if (immediateInitialize)
        {
            Initialize();
        }



        if (gtHelpers.GetIs2xDevice())
        {
            GetComponent<SkeletonAnimation>().skeletonDataAsset.scale = 0.5f;
            GetComponent<SkeletonAnimation>().skeletonDataAsset.Reset();
            GetComponent<SkeletonRenderer>().Reset();
        }
        else
        {
            GetComponent<SkeletonAnimation>().skeletonDataAsset.scale = 0.5f;
            GetComponent<SkeletonAnimation>().skeletonDataAsset.Reset();
            GetComponent<SkeletonRenderer>().Reset();
        }

        var skelAnim = GetComponent<SkeletonAnimation>().state;
        skelAnim.End += OnAnimationFinished;
    }

    /// <summary>
    /// Rebuilds a hash table from the snapshot, keyed by the hash of each slot name.
    /// </summary>
    public gtHashTable<StarPlayerInfo.Customization> GetCurrentCustomizations()
    {
        gtHashTable<StarPlayerInfo.Customization> currentCustomizations = new gtHashTable<StarPlayerInfo.Customization>();

        for (int i = 0; i < defaultCustomizations.Count; i++)
        {
            currentCustomizations.Add(gtHelpers.Hash(defaultCustomizations[i].slotName), defaultCustomizations[i]);
        }

        return currentCustomizations;
    }


    /// <summary>
    /// Builds the atlas id from the stored data name with digits removed, then atlasPath and ID, in
    /// lower case. "Hero12" with "_atlas" and "7" gives "hero_atlas7". It falls back to filePath
    /// plus ID when that is empty. The color-aware load runs when definedColors is assigned.
    /// </summary>
    public void Initialize(string ID = "")
    {

        initialized = true;

        string newAtlasPath = atlasPath + ID;
        if(storedCustData != null)
        {
            newAtlasPath = Regex.Replace(storedCustData.name, "[0-9]", "") + atlasPath + ID;
        }

        AtlasID = string.IsNullOrEmpty(newAtlasPath) ? filePath + ID : newAtlasPath;
        AtlasID = AtlasID.ToLower();
        skinID = StarSpineInfo.GenerateSkinID();
        AddData();


        gtHashTable<StarPlayerInfo.Customization> setupCustomizations = new gtHashTable<StarPlayerInfo.Customization>();
        for (int i = 0; i < defaultCustomizations.Count; i++)
        {
            setupCustomizations.Add(gtHelpers.Hash(defaultCustomizations[i].slotName), defaultCustomizations[i]);
        }
        if (storedCustData != null)
        {

            if (definedColors != null)
            {
                UpdateCustomizations(storedCustData.GetCustomizationTable(), storedCustData.ColorRegions, definedColors);
            }
            else
            {
                UpdateCustomizations(storedCustData.GetCustomizationTable(), false, true);
            }
        }
    }

    /// <summary>
    /// Inspector menu action that reapplies the snapshot with the current override shader.
    /// </summary>
    [ContextMenu("Force Update")]
    public void ForceUpdate()
    {
        UpdateCustomizations(SetupUpdateCustomizations(), false, true, overrideShader);
    }

    /// <summary>
    /// Builds a table from the snapshot and fills empty pivot overrides from the option's pivots in
    /// info, changing the snapshot entries in place. Entries without pivots and without an option
    /// name are left out, while entries that already have pivots are always kept.
    /// </summary>
    gtHashTable<StarPlayerInfo.Customization> SetupUpdateCustomizations()
    {
        gtHashTable<StarPlayerInfo.Customization> finalCustomizations = new gtHashTable<StarPlayerInfo.Customization>();
        for (int i = 0; i < defaultCustomizations.Count; i++)
        {
            if (defaultCustomizations[i].pivotOverrides.Count == 0)
            {
                string currentCustomizationName = defaultCustomizations[i].customizationName;
                if (string.IsNullOrEmpty(currentCustomizationName)) continue;
                if (info.slots.ContainsKey(gtHelpers.Hash(defaultCustomizations[i].slotName)))
                {
                    StarSpineInfo.SpineCustomizationInfo slotInfo = info.slots[gtHelpers.Hash(defaultCustomizations[i].slotName)].GetCustomization(currentCustomizationName);
                    if (slotInfo != null)
                    {
                        defaultCustomizations[i].pivotOverrides = slotInfo.pivots;
                    }
                }
            }

            int ndefaultCustSlotName = gtHelpers.Hash(defaultCustomizations[i].slotName);

            finalCustomizations.Add(ndefaultCustSlotName, defaultCustomizations[i]);
        }
        return finalCustomizations;
    }
    /// <summary>
    /// Per-frame order matters: warnings are cleared, the queue and blends are refreshed, the state
    /// is applied, and trigger swaps are mixed last over the resulting pose.
    /// </summary>
    void Update()
    {
        if (StarSpineComponent.Customization.FrameWarnings.Count > 0)
        {
            StarSpineComponent.Customization.FrameWarnings.Clear();
        }


        if (update || autoUpdate)
        {
            update = false;
            SetupUpdateCustomizations();
        }

        if (test)
        {
            test = false;
        }

        if (refreshAnimation || refreshBlends)
        {
            if (refreshAnimation)
            {
                // The queue is used up, so it is refilled with the default entries before playing.
                if ((animationListIndex == animationList.Count) && (shouldAnimate))
                {
                    ResetAnimations();
                    PlayAnimations();
                }
                else if (shouldAnimate)
                {
                    PlayAnimations();
                }
                refreshAnimation = false;
            }
            if (refreshBlends)
            {
                for (int i = 0; i < refreshBlendIndecies.Count; i++)
                {
                    RedoBlend(refreshBlendIndecies[i]);
                }
                refreshBlends = false;
                refreshBlendIndecies.Clear();
            }
            SkeletonAnimation skelAnim = GetComponent<SkeletonAnimation>();
            // Applies the new tracks at once so the pose changes this frame.
            skelAnim.state.Apply(GetComponent<SkeletonRenderer>().skeleton);
        }
        MixAnimationTriggers();
    }



    /// <summary>
    /// OnDisable stopped any loads mid-wait, so the tickets and pending count start over. The
    /// current renderer state becomes the requested visibility.
    /// </summary>
    public void OnEnable()
    {
        coroutine_count = 0;
        processing_coroutine = 0;
        if (mesh == null)
        {
            mesh = GetComponent<MeshRenderer>();
        }
        LoadsInProgress = 0;
        MeshToggle = mesh.enabled;
    }
    /// <summary>
    /// Releases one registration per pending load before stopping coroutines. The pending count
    /// itself is reset in OnEnable.
    /// </summary>
    public void OnDisable()
    {
        for (int i = 0; i < LoadsInProgress; i++)
        {
            RemoveCharacterLoadingCoroutine();
        }
        StopAllCoroutines();

        if (LoadSymbol != null)
            LoadSymbol.SetActive(false);
    }

    public void ShowCharacter()
    {
        MeshToggle = true;
        if (mesh != null)
        {
            mesh.enabled = MeshToggle;
        }
    }

    public void HideCharacter()
    {
        MeshToggle = false;
        if (mesh != null)
        {
            mesh.enabled = MeshToggle;
        }
    }

    /// <summary>
    /// Draws the character with the sorting order of the grid cell it entered, using the renderer
    /// cached in Awake.
    /// </summary>
    public void EnteredCell(GridColliderEventData eData)
    {
        renderer.sortingOrder = eData.drawingOrder;
    }
    public void ExitedCell(GridColliderEventData eData)
    {

    }

    bool initialized;

}
