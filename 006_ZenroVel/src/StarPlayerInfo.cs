/*
 * Tracks what the player builds up as a Unity singleton: level, XP, fame, currencies, energy,
 * inspiration, style, consumables, clothing, friends, blocks, locked cribs, raps and gifts. Awake
 * claims the static instance; Setup then loads the CSV tables, creates and registers each save
 * object and derives caps and goals from the level table. Guarded stats live in the player save
 * message and go through properties that keep a hash of each value's bitwise complement, reading 0
 * on a mismatch. Currency changes pass through CheckCost, SpendCost, SetCurrency and Reward, and
 * Update refills energy over time.
 */
using AppProtos;
using PlayerSaveSerializers;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using pellaNo;
using pellaNo.Collections;
using pellaNo.Manager;
using pellaNo.Objects;
using pellaNo.GameSystems;
using ProtoBuf.Meta;
using System.IO;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

/// <summary>
/// This is a singleton set on the player object, its purpose is to track all the data that the player has accumulated throughout the game.
/// So, everything from level data to the amount of time he has played the game for.
/// </summary>
public partial class StarPlayerInfo : MonoBehaviour
{
	public LevelData levelData; //this holds all the data for levels
	public int m_MaxLevel;

	public ChatEmoteData chatEmoteData;
	public CribSceneData cribSceneData;
	public PublicChatSceneData publicChatSceneData;
	public BlackListData blackListData;
	public RestrictedNamesData restrictedNamesData;
	
	public int m_TimePerEnergy = 180; //this is 180 seconds, or 3 minutes
	public uint m_ElapsedTime { get;  set; } //this is the time that has passed since the player last gained energy

    public const string PlayerGameObjectName = "player_avatar";

    /// <summary>
    /// The single live instance, set by the first Awake and returned by Instance.
    /// </summary>
    protected static StarPlayerInfo s_PIInstance;

    /// <summary>
    /// Holds the main player save; null until SetupPlayerInfo runs with the serialization singleton
    /// present, and most members below read it without a null check.
    /// </summary>
    private PlayerSaveData m_PlayerData;

    // security hashes used to detect tampering with the saved values
    private int m_CurLevelSecurityHash;
    private int m_CurXPSecurityHash;
    public int m_HighestRankAchievedSecurityHash;
    /// <summary>
    /// XP needed to leave the current level, taken from the level table row at the current level
    /// number.
    /// </summary>
    public int m_GoalXP;
    private int m_CurFameSecurityHash;
    private int m_CurCashSecurityHash;
    private int m_PremSecurityHash;
    private int m_ThirdCurrencySecurityHash;
    private int m_CurEnergySecurityHash;
    /// <summary>
    /// Energy cap for the current level; Update refills energy only up to this value.
    /// </summary>
    public int m_MaxEnergy;
    private int m_OpenContacts;
    private int m_CurInspSecurityHash;
    /// <summary>
    /// Inspiration value at which "inspiration_full" becomes 1 and the inspiration-full script
    /// trigger fires.
    /// </summary>
    public int m_GoalInsp;
    private int m_CurStyleSecurityHash;
    /// <summary>
    /// Not saved; recomputed from fame in Setup and SetFans.
    /// </summary>
    public int m_CurFans;
    private int m_NumConsumeHangSecurityHash;
    private int m_NumConsumeDateSecurityHash;
    private int m_NumConsumeProfSecurityHash;
    private int m_NumConsumePromoSecurityHash;
    public int m_AlistPos;

    private void Start()
    {
        // Registers for save-wipe events; OnDestroy removes the same callback so a destroyed
        // component is not called afterwards.
        gtGameManager.instance.EventHandler.AddCallback(EWipeSave.WipeSave, OnWipeSave);
    }

    private StarPlayerInfo.ClothingSaveData m_ClothingData;

    public void OnDestroy()
    {
        gtGameManager.instance.EventHandler.RemoveCallbacks(EWipeSave.WipeSave, OnWipeSave);
    }

    private void OnWipeSave(gtEvent pEvent)
    {
        // A wipe resets only the owned-crib list here.
        ResetCribData();
    }

    /// <summary>
    /// Serializes the currentClothing message, which ClothingSaveData.Save refills on each save, so
    /// the bytes reflect the outfit as of the last save rather than changes made since.
    /// </summary>
    public byte[] getSendableCurrentClothing() {
        MemoryStream m = new MemoryStream();
        StarProtoBufSerialization.PlayerSerializer.Serialize(m, m_ClothingData.currentClothing);
        byte[] ba = m.ToArray();
        m.Close();
        return ba;
    }

    /// <summary>
    /// These clothing tables are read-only through the properties: the setters call setError, whose
    /// body is empty, so callers change the tables in place.
    /// </summary>
    public gtHashTable<Customization> m_PlayerCustomizations
    {
        get { return m_ClothingData.m_PlayerCustomizations; }
        set  { setError(); }
    }

    public gtHashTable<List<Customization>> m_OwnedCustomizations
    {
        get { return m_ClothingData.m_OwnedCustomizations; }
        set { setError(); }
    }

    public gtHashTable<List<Customization>> m_OwnedColors
    { 
        get { return m_ClothingData.m_OwnedColors; }
        set { setError(); }
    }

    public gtHashTable<List<Customization>> m_AvailableCustomizations
    {
        get { return m_ClothingData.m_AvailableCustomizations; }
        set { setError(); }
    }

    public gtHashTable<List<Customization>> m_AvailableColors
    {
        get { return m_ClothingData.m_AvailableColors; }
        set { setError(); }
    }

    /// <summary>
    /// Setting true makes the clothing data get written on the next save.
    /// </summary>
    public bool saveClothingData
    {
        get { return m_ClothingData.markForSave; }
        set { m_ClothingData.markForSave = value; }
    }

    public DateTime m_LastDressed
    {
        get { return m_ClothingData.m_LastDressedTime; }
        // Any assignment, even of the same time, flags the clothing data for saving.
        set { m_ClothingData.markForSave = true; m_ClothingData.m_LastDressedTime = value; }
    }

    /// <summary>
    /// Creates and registers the clothing save; without the serialization singleton m_ClothingData
    /// stays null, which OnApplicationPause and UpdatePlayerCustomizations check for.
    /// </summary>
    public void SetupClothingData()
    {
        if(StarProtoBufSerialization.Exists())
        {
            m_ClothingData = new ClothingSaveData();
            StarProtoBufSerialization.Instance.RegisterAndLoadSaveData("PCID","STAR_PLAYER_CLOTHING_DATA", m_ClothingData);
        }
    }

    /// <summary>
    /// Pushes the player's outfit, or the active project's outfit chosen by UseProjectClothing,
    /// onto the object tagged "Player" and onto its first child.
    /// </summary>
    public static void UpdatePlayerCustomizations()
    {
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        if (player == null)
            return;

        StarSpineComponent spine = player.GetComponent<StarSpineComponent>();
        if (spine == null)
            return;

        // Returns quietly when the singleton or its clothing data is not ready yet.
        if (Instance == null || Instance.m_ClothingData == null || Instance.m_ClothingData.m_PlayerCustomizations == null)
            return;

        gtHashTable<Customization> customizations = UseProjectClothing(Instance.m_ClothingData.m_PlayerCustomizations, spine);
        spine.UpdateCustomizations(customizations, true, true, string.Empty, null);
        // The first child is expected to carry its own StarSpineComponent, which receives the same
        // table.
        spine.gameObject.transform.GetChild(0).GetComponent<StarSpineComponent>().UpdateCustomizations(customizations, true, true, string.Empty, null);
    }

    // if the active project at this location has its own outfit, the player wears that instead
    private static gtHashTable<Customization> UseProjectClothing(gtHashTable<Customization> playerCustomizations, StarSpineComponent spine)
    {
        TelrotecProjectManager projectManager = gtSingleton<TelrotecProjectManager>.Instance;
        // The first active project in the current scene decides the outfit; with none active, the
        // manager's next current project is used instead.
        List<TelrotecActiveProject> activeProjects = projectManager.GetActiveProjectsForLocation(SceneManager.GetActiveScene().name);
        TelrotecProject project = null;
        if (activeProjects == null || activeProjects.Count == 0)
        {
            TelrotecActiveProject nextProject = gtSingleton<TelrotecProjectManager>.Instance.NextCurrentProject;
            if (nextProject != null)
                project = nextProject.LinkedProject;
        }
        else
        {
            project = activeProjects.FirstOrDefault().LinkedProject;
        }

        gtHashTable<Customization> result = null;
        // Project outfits load from "GameContent/NPCs/" plus the project's file name; a project
        // without a file leaves the player's own outfit.
        if (project != null && !string.IsNullOrEmpty(project.ActiveProjectCustomizationFile))
        {
            CustomizationData projectClothing = StarResources.Load<CustomizationData>("GameContent/NPCs/" + project.ActiveProjectCustomizationFile, string.Empty);
            gtHashTable<Customization> currentClothing = Instance.m_PlayerCustomizations;
            // Additive mode keeps the player's clothes and layers the project's items on top;
            // otherwise the project table replaces the whole outfit.
            if (project.IsAdditiveCustomizationEquip)
            {
                // Working on a copy keeps the player's saved table unchanged while slots are
                // cleared below.
                result = new gtHashTable<Customization>();
                foreach (DictionaryEntry entry in currentClothing)
                {
                    result.Add(entry.Key, entry.Value);
                }

                foreach (Customization cust in projectClothing.Customizations)
                {
                    // Slots are looked up by hashed slot name; an item whose slot has no
                    // exclusives info is skipped entirely and never added.
                    StarSpineComponent.CustomizationSlot slot = spine.slots[cust.SlotNameHash];
                    if (slot == null || slot.slotInfo == null || slot.slotInfo.exclusives == null)
                        continue;

                    // Every worn item whose slot name appears in the new item's exclusives list is
                    // removed first: if slot A lists B as exclusive, adding an item for A drops
                    // the item worn in B.
                    List<string> exclusives = slot.slotInfo.exclusives;
                    List<int> keysToRemove = new List<int>();
                    foreach (DictionaryEntry entry in result)
                    {
                        if (exclusives.Contains(((Customization)entry.Value).slotName))
                            keysToRemove.Add((int)entry.Key);
                    }

                    foreach (int key in keysToRemove)
                    {
                        result.Remove(key);
                    }

                    // The project item is stored under its own slot hash.
                    result.Add(cust.SlotNameHash, cust);
                }
            }
            else
            {
                result = projectClothing.GetCustomizationTable();
            }
        }

        // With no project outfit the player's own table is returned unchanged.
        return result ?? playerCustomizations;
    }

    /// <summary>
    /// Ownership is kept per slot hash; a match needs the same color name, color index,
    /// customization name and slot name, as defined by Customization.Equals.
    /// </summary>
    public bool DoesOwnCustomization(bool isColor, Customization customization)
    {
        if (isColor)
        {
            return m_OwnedColors.ContainsKey(customization.SlotNameHash) && m_OwnedColors[customization.SlotNameHash].Any(c => c.Equals(customization));
        }

        return m_OwnedCustomizations.ContainsKey(customization.SlotNameHash) && m_OwnedCustomizations[customization.SlotNameHash].Any(c => c.Equals(customization));
    }

    /// <summary>
    /// Each item is added with no style, then the whole total is granted once through Reward,
    /// whether or not the items were already owned: three items with a total of 30 give a single
    /// +30.
    /// </summary>
    public void AddToOwnedCustomizations(bool isColor, IEnumerable<Customization> newOwnedCusts, int totalStyle, string source = "")
    {
        foreach (Customization cust in newOwnedCusts)
        {
            AddToOwnedCustomization(isColor, cust, 0, source);
        }
        Reward("style", totalStyle);
    }

    public void AddToOwnedCustomization(bool isColor, Customization customization, int totalStyle = 0, string source = "")
    {
        // Items already owned are not added twice and send no analytics, but the style bonus below
        // is still granted.
        if (!DoesOwnCustomization(isColor, customization))
        {
            string itemName = string.Empty;
            if (isColor)
            {
                if (m_OwnedColors.ContainsKey(customization.SlotNameHash))
                {
                    m_OwnedColors[customization.SlotNameHash].Add(customization);
                }
                else
                {
                    m_OwnedColors.Add(customization.SlotNameHash, new List<Customization>());
                    m_OwnedColors[customization.SlotNameHash].Add(customization);
                }
                // Colors are reported as color name and index joined by a dash, so color X at
                // index 2 becomes "X-2".
                itemName = customization.colorName + "-" + customization.colorIndex;
            }
            else
            {
                if (m_OwnedCustomizations.ContainsKey(customization.SlotNameHash))
                {
                    m_OwnedCustomizations[customization.SlotNameHash].Add(customization);
                }
                else
                {
                    m_OwnedCustomizations.Add(customization.SlotNameHash, new List<Customization>());
                    m_OwnedCustomizations[customization.SlotNameHash].Add(customization);
                }
                itemName = customization.customizationName;
            }

            if (StarAnalytics.exists())
            {
                StarAnalyticsEvents.ItemSourceEvent(customization.slotName, source, itemName, 1);
            }
        }

        if (totalStyle > 0)
        {
            Reward("style", totalStyle);
        }
    }

    /// <summary>
    /// Unity calls this with false when the app resumes; a due redress then queues the outfit
    /// update and sends the player to the home location.
    /// </summary>
    public void OnApplicationPause(bool isPaused)
    {
        if (m_ClothingData == null)
            return;

        if (!isPaused && ShouldRedress())
        {
            RedressPlayer();
            StarGameManager.Instance.GoToHomeLocation();
        }
    }

    /// <summary>
    /// ShouldRedress requires a level above this value.
    /// </summary>
    private int redressStartLvl { get { return 4; } }

    // a new day starts at 5 in the morning
    private DateTime redressTimeThreshold { get { return DateTime.Today.AddHours(5); } }

    /// <summary>
    /// Also stamps the last dressed time with now on every call, so a second check on the same day
    /// reports true. Example: last dressed yesterday at 23:00, checked today at 10:00 with the
    /// threshold at 05:00, it returns false and records 10:00; a check at 11:00 then returns true.
    /// </summary>
    private bool playerRedressedToday()
    {
        bool redressed = m_LastDressed > redressTimeThreshold;
        m_LastDressed = DateTime.Now;
        return redressed;
    }

    private void SetCustomization(string custName, int custIdx)
    {
    }

    private void ApplyRedress(string gender)
    {
        UpdatePlayerCustomizations();
    }

    /// <summary>
    /// Runs on the next PostSceneChange and then unregisters itself, so each RedressPlayer call
    /// applies the outfit once.
    /// </summary>
    public void SetupMaleRedress(gtEvent sceneChangedEvt = null)
    {
        ApplyRedress("boy");
        StarGameManager.Instance.EventHandler.RemoveCallbacks(ESceneTransition_Type.PostSceneChange, SetupMaleRedress);
    }

    public void SetupFemaleRedress(gtEvent sceneChangedEvt = null)
    {
        ApplyRedress("girl");
        StarGameManager.Instance.EventHandler.RemoveCallbacks(ESceneTransition_Type.PostSceneChange, SetupFemaleRedress);
    }

    public bool ShouldRedress()
    {
        if (Instance.m_PlayerDataExists)
        {
            // playerRedressedToday runs first, so the dressed time is stamped even when the
            // tutorial or level checks then fail.
            return !playerRedressedToday() && gtHelpers.isFTUEComplete() && Instance.m_CurLevel > redressStartLvl;
        }
        return false;
    }

    public void RedressPlayer()
    {
        // Both genders end in the same ApplyRedress path; the choice only picks which handler is
        // registered.
        if (Instance.m_isBoy)
        {
            StarGameManager.Instance.EventHandler.AddCallback(ESceneTransition_Type.PostSceneChange, SetupMaleRedress);
        }
        else
        {
            StarGameManager.Instance.EventHandler.AddCallback(ESceneTransition_Type.PostSceneChange, SetupFemaleRedress);
        }
    }

    public static void redressEvent(QuestEventData eventData = null)
    {
        // Expects the StarPlayerInfo component to sit on the same object as StarGameManager.
        StarGameManager.Instance.GetComponent<StarPlayerInfo>().RedressPlayer();
    }

    public static void GiftClothing(string customizationName)
    {
        // An unknown name does nothing.
        Customization cust = Instance.storeData.GetCustomizationForName(customizationName);
        if (cust != null)
        {
            GiftClothing(cust);
        }
    }

    public static void GiftClothing(Customization cust)
    {
        // For a new item analytics receives two events: one from AddToOwnedCustomization with an
        // empty source, and this one with the source "gift".
        Instance.saveClothingData = true;
        Instance.AddToOwnedCustomization(false, cust, 0, string.Empty);
        if (StarAnalytics.exists())
        {
            StarAnalyticsEvents.ItemSourceEvent(cust.slotName, "gift", cust.customizationName, 1);
        }
    }

    public static void giftColor(QuestEventData eventData)
    {
    }

    public static void makeClothingAvailable(QuestEventData eventData)
    {
    }

    public static void makeColorAvailable(QuestEventData eventData)
    {
    }

    public int GetStyleForCustomizations(IEnumerable<Customization> customizations)
    {
        return storeData.GetStyleForCustomizations(customizations);
    }

    /// <summary>
    /// Rebuilds style from scratch, replacing any style added earlier through Reward: owned
    /// clothing style plus free items for the level, plus owned color style plus free colors, so 40
    /// + 10 + 5 + 3 gives 58. Does nothing while storeData is null.
    /// </summary>
    public void UpdateStyle()
    {
        if (storeData != null)
        {
            List<Customization> owned = new List<Customization>();
            foreach (List<Customization> custs in m_OwnedCustomizations.Values)
            {
                owned.AddRange(custs);
            }
            int clothingStyle = storeData.GetStyleForCustomizations(owned);
            m_CurStyle = clothingStyle + storeData.GetStyleForFreeItems(m_CurLevel);

            owned = new List<Customization>();
            foreach (List<Customization> colors in m_OwnedColors.Values)
            {
                owned.AddRange(colors);
            }
            int colorStyle = colorStoreData.GetStyleForCustomizations(owned);
            m_CurStyle += colorStyle;
            m_CurStyle += colorStoreData.GetStyleForFreeItems();

            // The style setter raises no event itself, so listeners learn the new value from this
            // one.
            gtGameManager.instance.EventHandler.Raise(new gtEvent(ECurrencyUpdate_Type.Style, m_CurStyle));
        }
    }

    /// <summary>
    /// One outfit piece or color choice. It names a slot and either a customization or a color
    /// family and index; r, g and b are derived from that family through SetColor, and equality and
    /// hashing use only the color name, color index, customization name and slot name.
    /// </summary>
    [Serializable]
    public class Customization
    {
        /// <summary>
        /// Outside the constructors this is written only through the colorIndex property, which
        /// ignores negative values.
        /// </summary>
        [SerializeField]
        private int _colorIndex;

        public int customizationIndex;
        public int slotIndex;

        public float r;
        public float g;
        public float b;

        [SerializeField]
        private string _colorName = string.Empty;

        public string customizationName = string.Empty;
        public float opacity = 1.0f;

        public string slotName = string.Empty;
        /// <summary>
        /// Extra pivot points written by ToString; the proto form does not keep them.
        /// </summary>
        public List<Vector2> pivotOverrides = new List<Vector2>();

        public Customization()
        {
            opacity = 1.0f;
        }

        /// <summary>
        /// Copies the identifying fields and pivots, then recomputes r, g and b from the color name
        /// and index instead of copying them.
        /// </summary>
        public Customization(Customization rhs)
        {
            customizationIndex = rhs.customizationIndex;
            customizationName = rhs.customizationName;
            slotName = rhs.slotName;

            _colorName = rhs.colorName;
            _colorIndex = rhs._colorIndex;

            SetColor();

            pivotOverrides = new List<Vector2>(rhs.pivotOverrides);
            opacity = rhs.opacity;
        }

        /// <summary>
        /// Starts white and fully opaque with no color name.
        /// </summary>
        public Customization(int newCustomizationIndex, string newSlotName)
        {
            customizationIndex = newCustomizationIndex;
            slotName = newSlotName;
            r = 1.0f;
            g = 1.0f;
            b = 1.0f;
            opacity = 1.0f;
        }

        public Customization(string newCustomizationName, string newSlotName)
        {
            customizationName = newCustomizationName;
            slotName = newSlotName;
            r = 1.0f;
            g = 1.0f;
            b = 1.0f;
            opacity = 1.0f;
        }

        public Customization(StarSpineCharacterInfo.SpineCharacterInfo.Customization cust)
        {
            customizationName = cust.Name;
            slotName = cust.SlotName;
            r = 1.0f;
            g = 1.0f;
            b = 1.0f;
            opacity = 1.0f;
        }

        /// <summary>
        /// The slot name is the region name plus "_colors", so region X gets slot "X_colors"; the
        /// swatch Compare relies on the same suffix. Opacity keeps its field default of 1.
        /// </summary>
        public Customization(ColorRegionData colorRegion)
        {
            _colorName = colorRegion.Name;
            _colorIndex = colorRegion.Index;
            slotName = colorRegion.Name + "_colors";
            SetColor();
        }

        /// <summary>
        /// Setting colorName and then colorIndex through their properties recomputes the color
        /// twice, the second time with the saved index. Opacity keeps its default of 1 and pivots
        /// are not restored.
        /// </summary>
        public Customization(PlayerSave.Customization cust)
        {
            customizationIndex = cust.customizationIndex;
            customizationName = cust.customizationName;
            slotName = cust.slotName;
            colorName = cust.colorName;
            colorIndex = (int) cust.color;
        }

        public string colorName
        {
            get { return _colorName; }
            // Each change recomputes r, g and b.
            set
            {
                _colorName = value;
                SetColor();
            }
        }

        public int colorIndex
        {
            get { return _colorIndex; }
            set
            {
                // Negative values are ignored and the previous index is kept.
                if (value < 0)
                    return;
                _colorIndex = value;
                SetColor();
            }
        }

        /// <summary>
        /// Produces "index,slot,colorName,colorIndex,name," followed by 0 when there are no pivots,
        /// or by the pivot count and each x,y pair: one pivot (1.5, 2) ends the string with
        /// "1,1.5,2". Floats use the current culture's number format.
        /// </summary>
        public override string ToString()
        {
            string result = string.Empty;
            result += customizationIndex + ",";
            result += slotName + ",";
            result += colorName + ",";
            result += colorIndex + ",";
            result += customizationName + ",";
            if (pivotOverrides.Count == 0) { result += "0"; }
            else
			{
                result += pivotOverrides.Count + ",";
                for (int i = 0; i < pivotOverrides.Count; ++i)
				{
                    result += pivotOverrides[i].x + ",";
                    result += pivotOverrides[i].y + ((i == pivotOverrides.Count-1) ? string.Empty : ",");
				}
			}
            return result;
        }

        /// <summary>
        /// Lowercased before hashing, so slot names that differ only in case share a key in the
        /// ownership tables.
        /// </summary>
        public int SlotNameHash { get { return gtHelpers.Hash(slotName.ToLower()); } }
        public Color Color { get { return new Color(r,g,b,opacity);} }

        /// <summary>
        /// Resets to white, then takes the color at _colorIndex from the named family in
        /// DefinedColors; no color name, no family, or a negative or out-of-range index leaves
        /// white. With a color name set it reads StarPlayerInfo.Instance, so the singleton must
        /// exist. Opacity is not touched.
        /// </summary>
        private void SetColor()
        {
            r = Color.white.r;
            g = Color.white.g;
            b = Color.white.b;
            if (string.IsNullOrEmpty(_colorName) == false && StarPlayerInfo.Instance.DefinedColors != null)
            {
                Color[] references = StarPlayerInfo.Instance.DefinedColors.GetCompiledFamilyColorsByName(_colorName);
                if (_colorIndex < 0)
                    return;
                if (references != null && references.Length > _colorIndex)
                {
                    r = references[_colorIndex].r;
                    g = references[_colorIndex].g;
                    b = references[_colorIndex].b;
                }
            }
        }

        /// <summary>
        /// customizationIndex, r, g, b, opacity and pivots take no part in the match.
        /// </summary>
        protected bool Equals(Customization other)
        {
            return string.Equals(_colorName, other._colorName) && _colorIndex == other._colorIndex && customizationName == other.customizationName && string.Equals(slotName, other.slotName);
        }

        /// <summary>
        /// Compares slot, color index and customization name with a store card; the color name is
        /// not checked.
        /// </summary>
        public bool Compare(ClothingStoreDataModel.ClothingCardData other)
        {
            return other.asset_slot_name == slotName && _colorIndex == other.color_index && (customizationName == other.customizationName);
        }

        /// <summary>
        /// A swatch matches when its color type plus "_colors" equals the slot name and both the
        /// index and color name agree.
        /// </summary>
        public bool Compare(ColorStoreDataModel.ShopColorSwatchData other)
        {
            var otherslotName = other.colorType + "_colors";
            return otherslotName == slotName && _colorIndex == other.index && colorName == other.colorType;

        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            // The exact type must match, so an instance of a subclass never equals a base
            // instance.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            return Equals((Customization)obj);
        }

        public override int GetHashCode()
        {
            // Built from the same four fields as Equals so equal pieces give equal hash codes;
            // unchecked lets the multiplications wrap on overflow.
            unchecked
            {
                var hashCode = (_colorName != null ? _colorName.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ _colorIndex;
                hashCode = (hashCode * 397) ^ (customizationName != null ? customizationName.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (slotName != null ? slotName.GetHashCode() : 0);
                return hashCode;
            }
        }

        /// <summary>
        /// Writes index, name, slot, color name and color index; r, g and b are rebuilt from these
        /// on load, while opacity and pivots are not kept.
        /// </summary>
        public PlayerSave.Customization ToProtoForm()
        {
            return new PlayerSave.Customization
            {
                customizationIndex = customizationIndex,
                customizationName = customizationName,
                slotName = slotName,
                colorName = colorName,
                color = (uint)colorIndex
            };
        }

        /// <summary>
        /// object.Equals handles nulls: two nulls compare equal and a null against a piece compares
        /// unequal.
        /// </summary>
        public static bool operator ==(Customization left, Customization right)
        {
            return System.Object.Equals(left, right);
        }

        public static bool operator !=(Customization left, Customization right)
        {
            return !System.Object.Equals(left, right);
        }
    }

    /// <summary>
    /// Clothing save object with five tables keyed by slot hash: what the player wears, owns and
    /// has available, for items and for colors.
    /// </summary>
    private class ClothingSaveData : StarSaveManager.ProtoSave
    {
        public gtHashTable<Customization> m_PlayerCustomizations;
        public gtHashTable<List<Customization>> m_OwnedCustomizations;
        public gtHashTable<List<Customization>> m_OwnedColors;
        public gtHashTable<List<Customization>> m_AvailableCustomizations;
        public gtHashTable<List<Customization>> m_AvailableColors;
        /// <summary>
        /// Refilled on every Save with the worn pieces; getSendableCurrentClothing serializes it.
        /// </summary>
        public PlayerSave.PlayerCurrentClothing currentClothing = new PlayerSave.PlayerCurrentClothing();
        private PlayerSave.PlayerClothingData saveData = new PlayerSave.PlayerClothingData();

        /// <summary>
        /// MinValue makes a player who was never dressed count as not redressed today.
        /// </summary>
        public DateTime m_LastDressedTime = DateTime.MinValue;

        public ClothingSaveData()
        {
            m_PlayerCustomizations = new gtHashTable<Customization>();
            m_OwnedCustomizations = new gtHashTable<List<Customization>>();
            m_OwnedColors = new gtHashTable<List<Customization>>();
            m_AvailableCustomizations = new gtHashTable<List<Customization>>();
            m_AvailableColors = new gtHashTable<List<Customization>>();
        }

        public override void Save(ref MemoryStream m)
        {
            saveData.playerCustomizations.Clear();
            // Both messages are cleared and then receive the same pair objects for each worn slot.
            currentClothing.playerCustomizations.Clear();
            
            foreach (int key in m_PlayerCustomizations.Keys)
            {
                PlayerSave.IntCustomizationPair pair = new PlayerSave.IntCustomizationPair();
                pair.key = key;
                pair.value = m_PlayerCustomizations[key].ToProtoForm();
                saveData.playerCustomizations.Add(pair);
                currentClothing.playerCustomizations.Add(pair);
            }

            saveData.ownedCustomizations.Clear();
            foreach (int key in m_OwnedCustomizations.Keys)
            {
                PlayerSave.IntListCustomizationPair pair = new PlayerSave.IntListCustomizationPair();
                pair.key = key;
                for (int i = 0; i < m_OwnedCustomizations[key].Count; ++i)
                {
                    pair.value.Add(m_OwnedCustomizations[key][i].ToProtoForm());
                }
                saveData.ownedCustomizations.Add(pair);
            }

            saveData.ownedColors.Clear();
            foreach (int key in m_OwnedColors.Keys)
            {
                PlayerSave.IntListCustomizationPair pair = new PlayerSave.IntListCustomizationPair();
                pair.key = key;
                for (int i = 0; i < m_OwnedColors[key].Count; ++i)
                {
                    pair.value.Add(m_OwnedColors[key][i].ToProtoForm());
                }
                saveData.ownedColors.Add(pair);
            }            

            saveData.availableColors.Clear();
            foreach (int key in m_AvailableColors.Keys)
            {
                PlayerSave.IntListCustomizationPair pair = new PlayerSave.IntListCustomizationPair();
                pair.key = key;
                for (int i = 0; i < m_AvailableColors[key].Count; ++i)
                {
                    pair.value.Add(m_AvailableColors[key][i].ToProtoForm());
                }
                saveData.availableColors.Add(pair);
            }

            saveData.availableCustomizations.Clear();
            foreach (int key in m_AvailableCustomizations.Keys)
            {
                PlayerSave.IntListCustomizationPair pair = new PlayerSave.IntListCustomizationPair();
                pair.key = key;
                for (int i = 0; i < m_AvailableCustomizations[key].Count; ++i)
                {
                    pair.value.Add(m_AvailableCustomizations[key][i].ToProtoForm());
                }
                saveData.availableCustomizations.Add(pair);
            }
            // Only the ticks are stored, so the DateTimeKind is lost on load; DateTime comparisons
            // use ticks alone, so playerRedressedToday is unaffected.
            saveData.lastDressedTime = m_LastDressedTime.Ticks;
            StarProtoBufSerialization.PlayerSerializer.Serialize(m, saveData);

            base.Save(ref m);
        }

        public override void Load(MemoryStream m)
        {
            // Deserializes into the existing message, and the loops below add to the tables
            // without clearing them first.
            saveData = (PlayerSave.PlayerClothingData)StarProtoBufSerialization.PlayerSerializer.Deserialize(m, saveData, typeof(PlayerSave.PlayerClothingData));

            for (int i = 0; i < saveData.playerCustomizations.Count; ++i)
            {
                m_PlayerCustomizations.Add(saveData.playerCustomizations[i].key, new Customization(saveData.playerCustomizations[i].value));
            }

            for (int i = 0; i < saveData.ownedCustomizations.Count; ++i)
            {
                List<Customization> cust = new List<Customization>();
                for (int j = 0; j < saveData.ownedCustomizations[i].value.Count; ++j)
                {
                    cust.Add(new Customization(saveData.ownedCustomizations[i].value[j]));
                }
                m_OwnedCustomizations.Add(saveData.ownedCustomizations[i].key, cust);
            }

            for (int i = 0; i < saveData.ownedColors.Count; ++i)
            {
                List<Customization> cust = new List<Customization>();
                for (int j = 0; j < saveData.ownedColors[i].value.Count; ++j)
                {
                    cust.Add(new Customization(saveData.ownedColors[i].value[j]));
                }
                m_OwnedColors.Add(saveData.ownedColors[i].key, cust);
            }

            for (int i = 0; i < saveData.availableCustomizations.Count; ++i)
            {
                List<Customization> cust = new List<Customization>();
                for (int j = 0; j < saveData.availableCustomizations[i].value.Count; ++j)
                {
                    cust.Add(new Customization(saveData.availableCustomizations[i].value[j]));
                }
                m_AvailableCustomizations.Add(saveData.availableCustomizations[i].key, cust);
            }

            for (int i = 0; i < saveData.availableColors.Count; ++i)
            {
                List<Customization> cust = new List<Customization>();
                for (int j = 0; j < saveData.availableColors[i].value.Count; ++j)
                {
                    cust.Add(new Customization(saveData.availableColors[i].value[j]));
                }
                m_AvailableColors.Add(saveData.availableColors[i].key, cust);
            }

            m_LastDressedTime = new DateTime(saveData.lastDressedTime);
        }
    }


    /// <summary>
    /// Pairs a currency name with an amount for beta_GiveNeededCurrency.
    /// </summary>
    private class CurrencyGift
    {
        public string currencyStr;
        public int currencyAmt;

        public CurrencyGift(string currencyName, int amount)
        {
            currencyStr = currencyName;
            currencyAmt = amount;
        }
    }
    /// <summary>
    /// Does nothing unless given a CurrencyGift. Cash and prem add the amount, energy ignores it
    /// and fills to the cap, and other names change nothing; the dialog is hidden in every accepted
    /// case.
    /// </summary>
    public void beta_GiveNeededCurrency(object currencyPackage)
    {
        if (currencyPackage == null || !(currencyPackage is CurrencyGift)) return;
        CurrencyGift pack = currencyPackage as CurrencyGift;
        switch (pack.currencyStr)
        {
            case "cash":
                m_Cash = m_Cash + pack.currencyAmt;
                break;
            case "prem":
                m_Prem = m_Prem + pack.currencyAmt;
                break;
            case "energy":
                m_CurEnergy = Instance.m_MaxEnergy;
                break;
        }
        gtStaticComponent<StarDialogManager>.Instance.Hide();
    }
    public bool CheckCost(ChatCostItem costItem)
    {
        // The cost name is hashed so it can be matched against the hashed currency types.
        return CheckCost(gtHelpers.Hash(costItem.costName), costItem.costValue, true);
    }
    public bool CheckCost(RewardCurrency costItem)
    {
        // The amount is cast to int, dropping any fraction.
        return CheckCost(gtHelpers.Hash(costItem.currencyType), (int)costItem.amount);
    }
    /// <summary>
    /// Maps the hashed type back to a name by hashing each entry of currencyTypes; unknown types
    /// and types with no balance here, such as inspiration, return false. Returns true when the
    /// balance covers the amount: with 50 cash, 50 passes and 80 fails.
    /// </summary>
    public bool CheckCost(int costType, int amount, bool showPopup = true)
    {
        string cost = string.Empty;
        for (int i = 0; i < StarGameManager.Instance.currencyTypes.Length; ++i)
        {
            if (gtHelpers.Hash(StarGameManager.Instance.currencyTypes[i]) == costType)
            {
                cost = StarGameManager.Instance.currencyTypes[i];
                break;
            }
        }

        if (string.IsNullOrEmpty(cost))
        {
            return false;
        }

        int value = 0;
        switch (cost)
        {
            case "cash":
                value = m_Cash;
                break;
            case "prem":
                value = m_Prem;
                break;
            case "tc":
                value = m_ThirdCurrency;
                break;
            case "energy":
                value = m_CurEnergy;
                break;
            case "contact":
                value = m_OpenContacts;
                break;
            default:
                return false;
        }

        // A shortfall raises the doober pop event with the needed amount even when showPopup is
        // false.
        if ((value - amount) < 0)
        {
            DooberPopData data = new DooberPopData();
            data.currencyType = cost;
            data.amount = amount;
            gtGameManager.instance.EventHandler.Raise(new gtEvent(EDoobersPop.Pop, data));
        }

        value = 0;
        switch (cost)
        {
            case "cash":
                value = m_Cash;
                break;
            case "prem":
                value = m_Prem;
                break;
            case "tc":
                value = m_ThirdCurrency;
                break;
            case "energy":
                value = m_CurEnergy;
                break;
            case "contact":
                value = m_OpenContacts;
                break;
            default:
                return false;
        }

        // With showPopup set, a shortfall opens a dialog before returning false: contacts get an
        // okay/cancel choice whose okay opens the contacts window, other currencies get the
        // out-of-currency dialog.
        if ((value - amount) < 0 && showPopup)
        {
            if (cost == "contact")
            {
                // While that dialog is up, the back key hides it.
                BackKeyManager.Instance.EditDialogCallBack(delegate()
                {
                    gtStaticComponent<StarDialogManager>.Instance.HideSelf(null);
                });


                gtStaticComponent<StarDialogManager>.Instance.SetupDialogDoubleButton(gtVariableTable.GetString("contacts_full_title"), gtVariableTable.GetString("contacts_full_body"),
                                                                                            gtVariableTable.GetString("general_okay"), gtVariableTable.GetString("general_cancel"),ShowContactsWindow,gtStaticComponent<StarDialogManager>.Instance.HideSelf,"nocurrency");
            }
            else
            {
                // A premium shortfall also sends the insufficient-funds ad placement.
                if (string.Equals(cost, "prem"))
                    StarInterstitialAds.SendPlacement_InsufficientFundsHC();

                gtStaticComponent<StarDialogManager>.Instance.SetupDialogOutOfCurrency(new ChatCostItem(cost, amount), value);
            }

            return false;
        }
        else if ((value - amount) < 0)
        {
            return false;
        }

        return true;
    }

    public void ShowContactsWindow(object clickedObj)
    {
        // Finds the HUD object by name; the dialog stays open when that object is missing.
        GameObject alertsObject = GameObject.Find("BottomHudObject");

        if (alertsObject != null)
        {
            StarBottomRightHud hudScript = alertsObject.GetComponent<StarBottomRightHud>();

            if (hudScript != null)
                hudScript.OnContactsFull();
            
            gtStaticComponent<StarDialogManager>.Instance.Hide();
        }
    }

    public void SpendCost(ChatCostItem cost, Transform origin = null)
    {
        SpendCost(cost.costName, cost.costValue, origin);
    }
    public void SpendCost(RewardCurrency cost)
    {
        SpendCost(cost.currencyType, (int)cost.amount);
    }
    /// <summary>
    /// Non-positive amounts are ignored; an unknown type leaves the name empty, and the string
    /// overload then returns without spending.
    /// </summary>
    public void SpendCost(int costType, int amount, Transform origin = null)
    {
        if (amount <= 0)
            return;

        string cost = string.Empty;
        for (int i = 0; i < StarGameManager.Instance.currencyTypes.Length; ++i)
        {
            if (gtHelpers.Hash(StarGameManager.Instance.currencyTypes[i]) == costType)
            {
                cost = StarGameManager.Instance.currencyTypes[i];
                break;
            }
        }
        SpendCost(cost, amount, origin);
    }

    /// <summary>
    /// No balance check is made here, so callers check with CheckCost first; without it a balance
    /// can drop below zero.
    /// </summary>
    public void SpendCost(string costName, int amount, Transform origin = null)
    {
        if (amount <= 0)
            return;

        if (string.IsNullOrEmpty(costName))
        {
            return;
        }

        switch (costName)
        {
            case "cash":
                m_Cash = m_Cash - amount;
                // Cash spending raises two events: a weekend-event request carrying the amount and
                // origin, and a plain cash-spent event.
                gtGameManager.instance.EventHandler.Raise(new gtEvent(EWeekendEventFlags.OnCashSpend, new EventDooberRequest(amount, origin)));
                gtGameManager.instance.EventHandler.Raise(new gtEvent(CashSpendEvent.OnCashSpend, amount));
                break;
            case "prem":
                StarGameManager.Instance.DemandSave(false);
                m_Prem = m_Prem - amount;
                gtGameManager.instance.EventHandler.Raise(new gtEvent(EWeekendEventFlags.OnPremSpend, new EventDooberRequest(amount, origin)));
                break;
            case "tc":
                m_ThirdCurrency -= amount;
                break;
            case "energy":
                m_CurEnergy = m_CurEnergy - amount;
                // A save is requested when energy reaches exactly 0.
                if (m_CurEnergy == 0)
                {
                    StarGameManager.Instance.DemandSave(false);
                }
                gtGameManager.instance.EventHandler.Raise(new gtEvent(EWeekendEventFlags.OnEnergySpend, new EventDooberRequest(amount, origin)));

                // Energy spending also queues a script trigger with the amount as text.
                if (ScriptManager.Instance != null)
                {
                    ScriptManager.Instance.QueueScriptTrigger(ScriptManager.TriggerType.OnEnergySpent, amount.ToString());
                }
                break;
            case "contact":
                m_OpenContacts -= amount;
                break;
        }
    }

    /// <summary>
    /// Replaces the balance instead of adding to it. It covers inspiration, which CheckCost and
    /// SpendCost do not, and not contacts; unknown types are ignored.
    /// </summary>
    public void SetCurrency(int costType, int amount)
    {
        string cost = string.Empty;
        for (int i = 0; i < StarGameManager.Instance.currencyTypes.Length; ++i)
        {
            if (gtHelpers.Hash(StarGameManager.Instance.currencyTypes[i]) == costType)
            {
                cost = StarGameManager.Instance.currencyTypes[i];
                break;
            }
        }

        if (string.IsNullOrEmpty(cost))
            return;

        switch (cost)
        {
            case "cash":
                m_Cash = amount;
                break;
            case "prem":
                StarGameManager.Instance.DemandSave(false);
                m_Prem = amount;
                break;
            case "tc":
                m_ThirdCurrency = amount;
                break;
            case "energy":
                m_CurEnergy = amount;
                break;
            case "inspiration":
                m_CurInsp = amount;
                string value = "inspiration_full";
                // Keeps "inspiration_full" in step: 1 once the value reaches the goal, 0
                // otherwise.
                gtVariableTable.SetValue(value, (m_CurInsp >= m_GoalInsp) ? 1 : 0);
                break;
        }
    }

    /// <summary>
    /// Adds to the named value; unknown names do nothing. XP goes through AddXP so the level can
    /// rise, and style is added on top of m_CurStyle until UpdateStyle recalculates it.
    /// </summary>
    public void Reward(string RewardType, int RewardValue)
    {
        switch (RewardType)
        {
            case "cash":
                m_Cash = m_Cash + RewardValue;
                break;
            case "prem":
                StarGameManager.Instance.DemandSave(false);
                m_Prem = m_Prem + RewardValue;
                break;
            case "tc":
                m_ThirdCurrency = m_ThirdCurrency + RewardValue;
                break;
            case "inspiration":
                m_CurInsp = m_CurInsp + RewardValue;
                string value = "inspiration_full";
                gtVariableTable.SetValue(value, (m_CurInsp >= m_GoalInsp) ? 1 : 0);
                // The full-inspiration trigger fires on every reward that leaves inspiration at or
                // above the goal; ScriptManager.Instance must exist for this case.
                if (m_CurInsp >= m_GoalInsp)
                    ScriptManager.Instance.QueueScriptTrigger(ScriptManager.TriggerType.OnInspirationFull);
                break;
            case "xp":
                AddXP(RewardValue);
                break;
            case "energy":
                m_CurEnergy = m_CurEnergy + RewardValue;
                break;
            case "project":
                // Credits the amount to the currently active project.
                gtStaticComponent<ProjectManager>.Instance.RewardCollected(gtStaticComponent<ProjectManager>.Instance.CurrActiveProject, RewardValue);
                break;
            case "style":
                m_CurStyle += RewardValue;
                break;
            case "eventreward":
                if (TelrotecEventManager.Instance != null)
                {
                    TelrotecEventManager.Instance.OnCollectEventReward(RewardValue);
                    break;
                }
                break;
        }
    }

    /// <summary>
    /// Float amounts are cast to int, so 2.9 cash gives 2, while fame keeps its fraction.
    /// crewRelationship does nothing and any type not listed throws ArgumentOutOfRangeException.
    /// </summary>
    public void Reward(RewardAmountsManager.RewardTypes RewardType, float amount)
    {
        switch (RewardType)
        {
            case RewardAmountsManager.RewardTypes.cash:
                Reward("cash", (int)amount);
                break;
            case RewardAmountsManager.RewardTypes.xp:
                AddXP((int)amount);
                break;
            case RewardAmountsManager.RewardTypes.crowns:
                Reward("prem", (int)amount);
                break;
            case RewardAmountsManager.RewardTypes.fame:
                AddFame(amount);
                break;
            case RewardAmountsManager.RewardTypes.energy:
                Reward("energy", (int)amount);
                break;
            case RewardAmountsManager.RewardTypes.crewRelationship:
                break;
            case RewardAmountsManager.RewardTypes.project:
                // Project rewards here raise a progress event instead of calling ProjectManager as
                // the string overload does.
                gtGameManager.instance.EventHandler.Raise(new gtEvent(EProjectStatusUpdate_Type.ProjectProgressAdded, amount));
                break;
            case RewardAmountsManager.RewardTypes.WkEvent:
                if (TelrotecEventManager.Instance != null)
                {
                    TelrotecEventManager.Instance.OnCollectEventReward((int)amount);
                }
                break;
            default:
                throw new ArgumentOutOfRangeException();
        }
    }

    /// <summary>
    /// Adds to the matching counter and pushes the new count to the variable table; types not
    /// listed change nothing.
    /// </summary>
    public void GiveConsumable(StarConsumableManager.ConsumableType consumable, int count)
    {
        switch (consumable)
        {
            case StarConsumableManager.ConsumableType.Date:
                m_NumConsumeDate += count;
                break;
            case StarConsumableManager.ConsumableType.Hangout:
                m_NumConsumeHang += count;
                break;
            case StarConsumableManager.ConsumableType.Professional:
                m_NumConsumeProf += count;
                break;
            case StarConsumableManager.ConsumableType.Promotional:
                m_NumConsumePromo += count;
                break;
        }

        UpdateConsumableCount(consumable);
    }

    public void UseConsumable(StarConsumableManager.ConsumableType consumable)
    {
        // The guard reads the raw stored count, indexed by the enum's value, rather than the
        // checked property used by the decrement below.
        if (m_PlayerData.saveData.numConsumables[(int) consumable] <= 0)
        {
            return;
        }

        switch (consumable)
        {
            case StarConsumableManager.ConsumableType.Date:
                m_NumConsumeDate--;
                break;
            case StarConsumableManager.ConsumableType.Hangout:
                m_NumConsumeHang--;
                break;
            case StarConsumableManager.ConsumableType.Professional:
                m_NumConsumeProf--;
                break;
            case StarConsumableManager.ConsumableType.Promotional:
                m_NumConsumePromo--;
                break;
        }

        UpdateConsumableCount(consumable);
    }

    public int NumConsumables(StarConsumableManager.ConsumableType cType)
    {
        // Reads the raw stored count without the hash check the consumable properties make.
        return m_PlayerData.saveData.numConsumables[(int) cType];
    }

    //internal player function for actual fan count increases
    private void AddFans(int newFans)
    {
        // The count is not saved, and SetFans later replaces it with the value derived from fame.
        m_CurFans += newFans;
        gtEvent fansUpStringEvent = new gtEvent(ECurrencyUpdate_Type.Fans, m_CurFans);
        gtGameManager.instance.EventHandler.Raise(fansUpStringEvent);
    }

    private void SetFans()
    {
        // Fans are derived from fame, discarding any added through AddFans.
        m_CurFans = StarUtilities.GetNumFans(m_CurFame);
        gtEvent fansUpStringEvent = new gtEvent(ECurrencyUpdate_Type.Fans, m_CurFans);
        gtGameManager.instance.EventHandler.Raise(fansUpStringEvent); 
    }
    /// <summary>
    /// RankUp fires only when the rank index rises and passes the highest rank ever reached. With a
    /// highest rank of 3, moving from rank 2 to 3 does nothing and from 3 to 4 calls RankUp(4); a
    /// jump from 2 to 5 calls RankUp(5) once.
    /// </summary>
    public void AddFame(float newFame)
    {
        int prevRankIndex = StarUtilities.GetPreviousFameRankIndex(m_CurFame);
        m_CurFame = m_CurFame + newFame;
        SetFans();
        int newRankIndex = StarUtilities.GetPreviousFameRankIndex(m_CurFame);
        if (prevRankIndex < newRankIndex && newRankIndex > m_HighestRankAchieved)
        {
            RankUp(newRankIndex);
        }
    }

    //generic xp function for all non project functionality
    public void AddXP(int p_NewXP)
    {
        // XP stops accumulating at the maximum level.
        if (m_CurLevel >= m_MaxLevel)
        {
            return;
        }

        m_CurXP = m_CurXP + p_NewXP;
        // At most one level is gained per call. With a goal of 100, 90 XP and a gain of 250, XP
        // becomes 340, LevelUp removes 100, and the remaining 240 waits for the next AddXP call to
        // level again.
        if (m_CurXP >= m_GoalXP)
        {
            LevelUp(m_CurLevel + 1);
        }
    }

    //internal Player function for actually calling the rank up events from StarPlayerInfo
    public void RankUp(int p_NewRank)
    {
        // Sound errors are swallowed so the rank change still completes.
        try
        {
            StarSFXManager.TriggerSFX(sfxTriggerEvent.OnRankUp);
        }
        catch (Exception) { }

        //analytics RankUpEvent
        FameRankData.RankInfo info = StarUtilities.FameData.GetRankInfo(p_NewRank);
        // Analytics receives the rank index minus one.
        StarAnalyticsEvents.FameUpEvent(p_NewRank - 1);

        //player_rank_name
        gtVariableTable.SetString("player_rank_name", info.rankName);

        //player_rank_letter
        gtVariableTable.SetString("player_rank_letter", info.letterRank);

        // Setting this updates the guard hash and marks the save, and AddFame compares against it
        // before awarding another rank.
        m_HighestRankAchieved = p_NewRank;

        DialogPopupsController.RankUpDialogData rankPacket = new DialogPopupsController.RankUpDialogData();

        rankPacket.title = gtVariableTable.FillInString(info.rankupTitle);
        rankPacket.text = gtVariableTable.FillInString(info.rankupBody);
        // The dialog packet carries the rank's cash and premium rewards for display.
        rankPacket.cashReward = info.rewardCash;
        rankPacket.premReward = info.rewardPremium;
        
        gtGameManager.instance.EventHandler.Raise(new gtEvent(EDialogPopups.RankedUp, rankPacket));

        StarGameManager.Instance.DemandSave();
    }

    //internal Player function for actually calling the level up events from StarPlayerInfo
    public void LevelUp(int p_NewLvl)
    {
        try
        {
            StarSFXManager.TriggerSFX(sfxTriggerEvent.OnLevelUp);
        }
        catch (Exception) {}

        // As in Setup, the caps of level n come from row n - 1 and the XP goal at level n from row
        // n. The rows are read before m_CurLevel changes, so going from level 3 to 4 takes the
        // caps from row 3 and the new goal from row 4.
        m_MaxEnergy = levelData.levels[m_CurLevel].energyCap;
        gtEvent maxEnergyEvent = new gtEvent(ECurrencyUpdate_Type.MaxEnergy, m_MaxEnergy);
        gtGameManager.instance.EventHandler.Raise(maxEnergyEvent);

        // Energy becomes at least the new cap, keeping any amount already above it.
        m_CurEnergy = Mathf.Max(m_MaxEnergy, m_CurEnergy);

        // Leftover XP carries over into the new level.
        m_CurXP -= m_GoalXP;

        // At the last level the XP goal keeps its old value.
        if (m_CurLevel + 1 < m_MaxLevel)
        {
            m_GoalXP = levelData.levels[m_CurLevel + 1].xpReq;

        }

        m_GoalInsp = levelData.levels[m_CurLevel].inspirationCap;

        //analytics LevelUpEvent
        StarAnalyticsEvents.LevelUpEvent(p_NewLvl);

        m_CurLevel = p_NewLvl;
        gtVariableTable.SetString(gtHelpers.Hash("player_level"), "" + m_CurLevel);

        // The store unlock checks run after the new level is stored, so they see it.
        gtGameManager.instance.EventHandler.RaiseEvent(EStoreItemUnlock.OnCheckNewClothingItems);
        gtGameManager.instance.EventHandler.RaiseEvent(EStoreItemUnlock.OnCheckNewCribItems);

        StarGameManager.Instance.DemandSave();
    }

    public static StarPlayerInfo Instance
    {
        get { return s_PIInstance; }
    }

    public static bool Exists
    {
        get { return s_PIInstance != null; }
    }

    /// <summary>
    /// The first instance wins. A later one on another GameObject destroys that whole object at
    /// once; a second component on the same object stays but is not registered.
    /// </summary>
    public void Awake()
    {
        if (s_PIInstance != null)
        {
            if (s_PIInstance.gameObject != gameObject)
            {
                DestroyImmediate(gameObject);
            }
            return;
        }
        s_PIInstance = this;
    }

    /// <summary>
    /// Order matters here: player data loads before anything reading gender or level, DefinedColors
    /// loads before the clothing save because Customization.SetColor reads it, and the crib room
    /// manager exists before the furniture inventory maps names to ids.
    /// </summary>
    public void Setup()
    {
        // Reset even outside play mode, where the rest of setup is skipped.
        m_ElapsedTime = 0;
        if (!Application.isPlaying)
        {
            return;
        }

        levelData = new LevelData();
        levelData.LoadFromCSV("CSV/level_data");
        chatEmoteData = new ChatEmoteData();
        chatEmoteData.LoadFromCSV("CSV/chat_emote_data");
        cribSceneData = new CribSceneData();
        cribSceneData.LoadFromCSV("CSV/crib_scene_data");
        publicChatSceneData = new PublicChatSceneData();
        publicChatSceneData.LoadFromCSV("CSV/public_chat_scene_data");
        blackListData = new BlackListData();
        blackListData.LoadFromCSV("CSV/black_list_data");
        restrictedNamesData = new RestrictedNamesData();
        restrictedNamesData.LoadFromCSV("CSV/restricted_names_data");

        // Fame ranks are static and loaded only once per run.
        if (StarUtilities.FameData == null)
        {
            StarUtilities.FameData = new FameRankData();
            StarUtilities.FameData.LoadFromCSV("CSV/fame_ranks");
        }

        DefinedColors = Resources.Load<DefinedColors>("Clothing/DefinedColors");

        if (StarGameManager.Instance != null && StarGameManager.Instance.EventHandler != null)
        {
            // OnSceneChange is registered here but ignores events until PlayerSetup turns true at
            // the end of this method.
            StarGameManager.Instance.EventHandler.AddCallback(ESceneTransition_Type.FadeInComplete, OnSceneChange);
        }

        SetupPlayerInfo();
        SetupProjectData();

        // The clothing store model gets the negated saved gender flag, so player data has to be
        // loaded before this line.
        storeData = new ClothingStoreDataModel(!m_isBoy);
        colorStoreData = new ColorStoreDataModel(DefinedColors, false);
        brandData = new BrandDataModel();

        SetupClothingData();
        SetupStoreSaveData();
        SetupCribData();

        if (StarCribRoomManager.Instance == null)
        {
            StarCribRoomManager.Init();
        }
        SetupFurnitureInventory();

        // A level of 0 marks a new player, who starts at level 1 with full energy taken from row
        // 0's cap.
        if (m_CurLevel == 0)
        {
            // brand new player
            m_MaxEnergy = levelData.levels[m_CurLevel].energyCap;
            m_CurEnergy = m_MaxEnergy;
            m_CurLevel = 1;
        }
        else
        {
            // A returning player keeps saved energy; only the cap is read, from the row for the
            // current level.
            m_MaxEnergy = levelData.levels[m_CurLevel - 1].energyCap;
        }

        // Copies the PlayerPrefs flag "userCreated", defaulting to 0.
        gtVariableTable.SetValue("user_created", PlayerPrefs.GetInt("userCreated", 0));

        UpdateStyle();

        // The maximum level is the number of table rows; the XP goal is set only below it.
        m_MaxLevel = levelData.levels.Count;
        if (m_MaxLevel > m_CurLevel)
        {
            m_GoalXP = levelData.levels[m_CurLevel].xpReq;
        }
        m_GoalInsp = levelData.levels[m_CurLevel - 1].inspirationCap;

        SetStartUpStringsAndReqs();
        SetPlayerReqAndStrings();

        m_CurFans = StarUtilities.GetNumFans(m_CurFame);
        // PlayerSetup gates Update and OnSceneChange.
        PlayerSetup = true;
    }

    public bool PlayerCreated()
    {
        return PlayerSetup;
    }

    // refills energy over time
    private void Update()
    {
        if (!PlayerSetup)
        {
            return;
        }

        // An m_EnergyTime of 0 means the refill timer is idle; it starts once energy drops below
        // the cap.
        if (m_EnergyTime == 0)
        {
            if (m_CurEnergy < m_MaxEnergy)
            {
                m_EnergyTime = gtTimer.CurrentRealTime;
            }
        }
        else
        {
            m_ElapsedTime = (uint)(gtTimer.CurrentRealTime - m_EnergyTime);
            // Energy is granted only after strictly more than one interval has passed, in whole
            // intervals. With 180 seconds per point and 400 elapsed, 2 points are added and the
            // start time moves forward 360 seconds, keeping the other 40 toward the next point.
            if (m_ElapsedTime > m_TimePerEnergy)
            {
                uint energyGained = m_ElapsedTime / (uint)m_TimePerEnergy;
                // If energy is already at or above the cap once an interval passes, the timer just
                // stops.
                if (m_CurEnergy >= m_MaxEnergy)
                {
                    m_EnergyTime = 0;
                    m_ElapsedTime = 0;
                }
                else if (m_CurEnergy + (int)energyGained <= m_MaxEnergy)
                {
                    m_CurEnergy += (int)energyGained;
                    if (m_CurEnergy < m_MaxEnergy)
                    {
                        m_EnergyTime += (uint)((int)energyGained * m_TimePerEnergy);
                    }
                    else
                    {
                        m_EnergyTime = 0;
                        m_ElapsedTime = 0;
                    }
                }
                else
                {
                    // A gain that would pass the cap fills energy to the cap and stops the timer.
                    m_CurEnergy = m_MaxEnergy;
                    m_EnergyTime = 0;
                    m_ElapsedTime = 0;
                }
            }
        }
    }

    void OnLevelWasLoaded(int level)
    {
    }

    /// <summary>
    /// Stores gender and its variable; the pronoun strings are set only in
    /// SetStartUpStringsAndReqs, so they keep the old gender until that runs again.
    /// </summary>
    public void SetGender(bool newGender)
    {
        m_isBoy = newGender;
        gtVariableTable.SetValue("is_boy", newGender == true ? 1 : 0);
    }

    public void SetName(string firstName, string lastName)
    {
        // Only the first-name setter marks the save; assigning both here gets both written.
        m_CharacterFirstName = firstName;
        m_CharacterLastName = lastName;

        // Listeners are notified after both names are stored.
        OnNameChanged.Invoke();
    }

    public void SetMotto(string motto)
    {
        m_CurMotto = motto;
    }

    public void SetAboutMe(string aboutMe)
    {
        m_CurAboutMe = aboutMe;
    }

    /// <summary>
    /// Plain field that is not saved; CheckCost reads it and SpendCost reduces it.
    /// </summary>
    public void SetOpenContactSlots(int OpenSlots)
    {
        m_OpenContacts = OpenSlots;
    }

    /// <summary>
    /// With no scene name given the current location's scene is used; a scene counts as outside
    /// when it is in the "travel_screen:name" list.
    /// </summary>
    public bool IsLocationOutside(string sceneName = null)
    {
        if (sceneName == null && gtGameManager.currentLocation != null)
            sceneName = gtGameManager.currentLocation.SceneName;
        
        pellaNo.Manager.SList locList = pellaNo.gtVariableTable.ListManager.GetList(gtHelpers.Hash("travel_screen:name"));
        for(int i = 0, cnt = locList.numItems; i < cnt; ++i) {       
           if (sceneName == locList[i])
               return true;
        }
        
        return false;
    }

    public GameObject m_CurrentMarker;
    /// <summary>
    /// Returns the first marker with this exact name, or null.
    /// </summary>
    GameObject FindPlayerMarker(string markerName, GameObject[] markerList)
    {
        for (int i = 0; i < markerList.Count(); ++i)
        {
            if (markerList[i].name == markerName)
            {
                return markerList[i];
            }
        }
        return null;
    }

    public bool IsPlayerMarker(GameObject marker)
    {
        // ReferenceEquals skips Unity's overloaded equality, so a destroyed marker still matches
        // itself here.
        if (System.Object.ReferenceEquals(marker, m_CurrentMarker))
        {
            return true;
        }
        return false;
    }

    private bool PlayerSetup = false;
    public bool SyncProfile = false;
    public void ReplacePlayer()
    {
        
    }

    /// <summary>
    /// Ignored until setup finishes.
    /// </summary>
    public void OnSceneChange(gtEvent fadeOutEvt = null)
    {
        if (!PlayerSetup)
        {
            return;
        }
        
        string inspStr = "inspiration_full";
        gtVariableTable.SetValue(inspStr, m_CurInsp >= m_GoalInsp ? 1 : 0);

        if (m_CurInsp >= m_GoalInsp)
            ScriptManager.Instance.QueueScriptTrigger(ScriptManager.TriggerType.OnInspirationFull);



        // A new song quest starts only when inspiration is full and no song loop is active or
        // starting; StartSongQuest sets the start flag, so later scene changes do not start
        // another until songLoopStart and FinishSongLoop bring both flags back to 0.
        if (m_CurInsp >= m_GoalInsp && gtVariableTable.GetValue("song_loop_active") == 0
             && gtVariableTable.GetValue("song_loop_start") == 0)
        {
            StartSongQuest();
        }

        if (m_SongInfo.Count > 0)
        {
            // Range with integer bounds excludes the upper bound, so any index from 0 to Count - 1
            // can be picked.
            int rand = UnityEngine.Random.Range(0, m_SongInfo.Count);
            gtVariableTable.SetString(gtHelpers.Hash("random_song_title"), m_SongInfo[rand].SongName);
            gtVariableTable.SetString(gtHelpers.Hash("random_song_genre1"), m_SongInfo[rand].SongDescription1);
            gtVariableTable.SetString(gtHelpers.Hash("random_song_genre2"), m_SongInfo[rand].SongDescription2);            
        }

        SetPlayerReqAndStrings();

        gtSingleton<StarChatUIManager>.Instance.RefreshChatWindows();
    }

    /// <summary>
    /// Each case pushes the count of its own type.
    /// </summary>
    private void UpdateConsumableCount(StarConsumableManager.ConsumableType consumeType)
    {
        switch (consumeType)
        {
            case StarConsumableManager.ConsumableType.Date:
                gtVariableTable.SetValue("consumable_count_date", m_NumConsumeDate);
                break;
            case StarConsumableManager.ConsumableType.Hangout:
                gtVariableTable.SetValue("consumable_count_hangout", m_NumConsumeHang);
                break;
            case StarConsumableManager.ConsumableType.Professional:
                gtVariableTable.SetValue("consumable_count_prof", m_NumConsumeProf);
                break;
            case StarConsumableManager.ConsumableType.Promotional:
                gtVariableTable.SetValue("consumable_count_promo", m_NumConsumePromo);
                break;
        }
    }

    private void UpdateConsumableCounts()
    {
        // Pushes all four counters at once, where UpdateConsumableCount pushes one.
        gtVariableTable.SetValue("consumable_count_hangout", m_NumConsumeHang);
        gtVariableTable.SetValue("consumable_count_date", m_NumConsumeDate);
        gtVariableTable.SetValue("consumable_count_prof", m_NumConsumeProf);
        gtVariableTable.SetValue("consumable_count_promo", m_NumConsumePromo);
    }

    //to be called after we load the players info for the first time
    //sets all initial variable information for the player as well as their gain/loss requirements to maintain balance
    public void SetPlayerReqAndStrings()
    {
        //rank and level init
        FameRankData.RankInfo rankInfo = StarUtilities.FameData.GetRankInfo(m_HighestRankAchieved);
        gtVariableTable.SetString("player_rank_name", rankInfo.rankName);
        gtVariableTable.SetString("player_rank_letter", rankInfo.letterRank);
        gtVariableTable.SetString(gtHelpers.Hash("player_level"), "" + m_CurLevel);
        gtVariableTable.SetString(gtHelpers.Hash("player_fans"), "" + m_CurFans);

        //names and song names
        gtVariableTable.SetString(gtHelpers.Hash("avatar_first_name"), m_CharacterFirstName);
        gtVariableTable.SetString(gtHelpers.Hash("avatar_last_name"), m_CharacterLastName);
        // The short name variable uses the first name only.
        gtVariableTable.SetString(gtHelpers.Hash("avatar_name"), m_CharacterFirstName);
        //set song titles from old var
        gtVariableTable.SetString(gtHelpers.Hash("first_song_title"), m_FirstRap);
        gtVariableTable.SetString(gtHelpers.Hash("last_song_title"), m_LastRap);
        gtVariableTable.SetString(gtHelpers.Hash("pending_song_title"), m_PendingRap);

        //inspiration check
        string value = "inspiration_full";
        gtVariableTable.SetValue(value, m_CurInsp >= m_GoalInsp ? 1 : 0);

        gtVariableTable.SetValue("amt_cash", m_Cash);

        //player data - not super necessary since we can use gtvartable magic and grab them straight from the playerpref object
        gtVariableTable.SetValue("cur_level", m_CurLevel);
        gtVariableTable.SetValue("fan_count", m_CurFans);

        // The current song's title is used when it has one, otherwise the latest stored rap's
        // title; with neither, the variable keeps its old value.
        if (GetCurrentSong() != null && !string.IsNullOrEmpty(GetCurrentSong().SongName))
            gtVariableTable.SetString("current_song_title", GetCurrentSong().SongName);
        else if (Instance.GetMostRecentStoredRap() != null)
            gtVariableTable.SetString("current_song_title", Instance.GetMostRecentStoredRap().title);

        UpdateConsumableCounts();
    }

    /// <summary>
    /// Must run after player data loads, since every pronoun string depends on the saved gender.
    /// </summary>
    public void SetStartUpStringsAndReqs()
    {
        //general
        gtVariableTable.SetValue("is_boy", m_isBoy == true ? 1 : 0);
        // Each pronoun gets a capitalised and a lower-case variable, filled from the localized
        // strings for the chosen gender.
        gtVariableTable.SetString("He", m_isBoy == true ? gtVariableTable.GetString("player_string_he_up") : gtVariableTable.GetString("player_string_she_up"));
        gtVariableTable.SetString("he", m_isBoy == true ? gtVariableTable.GetString("player_string_he") : gtVariableTable.GetString("player_string_she"));
        gtVariableTable.SetString("His", m_isBoy == true ? gtVariableTable.GetString("player_string_his_up") : gtVariableTable.GetString("player_string_hers_up"));
        gtVariableTable.SetString("his", m_isBoy == true ? gtVariableTable.GetString("player_string_his") : gtVariableTable.GetString("player_string_hers"));
        gtVariableTable.SetString("Him", m_isBoy == true ? gtVariableTable.GetString("player_string_him_up") : gtVariableTable.GetString("player_string_her_up"));
        gtVariableTable.SetString("him", m_isBoy == true ? gtVariableTable.GetString("player_string_him") : gtVariableTable.GetString("player_string_her"));

        SetCompleteProjectVars();

        if (GetCurrentSong() != null)
            GetCurrentSong().SetSongVars();
    }

    //public so all other scripts can use it to determine positioning, due to LateUpdate it will be the absolute correct position of the player
    public Vector3 GetPlayerPosition()
    {
        if (m_CurrentMarker == null)
        {
            return Vector3.zero;
        }
        return m_CurrentMarker.transform.position;
    }

    //public so all other scripts can use it to determine whether the player is facing right or left
    public int GetPlayerDirection()
    {
        // Returns 0 when there is no marker or its x scale is 0, otherwise 1 or -1 from the sign
        // of that scale.
        if (m_CurrentMarker == null || m_CurrentMarker.transform.localScale.x == 0)
        {
            return 0;
        }
        return m_CurrentMarker.transform.localScale.x > 0 ? 1 : -1;
    }

    /// <summary>
    /// These ContextMenu entries appear in the component's menu in the Unity inspector and call the
    /// same methods gameplay uses.
    /// </summary>
    [UnityEngine.ContextMenu("Test Add Cash")]
    void TestAddCash()
    {
        // SetCurrency replaces the balance, so this sets cash to 1000 rather than adding it.
        SetCurrency(gtHelpers.Hash("cash"), 1000);
    }

    [UnityEngine.ContextMenu("Test Add Fans")]
    public void TestAddFans()
    {
        AddFans(1000);
    }

    [UnityEngine.ContextMenu("Test Add Fame")]
    public void TestAddFame()
    {
        AddFame(2);
    }

    [UnityEngine.ContextMenu("Test Subtract Energy")]
    void TestSubtractEnergy()
    {
        SpendCost(gtHelpers.Hash("energy"), 2);
    }

    [UnityEngine.ContextMenu("Test Add Level")]
    void TestAddStreetCred()
    {
        // Calls LevelUp directly, skipping the XP goal check in AddXP.
        LevelUp(m_CurLevel + 1);
    }

    [UnityEngine.ContextMenu("Test Add XP")]
    void TestAddXP()
    {
        AddXP(2);
    }

    [UnityEngine.ContextMenu("Test Add Premium")]
    void TestAddPrem()
    {
        Reward("prem", 5);
    }

    [UnityEngine.ContextMenu("Test Add Inspiration")]
    void TestAddInspr()
    {
        Reward("inspiration", 1);
    }

    [UnityEngine.ContextMenu("Test Fill Inspiration")]
    void TestFillInspr()
    {
        Reward("inspiration", 25);
    }

    [UnityEngine.ContextMenu("Test Change Record to On")]
    void TestChangeRecordingOn()
    {
        gtVariableTable.SetValue("recording_started", 1);
    }

    [UnityEngine.ContextMenu("Test Change Record to OFF")]
    void TestChangeRecordingOFF()
    {
        gtVariableTable.SetValue("recording_started", 0);
    }

    [UnityEngine.ContextMenu("Test Change pause gane")]
    void PauseGame()
    {
        UnityEngine.Time.timeScale = 0;
    }

    [UnityEngine.ContextMenu("Test Change unpause")]
    void UnPause()
    {
        UnityEngine.Time.timeScale = 1;
    }

    public void SetHintText(string p_Hint)
    {
        // The setter marks the player data for saving.
        m_TipBarText = p_Hint;
    }

    public DateTime GetHuntAndPeckCooldown(string objectName)
    {
        // The key hashes the scene name and object name together, so the same object name in two
        // scenes has separate cooldowns; gtGameManager.currentLocation must be set.
        int hashValue = gtHelpers.Hash(gtGameManager.currentLocation.SceneName + objectName);

        if (m_PlayerData.m_HuntAndPecks.Contains(hashValue))
            return m_PlayerData.m_HuntAndPecks[hashValue];
        // MinValue means the object was never used.
        return DateTime.MinValue;
    }

    public void SetHuntAndPeckCooldown(string objectName)
    {
        int hashValue = gtHelpers.Hash(gtGameManager.currentLocation.SceneName + objectName);

        if (m_PlayerData.m_HuntAndPecks.Contains(hashValue))
            m_PlayerData.m_HuntAndPecks[hashValue] = gtHelpers.GetCurrentTimeDateTime();
        else
            m_PlayerData.m_HuntAndPecks.Add(hashValue, gtHelpers.GetCurrentTimeDateTime());
    }

    /// <summary>
    /// Null before player data exists.
    /// </summary>
    public List<string> LocalFriendPlayerZenmetorIDs { get { return m_PlayerData != null ? m_PlayerData.m_LocalFriendPlayerIds : null; } }
    public void AddLocalFriendPlayerId(string friendZenmetorID)
    {
        // Empty ids and ids already listed are ignored; a new one triggers a save.
        if (string.IsNullOrEmpty(friendZenmetorID))
            return;

        if (m_PlayerData.m_LocalFriendPlayerIds.Contains(friendZenmetorID) == false)
        {
            m_PlayerData.m_LocalFriendPlayerIds.Add(friendZenmetorID);
            StarGameManager.Instance.DemandSave();
        }
    }

    /// <summary>
    /// Ignores an id already blocked. The list goes into the save message at the next
    /// PlayerSaveData.Save, and nothing here requests that save.
    /// </summary>
    public void BlockPlayerId(string zenmetorID)
    {
        if(!m_PlayerData.m_BlockedPlayerIds.Contains(zenmetorID))
        {
            m_PlayerData.m_BlockedPlayerIds.Add(zenmetorID);
        
            StarAnalyticsEvents.PlayerBlockedEvent(zenmetorID);
        }
    }

    public void UnblockPlayerId(string id)
    {
        // Removes the first occurrence only.
        m_PlayerData.m_BlockedPlayerIds.Remove(id);
    }

    public bool IsBlockedPlayerId(string id)
    {
        if (m_PlayerData.m_BlockedPlayerIds.Contains(id) == false)
            return false;

        return true;
    }

    public List<string> BlockedPlayers { get { return m_PlayerData != null ? m_PlayerData.m_BlockedPlayerIds : null; } }

    public void BlockRap(string rapId)
    {
        if (string.IsNullOrEmpty(rapId))
        {
            return;
        }

        // Blocked raps are kept directly in the save message without marking it for saving.
        if (m_PlayerData.saveData.blockedRaps.Contains(rapId) == false)
        {
            m_PlayerData.saveData.blockedRaps.Add(rapId);
        }
    }

    public bool IsRapBlocked(string rapId)
    {
        if (string.IsNullOrEmpty(rapId))
        {
            return false;
        }

        return m_PlayerData.saveData.blockedRaps.Contains(rapId);
    }    

    /// <summary>
    /// Also clears the private message history with that player when the history singleton exists,
    /// then requests a save.
    /// </summary>
    public void RemoveFriend(string id)
    {
        m_PlayerData.m_LocalFriendPlayerIds.Remove(id);

        if (gtSingleton<StarPrivateMessagingHistory>.Instance != null)
            gtSingleton<StarPrivateMessagingHistory>.Instance.ClearMessagingHistoryForPlayer(id);

        StarGameManager.Instance.DemandSave(true);
    }

    public bool IsFriendPlayerId(string id)
    {
        // A player counts as a friend when listed locally or in StarFindIDProcess's friend id
        // list.
        if (m_PlayerData.m_LocalFriendPlayerIds.Contains(id) == false && StarFindIDProcess.facebookFriendZenmetorIDs.Contains(id) == false)
            return false;
        return true;
    }

    public bool AreCibsLockedForFTUE()
    {
        // A flag of 0 means crib chat is still locked.
        return gtVariableTable.GetValue("chat_cribs_unlocked") == 0;
    }

    /// <summary>
    /// Clears every locked crib id at once without raising OnCribUnlocked.
    /// </summary>
    public void UnlockCribChat()
    {
        gtVariableTable.SetValue("chat_cribs_unlocked", 1);
        if (m_PlayerData != null)
        {
            m_PlayerData.m_LocalLockedCribIDs.Clear();
        }
        StarGameManager.Instance.DemandSave();
    }

    /// <summary>
    /// With no player data every crib counts as locked.
    /// </summary>
    public bool IsCribLocked(int cribID) { return ((m_PlayerData != null) ? m_PlayerData.m_LocalLockedCribIDs.Contains(cribID) : true); }
    public List<int> LockedCribs { get { return m_PlayerData != null ? m_PlayerData.m_LocalLockedCribIDs : null; } }
    /// <summary>
    /// Negative ids are ignored, and OnCribLocked fires only when the id was not already locked.
    /// </summary>
    public void LockCrib(int cribID)
    {
        if (cribID < 0)
            return;

        if ((m_PlayerData.m_LocalLockedCribIDs.Contains(cribID) == false))
        {
            m_PlayerData.m_LocalLockedCribIDs.Add(cribID);
            OnCribLocked.Invoke();
            return;
        }
    }

    public void UnlockCrib(int cribID)
    {
        if (cribID < 0)
            return;

        // OnCribUnlocked fires only when the id was locked.
        if (m_PlayerData.m_LocalLockedCribIDs.Contains(cribID))
        {
            m_PlayerData.m_LocalLockedCribIDs.Remove(cribID);
            OnCribUnlocked.Invoke();
            return;
        }
    }

    public bool HasStartedStoryMode()
    {
        return gtVariableTable.GetValue("has_started_story_mode") == 1;
    }
    public void SetStartedStoryMode()
    {
        StarAnalyticsEvents.StoryTutorialStartEvent();
        gtVariableTable.SetValue("has_started_story_mode", 1);
    }

    public PlayerSave.RapData GetStoredRap(int index)
    {
        // Out-of-range indexes, including -1 for an empty list, return null.
        if (index >= 0 && index < m_PlayerData.saveData.storedRaps.Count)
        {
            return m_PlayerData.saveData.storedRaps[index];
        }

        return null;
    }

    public PlayerSave.RapData GetMostRecentStoredRap()
    {
        return GetStoredRap(StoredRapCount - 1);
    }

    /// <summary>
    /// Removal uses the list's equality for RapData. "t_has_raps" is clamped to 0 or 1: three
    /// stored raps give 1, none give 0.
    /// </summary>
    public void RemoveStoredRap(PlayerSave.RapData rap)
    {
        if (m_PlayerData.saveData.storedRaps.Contains(rap))
        {
            m_PlayerData.saveData.storedRaps.Remove(rap);
            m_PlayerData.markForSave = true;
        }
        gtVariableTable.SetValue("t_has_raps", Mathf.Clamp(m_PlayerData.saveData.storedRaps.Count, 0, 1));
    }

    public void StoreRap(PlayerSave.RapData rap)
    {
        // Marks the data for saving even when the rap was already stored.
        m_PlayerData.markForSave = true;
        // StoreRap
        if (m_PlayerData.saveData.storedRaps.Contains(rap) == false)
        {
            m_PlayerData.saveData.storedRaps.Add(rap);
        }
        gtVariableTable.SetValue("t_has_raps", 1);
    }

    public int StoredRapCount
    {
        get { return m_PlayerData.saveData.storedRaps.Count; }
    }

    public void RemoveTweet(int p_Index)
    {
        // Throws when the index is outside the tweeter list; the list is copied into the save
        // message at the next save.
        Instance.m_Tweeters.RemoveAt(p_Index);
    }

    public void QueueTweeter(StarHudTweeter.TweeterInfo tweeter)
    {
        Instance.m_Tweeters.Add(tweeter);
    }

    /// <summary>
    /// Matches the name directly rather than by hash; unknown types and types without a label
    /// return an empty string.
    /// </summary>
    public string ConvertCurrencyToDisplayName(string costType)
    {
        string cost = string.Empty;
        for (int i = 0; i < StarGameManager.Instance.currencyTypes.Length; ++i)
        {
            if (StarGameManager.Instance.currencyTypes[i] == costType)
            {
                cost = StarGameManager.Instance.currencyTypes[i];
                break;
            }
        }

        if (string.IsNullOrEmpty(cost))
        {
            return string.Empty;
        }

        switch (cost)
        {
            case "cash":
                return "Cash";
            case "prem":
                return "Crowns";
            case "tc":
                return "Style";
            case "energy":
                return "Energy";
            case "inspiration":
                return "Inspiration";
        }

        return string.Empty;
    }

    /// <summary>
    /// Empty body, so every setter that calls it discards the assigned value.
    /// </summary>
    public void setError()
    {
        
    }

    public void SetHudCanvasGroupState(HudElements element, HudManagerView.HudCanvasGroupState state)
    {
        // Stores a copy at the element's index in the 17-slot array; slots never set are saved as
        // visible and enabled.
        m_PlayerData.m_SavedHudState[(int)element] = new HudManagerView.HudCanvasGroupState
        {
            IsEnabled = state.IsEnabled,
            IsVisible = state.IsVisible
        };
    }

    public HudManagerView.HudCanvasGroupState GetHudCanvasGroupState(HudElements element)
    {
        return m_PlayerData.m_SavedHudState[(int)element];
    }

    public void SetPhoneButtonState(MainMenu.Option option, bool state)
    {
        // Indexed by the option's value into the 8 saved button states, without marking the data
        // for saving.
        m_PlayerData.m_SavedPhoneButtonState[(int)option] = state;
    }

    public bool GetPhoneButtonState(int index)
    {
        // Returns false before player data exists.
        if (m_PlayerData == null)
            return false;
        return m_PlayerData.m_SavedPhoneButtonState[index];
    }

    #region Saved Player Values
    public string m_CharacterFirstName
    {
        get { return m_PlayerData.saveData.firstName; }
        set { m_PlayerData.markForSave = true; m_PlayerData.saveData.firstName = value; }
    }

    public string m_CharacterLastName
    {
        get { return m_PlayerData.saveData.lastName; }
        // Unlike the first-name setter, this one does not flag the data for saving.
        set { m_PlayerData.saveData.lastName = value; }
    }

    public bool m_isBoy
    {
        get { return m_PlayerData.saveData.isBoy; }
        set { m_PlayerData.markForSave = true; m_PlayerData.saveData.isBoy = value; }
    }

    public string m_FirstRap
    {
        get { return m_PlayerData.saveData.firstSongTitle; }
        set { m_PlayerData.markForSave = true; m_PlayerData.saveData.firstSongTitle = value; }
    }

    public string m_LastRap
    {
        get { return m_PlayerData.saveData.lastSongTitle; }
        set { m_PlayerData.markForSave = true; m_PlayerData.saveData.lastSongTitle = value; }
    }

    public string m_PendingRap
    {
        get { return m_PlayerData.saveData.pendingSongTitle; }
        set { m_PlayerData.markForSave = true; m_PlayerData.saveData.pendingSongTitle = value; }
    }

    public string m_DariusGrouptName
    {
        get { return m_PlayerData.saveData.dariusGroupName; }
        set { m_PlayerData.markForSave = true; m_PlayerData.saveData.dariusGroupName = value; }
    }

    /// <summary>
    /// The guard hash is the hash of the string form of the value's bitwise complement: level 5
    /// gives ~5 = -6, hashed from "-6".
    /// </summary>
    public int m_CurLevel
    {
        get
        {
            // Returns 0 without player data or when the stored level no longer matches its hash; a
            // stored level above the maximum is reported as the maximum.
            if (m_PlayerData == null || m_PlayerData.saveData == null)
                return 0;

            if (m_CurLevelSecurityHash != gtHelpers.Hash((~m_PlayerData.saveData.curLevel).ToString()))
                return 0;

            if (GetMaxLevel() > 0 && m_PlayerData.saveData.curLevel > GetMaxLevel())
                return GetMaxLevel();

            return m_PlayerData.saveData.curLevel;
        }
        private set
        {
            // The level is clamped before hashing, so the hash matches what is stored: with 50
            // levels, setting 53 stores 50.
            int level = (value > GetMaxLevel() && GetMaxLevel() > 0) ? GetMaxLevel() : value;
            m_CurLevelSecurityHash = gtHelpers.Hash((~level).ToString());
            m_PlayerData.saveData.curLevel = level;
            m_PlayerData.markForSave = true;
            // Listeners receive the clamped level.
            gtGameManager.instance.EventHandler.Raise(new gtEvent(ECurrencyUpdate_Type.Level, level));
        }
    }

    public string m_CurMotto
    {
        get { return m_PlayerData.saveData.curMotto; }
        set { m_PlayerData.saveData.curMotto = value; m_PlayerData.markForSave = true; }
    }

    public string m_CurAboutMe
    {
        get { return m_PlayerData.saveData.curAboutMe; }
        set { m_PlayerData.saveData.curAboutMe = value; m_PlayerData.markForSave = true; }
    }

    /// <summary>
    /// Before Setup sets m_MaxLevel this falls back to the level table's row count, and returns 0
    /// with no table, in which case m_CurLevel applies no clamp.
    /// </summary>
    public int GetMaxLevel()
    {
        if (m_MaxLevel > 0)
            return m_MaxLevel;

        if (levelData != null && levelData.levels.Count > 0)
            return levelData.levels.Count;

        return 0;
    }

    public int m_CurXP
    {
        get
        {
            // Every guarded getter below follows this pattern: a stored value whose hash no longer
            // matches reads as 0.
            if (m_CurXPSecurityHash != gtHelpers.Hash((~m_PlayerData.saveData.curXP).ToString()))
                return 0;
            return m_PlayerData.saveData.curXP;
        }
        private set
        {
            m_CurXPSecurityHash = gtHelpers.Hash((~value).ToString());
            m_PlayerData.saveData.curXP = value;
            m_PlayerData.markForSave = true;
            gtGameManager.instance.EventHandler.Raise(new gtEvent(ECurrencyUpdate_Type.XP, value));
        }
    }

    public int m_HighestRankAchieved
    {
        get
        {
            if (m_HighestRankAchievedSecurityHash != gtHelpers.Hash((~m_PlayerData.saveData.highestRankAchieved).ToString()))
                return 0;
            return m_PlayerData.saveData.highestRankAchieved;
        }
        private set
        {
            m_HighestRankAchievedSecurityHash = gtHelpers.Hash((~value).ToString());
            m_PlayerData.saveData.highestRankAchieved = value;
            m_PlayerData.markForSave = true;
            gtGameManager.instance.EventHandler.Raise(new gtEvent(ECurrencyUpdate_Type.Rank, value));
        }
    }

    /// <summary>
    /// Steps back one level but not below 1, sets the goal from the new level's row, zeroes XP and
    /// refreshes the HUD; energy and inspiration caps stay as they were.
    /// </summary>
    public void DebugDecrementLevel()
    {
        if (m_CurLevel <= 1)
            return;

        m_CurLevel = m_CurLevel - 1;
        m_GoalXP = levelData.levels[m_CurLevel].xpReq;
        m_CurXP = 0;
        gtVariableTable.SetString(gtHelpers.Hash("player_level"), "" + m_CurLevel);

        HudManagerView hud = FindObjectOfType<HudManagerView>();
        if (hud != null && hud.StreetCred != null)
        {
            hud.StreetCred.UpdateStreetCred();
        }
    }

    public float m_CurFame
    {
        get
        {
            // Fame is hashed after multiplying by 10 and truncating: 12.34 becomes 123, whose
            // complement -124 is hashed from "-124".
            if (m_CurFameSecurityHash != gtHelpers.Hash((~(int)(m_PlayerData.saveData.curFame * 10f)).ToString()))
                return 0f;
            return m_PlayerData.saveData.curFame;
        }
        private set
        {
            m_CurFameSecurityHash = gtHelpers.Hash((~(int)(value * 10f)).ToString());
            m_PlayerData.saveData.curFame = value;
            m_PlayerData.markForSave = true;
        }
    }

    /// <summary>
    /// Cash, crowns, energy, inspiration, XP, level and rank setters raise currency-update events;
    /// fame, third currency and style setters do not.
    /// </summary>
    public int m_Cash
    {
        get
        {
            if (m_CurCashSecurityHash != gtHelpers.Hash((~m_PlayerData.saveData.cash).ToString()))
                return 0;
            return m_PlayerData.saveData.cash;
        }
        private set
        {
            m_CurCashSecurityHash = gtHelpers.Hash((~value).ToString());
            m_PlayerData.saveData.cash = value;
            m_PlayerData.markForSave = true;
            gtGameManager.instance.EventHandler.Raise(new gtEvent(ECurrencyUpdate_Type.Cash, value));
        }
    }

    public int m_Prem
    {
        get
        {
            if (m_PremSecurityHash != gtHelpers.Hash((~m_PlayerData.saveData.prem).ToString()))
                return 0;
            return m_PlayerData.saveData.prem;
        }
        private set
        {
            m_PremSecurityHash = gtHelpers.Hash((~value).ToString());
            m_PlayerData.saveData.prem = value;
            m_PlayerData.markForSave = true;
            gtGameManager.instance.EventHandler.Raise(new gtEvent(ECurrencyUpdate_Type.Crowns, value));
        }
    }

    public int m_ThirdCurrency
    {
        get
        {
            if (m_ThirdCurrencySecurityHash != gtHelpers.Hash((~m_PlayerData.saveData.thirdCurrency).ToString()))
                return 0;
            return m_PlayerData.saveData.thirdCurrency;
        }
        private set
        {
            m_ThirdCurrencySecurityHash = gtHelpers.Hash((~value).ToString());
            m_PlayerData.saveData.thirdCurrency = value;
            m_PlayerData.markForSave = true;
        }
    }

    public int m_CurEnergy
    {
        get
        {
            if (m_CurEnergySecurityHash != gtHelpers.Hash((~m_PlayerData.saveData.curEnergy).ToString()))
                return 0;
            return m_PlayerData.saveData.curEnergy;
        }
        private set
        {
            m_CurEnergySecurityHash = gtHelpers.Hash((~value).ToString());
            m_PlayerData.saveData.curEnergy = value;
            m_PlayerData.markForSave = true;
            gtGameManager.instance.EventHandler.Raise(new gtEvent(ECurrencyUpdate_Type.CurrentEnergy, value));
        }
    }

    public int m_CurInsp
    {
        get
        {
            if (m_CurInspSecurityHash != gtHelpers.Hash((~m_PlayerData.saveData.curInsp).ToString()))
                return 0;
            return m_PlayerData.saveData.curInsp;
        }
        private set
        {
            m_CurInspSecurityHash = gtHelpers.Hash((~value).ToString());
            m_PlayerData.saveData.curInsp = value;
            m_PlayerData.markForSave = true;
            gtGameManager.instance.EventHandler.Raise(new gtEvent(ECurrencyUpdate_Type.Inspiration, value));
        }
    }

    public int m_CurStyle
    {
        get
        {
            if (m_CurStyleSecurityHash != gtHelpers.Hash((~m_PlayerData.saveData.curStyle).ToString()))
                return 0;
            return m_PlayerData.saveData.curStyle;
        }
        private set
        {
            m_CurStyleSecurityHash = gtHelpers.Hash((~value).ToString());
            m_PlayerData.saveData.curStyle = value;
            m_PlayerData.markForSave = true;
        }
    }

    /// <summary>
    /// 0 marks the refill timer as idle; the value is saved and each assignment flags the data for
    /// saving.
    /// </summary>
    public ulong m_EnergyTime
    {
        get { return m_PlayerData.saveData.energyTime; }
        set { m_PlayerData.saveData.energyTime = value; m_PlayerData.markForSave = true; }
    }

    public int m_TimesMonetized
    {
        get { return m_PlayerData.saveData.timesMonetized; }
        set { m_PlayerData.saveData.timesMonetized = value; m_PlayerData.markForSave = true; }
    }

    public int m_TotalRevenue
    {
        get { return m_PlayerData.saveData.totalRevenue; }
        set { m_PlayerData.saveData.totalRevenue = value; m_PlayerData.markForSave = true; }
    }

    public float m_GameTime
    {
        get { return m_PlayerData.saveData.gameTime; }
        set { m_PlayerData.saveData.gameTime = value; m_PlayerData.markForSave = true; }
    }

    public int m_TodosClomplete
    {
        get { return m_PlayerData.saveData.todosClomplete; }
        set { m_PlayerData.saveData.todosClomplete = value; m_PlayerData.markForSave = true; }
    }

    public int m_ProjectsComplete
    {
        get { return m_PlayerData.saveData.projectsComplete; }
        set { m_PlayerData.saveData.projectsComplete = value; m_PlayerData.markForSave = true; }
    }

    public int m_TotalChatroomsEnteredAnalytics
    {
        get { return m_PlayerData.saveData.totalChatroomsEnteredAnalytics; }
        set { m_PlayerData.saveData.totalChatroomsEnteredAnalytics = value; m_PlayerData.markForSave = true; }
    }

    public bool m_showLevelUpDialog
    {
        get { return m_PlayerData.saveData.showLevelUpDialog; }
        set { m_PlayerData.saveData.showLevelUpDialog = value; m_PlayerData.markForSave = true; }
    }

    public bool m_showRankUpDialog
    {
        get { return m_PlayerData.saveData.showRankUpDialog; }
        set { m_PlayerData.saveData.showRankUpDialog = value; m_PlayerData.markForSave = true; }
    }

    public bool m_showNameEntryDialog
    {
        get { return m_PlayerData.saveData.showNameEntryDialog; }
        set { m_PlayerData.saveData.showNameEntryDialog = value; m_PlayerData.markForSave = true; }
    }

    public bool m_showMorningTab
    {
        get { return m_PlayerData.saveData.showMorningTab; }
        set { m_PlayerData.saveData.showMorningTab = value; m_PlayerData.markForSave = true; }
    }

    public bool m_sendPushNotifications
    {
        get { return m_PlayerData.saveData.sendPushNotifications; }
        set { m_PlayerData.saveData.sendPushNotifications = value; m_PlayerData.markForSave = true; }
    }

    public bool m_filterChat
    {
        get { return m_PlayerData.saveData.filterChat; }
        set { m_PlayerData.saveData.filterChat = value; m_PlayerData.markForSave = true; }
    }

    public bool m_hasChangedName
    {
        get { return m_PlayerData.saveData.hasChangedName; }
        set { m_PlayerData.saveData.hasChangedName = value; m_PlayerData.markForSave = true; }
    }

    /// <summary>
    /// The setter discards assignments through setError.
    /// </summary>
    public bool m_PlayerDataExists
    {
        get { return m_PlayerData != null; }
        set { setError(); }
    }

    /// <summary>
    /// Consumable counts live at indexes 1 to 4 of the save list, which the constructor fills with
    /// five zeros.
    /// </summary>
    public int m_NumConsumeHang
    {
        get
        {
            if (m_NumConsumeHangSecurityHash != gtHelpers.Hash((~m_PlayerData.saveData.numConsumables[1]).ToString()))
                return 0;
            return m_PlayerData.saveData.numConsumables[1];
        }
        private set
        {
            m_NumConsumeHangSecurityHash = gtHelpers.Hash((~value).ToString());
            m_PlayerData.saveData.numConsumables[1] = value;
            m_PlayerData.markForSave = true;
        }
    }

    public int m_NumConsumeDate
    {
        get
        {
            if (m_NumConsumeDateSecurityHash != gtHelpers.Hash((~m_PlayerData.saveData.numConsumables[2]).ToString()))
                return 0;
            return m_PlayerData.saveData.numConsumables[2];
        }
        private set
        {
            m_NumConsumeDateSecurityHash = gtHelpers.Hash((~value).ToString());
            m_PlayerData.saveData.numConsumables[2] = value;
            m_PlayerData.markForSave = true;
        }
    }

    public int m_NumConsumeProf
    {
        get
        {
            if (m_NumConsumeProfSecurityHash != gtHelpers.Hash((~m_PlayerData.saveData.numConsumables[3]).ToString()))
                return 0;
            return m_PlayerData.saveData.numConsumables[3];
        }
        private set
        {
            m_NumConsumeProfSecurityHash = gtHelpers.Hash((~value).ToString());
            m_PlayerData.saveData.numConsumables[3] = value;
            m_PlayerData.markForSave = true;
        }
    }

    public int m_NumConsumePromo
    {
        get
        {
            if (m_NumConsumePromoSecurityHash != gtHelpers.Hash((~m_PlayerData.saveData.numConsumables[4]).ToString()))
                return 0;
            return m_PlayerData.saveData.numConsumables[4];
        }
        private set
        {
            m_NumConsumePromoSecurityHash = gtHelpers.Hash((~value).ToString());
            m_PlayerData.saveData.numConsumables[4] = value;
            m_PlayerData.markForSave = true;
        }
    }

    public string m_HomeLocation
    {
        get { return m_PlayerData.saveData.homeLocation; }
        private set { m_PlayerData.markForSave = true; m_PlayerData.saveData.homeLocation = value; }
    }

    public string m_TipBarText
    {
        get { return m_PlayerData.saveData.tipBarText; }
        private set { m_PlayerData.markForSave = true; m_PlayerData.saveData.tipBarText = value; }
    }

    public List<StarHudTweeter.TweeterInfo> m_Tweeters
    {
        get { return m_PlayerData.m_Tweeters; }
        private set { m_PlayerData.markForSave = true; m_PlayerData.m_Tweeters = value; }
    }

    public List<PlayerSave.AlbumSave> m_Albums
    {
        get { return m_PlayerData.m_AlbumCovers; }
        private set { m_PlayerData.markForSave = true; m_PlayerData.m_AlbumCovers = value; }
    }

    public PlayerSave.WeekendEvents m_WeekendEvents
    {
        get { return m_PlayerData.m_WeekendEvents; }
    }

    public PlayerSave.OneTimeSales m_OneTimeSales
    {
        get { return m_PlayerData.m_OneTimeSales; }
    }

    public PlayerSave.Brands m_Brands
    {
        get { return m_PlayerData != null ? m_PlayerData.m_Brands : null; }
    }

    /// <summary>
    /// Created on first read when the save holds none.
    /// </summary>
    public PlayerSave.RateMeData m_rateMeData
    {
        get
        {
            if (m_PlayerData.saveData.rateMeData == null)
            {
                m_PlayerData.saveData.rateMeData = new PlayerSave.RateMeData();
            }
            return m_PlayerData.saveData.rateMeData;
        }
    }

    public int m_nickisPicks_lastWeekViewed
    {
        get { return m_PlayerData.saveData.nickisPicks_lastWeekViewed; }
        set { m_PlayerData.saveData.nickisPicks_lastWeekViewed = value; }
    }

    public DateTime m_nickisPicks_lastQueryForPicksTime
    {
        get { return DateTime.FromBinary(m_PlayerData.saveData.nickisPicks_lastQueryForPicksTime); }
        set { m_PlayerData.saveData.nickisPicks_lastQueryForPicksTime = value.Ticks; }
    }
    #endregion

    #region Gifts
    public List<PlayerSave.GiftToSend> m_GiftsToSend
    {
        // Null before player data exists.
        get { return (m_PlayerData != null && m_PlayerData.saveData != null) ? m_PlayerData.saveData.giftsToSend : null; }
    }

    public List<PlayerSave.SentGifts> m_SentGifts
    {
        get { return (m_PlayerData != null && m_PlayerData.saveData != null) ? m_PlayerData.saveData.sentGifts : null; }
    }

    /// <summary>
    /// Pushing the counted day 100 days into the past makes the next GetNumGiftsWeCanSend start a
    /// new day and reset the sent count. Does nothing until the list has both entries.
    /// </summary>
    public void ResetNumGiftsWeCanSend()
    {
        if (m_PlayerData.saveData.sentGiftTimes.Count >= 2)
        {
            m_PlayerData.saveData.sentGiftTimes[0] = (gtHelpers.GetCurrentTimeDateTime() - TimeSpan.FromDays(100)).Ticks;
        }
    }

    // sentGiftTimes[0] holds the day being counted, sentGiftTimes[1] the number of gifts sent that day
    public int GetNumGiftsWeCanSend()
    {
        // Returns 0 until server time is set, so no gifts can be sent before then.
        if (!gtHelpers.ServerTimeHasBeenSet)
            return 0;

        // Design variable, 5 when it is not set.
        int giftsPerDay = DesignVariables.GetValue<int>("NumGiftsCanSendPerDay", 5);
        DateTime now = gtHelpers.GetCurrentTimeDateTime();
        // Pads the list so both slots exist.
        while (m_PlayerData.saveData.sentGiftTimes.Count < 2)
        {
            m_PlayerData.saveData.sentGiftTimes.Add(0L);
        }

        DateTime today = new DateTime(now.Year, now.Month, now.Day);
        // When today's midnight is after the stored day, the day is replaced and the count reset
        // to 0.
        if (today > DateTime.FromBinary(m_PlayerData.saveData.sentGiftTimes[0]))
        {
            m_PlayerData.saveData.sentGiftTimes[0] = today.Ticks;
            m_PlayerData.saveData.sentGiftTimes[1] = 0L;
        }

        // Never negative: with 5 per day, 3 sent gives 2 and 7 sent gives 0.
        return Mathf.Max(giftsPerDay - (int)m_PlayerData.saveData.sentGiftTimes[1], 0);
    }

    public void AddSentGift(string zenmetorID, string item)
    {
        // giftTimes is the same list that is padded below, so the increment finds both slots; the
        // day's count is raised without a day check.
        List<long> giftTimes = m_PlayerData.saveData.sentGiftTimes;
        while (m_PlayerData.saveData.sentGiftTimes.Count < 2)
        {
            m_PlayerData.saveData.sentGiftTimes.Add(0L);
        }
        giftTimes[1]++;

        // One record per recipient holds every item sent to them, each kept once.
        PlayerSave.SentGifts sent = m_SentGifts.Find(s => s.zenmetorID == zenmetorID);
        if (sent == null)
        {
            sent = new PlayerSave.SentGifts();
            sent.zenmetorID = zenmetorID;
            m_SentGifts.Add(sent);
        }

        if (sent.customizationKeys.Find(i => i == item) == null)
        {
            sent.customizationKeys.Add(item);
        }

        StarGameManager.Instance.DemandSave(false);
    }

    public bool AlreadySentGift(string zenmetorID, string item)
    {
        PlayerSave.SentGifts sent = m_SentGifts.Find(s => s.zenmetorID == zenmetorID);
        if (sent == null)
            return false;

        // List<string>.Find returns null when no item matches.
        return sent.customizationKeys.Find(i => i == item) != null;
    }
    #endregion

    /// <summary>
    /// Seeds every guard hash from the loaded values so the guarded getters accept them; it runs
    /// after loading and after any server values are copied in.
    /// </summary>
    private void SetupHashValues()
    {
        m_CurLevelSecurityHash = gtHelpers.Hash((~m_PlayerData.saveData.curLevel).ToString());
        m_HighestRankAchievedSecurityHash = gtHelpers.Hash((~m_PlayerData.saveData.highestRankAchieved).ToString());
        m_CurXPSecurityHash = gtHelpers.Hash((~m_PlayerData.saveData.curXP).ToString());
        m_CurFameSecurityHash = gtHelpers.Hash((~(int)(m_PlayerData.saveData.curFame * 10f)).ToString());
        m_CurCashSecurityHash = gtHelpers.Hash((~m_PlayerData.saveData.cash).ToString());
        m_PremSecurityHash = gtHelpers.Hash((~m_PlayerData.saveData.prem).ToString());
        m_CurEnergySecurityHash = gtHelpers.Hash((~m_PlayerData.saveData.curEnergy).ToString());
        m_CurInspSecurityHash = gtHelpers.Hash((~m_PlayerData.saveData.curInsp).ToString());
        m_CurStyleSecurityHash = gtHelpers.Hash((~m_PlayerData.saveData.curStyle).ToString());
        m_ThirdCurrencySecurityHash = gtHelpers.Hash((~m_PlayerData.saveData.thirdCurrency).ToString());
        m_NumConsumeHangSecurityHash = gtHelpers.Hash((~m_PlayerData.saveData.numConsumables[1]).ToString());
        m_NumConsumeDateSecurityHash = gtHelpers.Hash((~m_PlayerData.saveData.numConsumables[2]).ToString());
        m_NumConsumeProfSecurityHash = gtHelpers.Hash((~m_PlayerData.saveData.numConsumables[3]).ToString());
        m_NumConsumePromoSecurityHash = gtHelpers.Hash((~m_PlayerData.saveData.numConsumables[4]).ToString());
    }

    /// <summary>
    /// Loads the player save, applies the newer server copy where there is one, and only then seeds
    /// the guard hashes.
    /// </summary>
    public void SetupPlayerInfo()
    {
        if (StarProtoBufSerialization.Exists())
        {
            m_PlayerData = new PlayerSaveData();
            StarProtoBufSerialization.Instance.RegisterAndLoadSaveData("SPID", "STAR_PLAYER_INFO_DATA", m_PlayerData);
        }

        // the server copy wins when it is newer than our last sync
        ulong syncSeq = UInt64.Parse(PlayerPrefs.GetString("syncSeq", "0"));
        if (NetworkManager.Instance.GetPayloadSecurity() != null && NetworkManager.Instance.GetPayloadSecurity().syncSeq > syncSeq && NetworkManager.Instance.userInfo.m_User != null)
        {
            m_PlayerData.saveData.cash = NetworkManager.Instance.userInfo.m_User.softCurrency;
            m_PlayerData.saveData.prem = NetworkManager.Instance.userInfo.m_User.hardCurrency;
            m_PlayerData.m_LocalFriendPlayerIds.Clear();
            m_PlayerData.m_LocalFriendPlayerIds.AddRange(NetworkManager.Instance.userInfo.m_User.friends);
            // Duplicate friend ids from the merged list are removed.
            m_PlayerData.m_LocalFriendPlayerIds = m_PlayerData.m_LocalFriendPlayerIds.Distinct().ToList();
            // The server username becomes the first name and the last name is cleared.
            m_PlayerData.saveData.firstName = NetworkManager.Instance.userInfo.m_User.username;
            m_PlayerData.saveData.lastName = string.Empty;
        }

        SetupHashValues();
    }

    /// <summary>
    /// Wraps the player save message plus in-memory lists and arrays that are copied into the
    /// message on Save and filled back from it on Load.
    /// </summary>
    private class PlayerSaveData : StarSaveManager.ProtoSave
    {
        public PlayerSave.PlayerGameData saveData = new PlayerSave.PlayerGameData();
        public List<string> m_BlockedPlayerIds = new List<string>();
        public List<string> m_LocalFriendPlayerIds = new List<string>();
        public List<int> m_LocalLockedCribIDs = new List<int>();
        public List<StarHudTweeter.TweeterInfo> m_Tweeters = new List<StarHudTweeter.TweeterInfo>();
        public List<PlayerSave.AlbumSave> m_AlbumCovers = new List<PlayerSave.AlbumSave>();
        // when each hunt and peck was last used
        public gtHashTable<DateTime> m_HuntAndPecks = new gtHashTable<DateTime>();
        /// <summary>
        /// 17 HUD slots and 8 phone button slots; indexes beyond these sizes throw.
        /// </summary>
        public HudManagerView.HudCanvasGroupState[] m_SavedHudState = new HudManagerView.HudCanvasGroupState[17];
        public bool[] m_SavedPhoneButtonState = new bool[8];

        public PlayerSaveData()
        {
            // set default values
            saveData.cash = 0;
            saveData.curEnergy = 0;
            saveData.curFame = 0.0f;
            saveData.curInsp = 0;
            saveData.curLevel = 0;
            saveData.curStyle = 0;
            saveData.curXP = 0;
            saveData.energyTime = 0;
            // New saves get a placeholder first name until one is set.
            saveData.firstName = "PLAYER_NAME";
            saveData.gameTime = 0.0f;
            saveData.highestRankAchieved = 0;
            saveData.homeLocation = string.Empty;
            saveData.lastName = string.Empty;
            saveData.isBoy = false;
            saveData.prem = 0;
            saveData.projectsComplete = 0;
            saveData.totalChatroomsEnteredAnalytics = 0;
            saveData.realFriends = 0;
            saveData.sendPushNotifications = false;
            saveData.showLevelUpDialog = false;
            saveData.showMorningTab = false;
            saveData.showNameEntryDialog = false;
            saveData.showRankUpDialog = false;
            saveData.thirdCurrency = 0;
            saveData.timesMonetized = 0;
            saveData.tipBarText = string.Empty;
            saveData.todosClomplete = 0;
            saveData.totalRevenue = 0;
            saveData.curMotto = string.Empty;
            saveData.curAboutMe = string.Empty;
            // Five zero slots so indexes 1 to 4 used by the consumable properties exist.
            for (int i = 0; i < 5; ++i)
            {
                saveData.numConsumables.Add(0);
            }

            // While crib chat is still locked, a new save starts with crib ids 0 through 19
            // locked.
            if (gtVariableTable.GetValue("chat_cribs_unlocked") == 0)
            {
                for (int i=0; i<20; i++)
                {
                    m_LocalLockedCribIDs.Add(i);
                }
            }
        }
        /// <summary>
        /// Created on first read when the save holds none.
        /// </summary>
        public PlayerSave.WeekendEvents m_WeekendEvents
        {
            get
            {
                if (saveData.weekendEvents == null)
                {
                    saveData.weekendEvents = new PlayerSave.WeekendEvents();
                }

                return saveData.weekendEvents;
            }
        }
        public PlayerSave.OneTimeSales m_OneTimeSales
        {
            get
            {
                if (saveData.oneTimeSales == null)
                {
                    saveData.oneTimeSales = new PlayerSave.OneTimeSales();
                }

                return saveData.oneTimeSales;
            }
        }
        public PlayerSave.Brands m_Brands
        {
            get
            {
                return saveData.storedBrands ?? (saveData.storedBrands = new PlayerSave.Brands());
            }
        }
        public override void Save(ref System.IO.MemoryStream m)
        {
            // copy over tweeters

            // first clear out previous data
            saveData.tweeters.Clear();
            // Each section clears its message list before copying, so repeated saves do not
            // duplicate entries.
            for (int i = 0; i < m_Tweeters.Count; ++i)
            {
                saveData.tweeters.Add(m_Tweeters[i].ToProtoForm());
            }

            // copy over hunt and pecks

            // first clear out previous data
            saveData.huntAndPecks.Clear();
            foreach (int intKey in m_HuntAndPecks.Keys)
            {
                PlayerSave.IntLongPair pair = new PlayerSave.IntLongPair();
                pair.key = intKey;
                // Dates are stored as ticks.
                pair.value = m_HuntAndPecks[intKey].Ticks;
                saveData.huntAndPecks.Add(pair);
            }

            // first clear out previous data
            saveData.blockedPlayerIDs.Clear();
            saveData.blockedPlayerIDs.AddRange(m_BlockedPlayerIds);

            // first clear out previous data
            saveData.friendZenmetorIDs.Clear();
            saveData.friendZenmetorIDs.AddRange(m_LocalFriendPlayerIds);

            // first clear and then copy over
            saveData.savedAlbumData.Clear();
            for (int i = 0; i < m_AlbumCovers.Count; ++i)
            {
                saveData.savedAlbumData.Add(m_AlbumCovers[i]);
            }

            // first clear out previous data
            saveData.GroupStates.Clear();
            // All 17 entries are written; a slot never set is stored as visible and enabled.
            foreach (var state in m_SavedHudState)
            {
                PlayerSave.HudCanvasGroupState groupState = new PlayerSave.HudCanvasGroupState();
                if (state != null)
                {
                    groupState.IsVisible = state.IsVisible;
                    groupState.IsEnabled = state.IsEnabled;
                }
                else
                {
                    groupState.IsVisible = true;
                    groupState.IsEnabled = true;
                }

                saveData.GroupStates.Add(groupState);
            }

            // first clear out previous data
            saveData.phoneButtonStates.Clear();
            foreach (var buttonState in m_SavedPhoneButtonState)
            {
                saveData.phoneButtonStates.Add(buttonState);
            }

            StarProtoBufSerialization.PlayerSerializer.Serialize(m, saveData);

            base.Save(ref m);
        }

        public override void Load(MemoryStream m)
        {
            // Deserializes into the existing message, then appends to the in-memory lists without
            // clearing them first.
            saveData = (PlayerSave.PlayerGameData)StarProtoBufSerialization.PlayerSerializer.Deserialize(m, saveData, typeof(PlayerSave.PlayerGameData));

            // copy over tweeters
            for (int i = 0; i < saveData.tweeters.Count; ++i)
            {
                m_Tweeters.Add(new StarHudTweeter.TweeterInfo(saveData.tweeters[i]));
            }

            // copy over huntandpecks
            for (int i = 0; i < saveData.huntAndPecks.Count; ++i)
            {
                m_HuntAndPecks.Add(saveData.huntAndPecks[i].key, new DateTime(saveData.huntAndPecks[i].value));
            }

            // copy over Blocked Players
            m_BlockedPlayerIds.AddRange(saveData.blockedPlayerIDs);

            //copy over my friends
            m_LocalFriendPlayerIds.AddRange(saveData.friendZenmetorIDs);

            //copy over canvas groups
            if (saveData != null && saveData.GroupStates != null)
            {
                for (int i = 0; i < saveData.GroupStates.Count; ++i)
                {
                    HudManagerView.HudCanvasGroupState newState = new HudManagerView.HudCanvasGroupState
                    {
                        IsVisible = saveData.GroupStates[i].IsVisible,
                        IsEnabled = saveData.GroupStates[i].IsEnabled
                    };

                    // Saved states fill the array by position.
                    m_SavedHudState[i] = newState;
                }
            }

            // copy over album save data
            for (int i = 0; i < saveData.savedAlbumData.Count; ++i)
            {
                m_AlbumCovers.Add(saveData.savedAlbumData[i]);
            }

            if (saveData != null && saveData.phoneButtonStates != null)
            {
                for (int i = 0; i < saveData.phoneButtonStates.Count; ++i)
                {
                    m_SavedPhoneButtonState[i] = saveData.phoneButtonStates[i];
                }
            }
            
            if (saveData.weekendEvents == null)
            {
                saveData.weekendEvents = new PlayerSave.WeekendEvents();
            }

            // With a newer server copy, level, XP, fame, style and third currency come from the
            // server; SetupPlayerInfo seeds the guard hashes afterwards, so these values read back
            // through the guarded getters.
            ulong syncSeq = UInt64.Parse(PlayerPrefs.GetString("syncSeq", "0"));
            if (NetworkManager.Instance.GetPayloadSecurity() != null && NetworkManager.Instance.GetPayloadSecurity().syncSeq > syncSeq && NetworkManager.Instance.userInfo.m_User != null)
            {
                saveData.curLevel = NetworkManager.Instance.userInfo.m_User.level;
                saveData.curXP = NetworkManager.Instance.userInfo.m_User.xp;
                // Server fame is in hundredths: 1234 becomes 12.34.
                saveData.curFame = (float)NetworkManager.Instance.userInfo.m_User.fame / 100.0f;
                saveData.curStyle = NetworkManager.Instance.userInfo.m_User.style;
                saveData.thirdCurrency = NetworkManager.Instance.userInfo.m_User.thirdCurrency;
            }
        }
    }

    /// <summary>
    /// One promo step in a song's project cycle, with type, location, weight, role and an optional
    /// explicit project name.
    /// </summary>
    public class PromoProject {
        public string m_Type = string.Empty;
        public string m_LocationName = string.Empty;
        public float m_Weight;
        public string m_ProjectName = null;
        public string m_Role = string.Empty;

        public PromoProject() {}

        public PromoProject(PlayerSave.PromoProject pp)
        {
            m_Type = pp.type;
            m_LocationName = pp.locationName;
            m_Role = pp.role;
            m_Weight = pp.weight;
            m_ProjectName = pp.projectName;
        }

        /// <summary>
        /// An explicit name wins; otherwise type and location are joined by an underscore, so type
        /// A at location B gives "A_B".
        /// </summary>
        public string getProjectName() {
            if(m_ProjectName != null) return m_ProjectName;
            return m_Type + "_" + m_LocationName;
        }
        public void setProjectName(string p_ProjectName) {
            m_ProjectName = p_ProjectName;
        }

        public PlayerSave.PromoProject ToProtoBuf()
        {
            PlayerSave.PromoProject pp = new PlayerSave.PromoProject
            {
                type = m_Type,
                locationName = m_LocationName,
                role = m_Role,
                weight = m_Weight,
                projectName = m_ProjectName
            };

            return pp;
        }
    }

    /// <summary>
    /// A song and its progress: names and genres, its promo project cycle, server keys, the rap it
    /// uses, and sales split between client project sales and server voter sales.
    /// </summary>
    public class SongInfo {
        public string SongName = string.Empty;
        public string SongDescription1 = string.Empty;
        public string SongDescription2 = string.Empty;
        public bool IsGeneric=false;
        public bool IsFinished=false;
        public int BracketWeight = 0;
        /// <summary>
        /// Changed only through ForceClientSideProjectSales or the save constructor.
        /// </summary>
        public int ClientSideProjectSales { get; private set; }
        public long ServerSideVoterSales { get; set; }
        /// <summary>
        /// 100 project sales and 2500 voter sales give a total of 2600.
        /// </summary>
        public long TotalSales { get { return ClientSideProjectSales + ServerSideVoterSales; } }
        public List<PromoProject> ProjectCycle = new List<PromoProject>();
        public string AlbumID = string.Empty;
        public string BracketKey = string.Empty;
        public string GlobalKey = string.Empty;
        public PlayerSave.RapData Rap;
        public int startingProjectID;

        public string Genre { get { return SongDescription1 + " " + SongDescription2; } }

        /// <summary>
        /// Character count of each rap line, or null when there is no rap or it was not written in
        /// freestyle mode.
        /// </summary>
        public List<int> FreestyleCharacterCountPerLine
        {
            get
            {
                if (Rap == null || Rap.mixtapeMode != StarMixtapeMenu.Mode.Freestyle.ToString())
                {
                    return null;
                }

                List<int> charCounts = new List<int>();
                foreach (var line in Rap.lines)
                {
                    charCounts.Add(line.Length);
                }

                return charCounts;
            }
        }

        public SongInfo()
        {
            SongName = string.Empty;
            SongDescription1 = string.Empty;
            SongDescription2 = string.Empty;
            BracketWeight = 0;
            // "N/A" marks album and key fields the server has not assigned yet.
            AlbumID = "N/A";
            BracketKey = "N/A";
            GlobalKey = "N/A";
        }

        public SongInfo(PlayerSave.SongInfo si)
        {
            SongName = si.songName;
            SongDescription1 = si.songDescription1;
            SongDescription2 = si.songDescription2;
            ClientSideProjectSales = si.songSales;
            ServerSideVoterSales = si.serverSideVoterSales;
            IsGeneric = si.isGeneric;
            IsFinished = si.isFinished;
            for (int i = 0; i < si.projectCycle.Count; ++i) {
                ProjectCycle.Add(new PromoProject(si.projectCycle[i]));
            }

            AlbumID = si.albumID;
            BracketWeight = si.bracketWeight;
            BracketKey = si.bracketKey;
            GlobalKey = si.globalKey;
            Rap = si.rap;
            startingProjectID = si.startingProject;
        }

        /// <summary>
        /// The project name comes from the last promo in the cycle, while role, location, weight
        /// and type come from the first.
        /// </summary>
        public string GetProjectName() {
            if (ProjectCycle == null || ProjectCycle.Count() == 0) return string.Empty;
            return ProjectCycle.Last().getProjectName();
        }

        public string GetProjectRole()
        {
            if (ProjectCycle == null || ProjectCycle.Count() == 0) return string.Empty;
            return ProjectCycle[0].m_Role;
        }

        public string GetProjectLocation()
        {
            if (ProjectCycle == null || ProjectCycle.Count() == 0) return string.Empty;
            return ProjectCycle[0].m_LocationName;
        }

        public float GetProjectWeight()
        {
            if (ProjectCycle == null || ProjectCycle.Count() == 0) return 0f;
            return ProjectCycle[0].m_Weight;
        }

        public string GetProjectType()
        {
            if (ProjectCycle == null || ProjectCycle.Count() == 0) return string.Empty;
            return ProjectCycle[0].m_Type;
        }

        /// <summary>
        /// Removes the oldest promo; an empty cycle is left as is.
        /// </summary>
        public void PopProject()
        {
            if (ProjectCycle.Count == 0) return;

            ProjectCycle.RemoveAt(0);
        }
        
        public void SetSongInfo(string p_SongName, string p_SongDescript, string p_SongGenre)
        {
            SongName = p_SongName;
            SongDescription1 = p_SongDescript;
            SongDescription2 = p_SongGenre;

            SetSongVars();
        }

        /// <summary>
        /// The current_* variables are written only while the song is unfinished, and
        /// first_song_title only when it does not exist yet; the recent_* variables are written
        /// either way.
        /// </summary>
        public void SetSongVars()
        {
            if (IsFinished == false)
            {
                gtVariableTable.SetString("current_song_title", SongName);
                gtVariableTable.SetString("current_song_genre1", SongDescription1);
                gtVariableTable.SetString("current_song_genre2", SongDescription2);
                gtVariableTable.SetValue("current_song_bracketWeight", BracketWeight);
                if(!gtVariableTable.StringExists("first_song_title")) {
                    gtVariableTable.SetString("first_song_title", SongName);                    
                }
            }

            gtVariableTable.SetString("recent_song_title", SongName);
            gtVariableTable.SetString("recent_song_genre1", SongDescription1);
            gtVariableTable.SetString("recent_song_genre2", SongDescription2);
            gtVariableTable.SetValue("recent_song_bracketWeight", BracketWeight);

            StarPlayerInfo.Instance.SetCompleteProjectVars();
        }

        /// <summary>
        /// Clears the loop flags so OnSceneChange can start the next song once inspiration is full
        /// again.
        /// </summary>
        public void FinishSongLoop()
        {
            IsFinished = true;

            gtVariableTable.SetValue("song_generic", 0);
            gtVariableTable.SetValue("recording_started", 0);
            gtVariableTable.SetValue("song_loop_active", 0);
            gtVariableTable.SetValue("song_loop_finish", 0);
            gtVariableTable.SetValue("song_next_promo", 0);

            gtVariableTable.SetString("recent_song_title", SongName);
            gtVariableTable.SetString("recent_song_genre1", SongDescription1);
            gtVariableTable.SetString("recent_song_genre2", SongDescription2);
            gtVariableTable.SetValue("recent_song_bracketWeight", BracketWeight);

            gtVariableTable.RemoveString("current_song_title");
            gtVariableTable.RemoveString("current_song_genre1");
            gtVariableTable.RemoveString("current_song_genre2");
            gtVariableTable.RemoveString("current_song_bracketWeight");
            gtVariableTable.SetValue("needinspiration_call", 0);
            
            gtVariableTable.SetString("previous_song_title",SongName);
        }

        public void AddPromo(PromoProject p_Project)
        {
            ProjectCycle.Add(p_Project);
        }

        /// <summary>
        /// Does nothing when the value is unchanged; otherwise stores it and upserts the album to
        /// the server.
        /// </summary>
        public void ForceClientSideProjectSales(int sales)
        {
            if (this.ClientSideProjectSales == sales)
            {
                return;
            }

            this.ClientSideProjectSales = sales;

            var album = new Album();
            album.id = this.AlbumID;
            album.songName = this.SongName;
            album.genre = this.Genre;
            album.authorId = NetworkUserProxy.Instance.ZenmetorId;
            album.projectSales = this.ClientSideProjectSales;
            album.globalKey = GlobalKey;
            album.bracketKey = BracketKey;

            var successCallback = new RestUpsertAlbums.Success(success =>
            {
                if (success != null && success.PayloadReply != null)
                {
                    if (success.PayloadReply.albums != null && success.PayloadReply.albums.Count > 0)
                    {
                        var updatedAlbum = success.PayloadReply.albums[0];
                        // A finalVoteCounter above -1 lets the server's final score replace the
                        // voter sales.
                        if (updatedAlbum.finalVoteCounter > -1)
                        {
                            ServerSideVoterSales = updatedAlbum.finalScore;
                        }
                    }
                }

            });

            // The request has no failure callback and runs as a coroutine on StarGameManager.
            var rest = new RestUpsertAlbums(album, successCallback, null);
            StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(rest));
        }

        public void UpdateClientSideProjectSales(CompletedProject p_Project, int newSales)
        {
            // Each completed project adds its sales once: 200 existing plus 50 new gives 250, and
            // a second call for the same project adds nothing.
            if(p_Project.m_AlreadyGaveSales == false) {
                p_Project.m_AlreadyGaveSales = true;
                ForceClientSideProjectSales(newSales + ClientSideProjectSales);
            }
        }

        public void UploadRap()
        {
            if (Rap != null)
            {
                // The whole rap is serialized as a single byte array and the line character count
                // is sent as 0.
                int maxLineCharacterCount = 0;
                List<byte[]> rapLines = new List<byte[]>();
                byte[] rapLinesBytes = StarProtoBufSerialization.ProtobufToBytes(Rap);
                rapLines.Add(rapLinesBytes);
                StarGameManager.Instance.StartCoroutine(UpsertAlbumsProcess.UpsertAlbum(SongName, Genre, maxLineCharacterCount, rapLines));
            }
        }

        public PlayerSave.SongInfo ToProtoForm()
        {
            PlayerSave.SongInfo pSaveSong = new PlayerSave.SongInfo();
            pSaveSong.songName = this.SongName;
            pSaveSong.songDescription1 = this.SongDescription1;
            pSaveSong.songDescription2 = this.SongDescription2;
            pSaveSong.songSales = this.ClientSideProjectSales;
            pSaveSong.serverSideVoterSales = this.ServerSideVoterSales;
            pSaveSong.isGeneric = this.IsGeneric;
            pSaveSong.isFinished = this.IsFinished;
            pSaveSong.startingProject = startingProjectID;
            for (int i = 0; i < this.ProjectCycle.Count; ++i)
            {
                pSaveSong.projectCycle.Add(this.ProjectCycle[i].ToProtoBuf());
            }
            pSaveSong.albumID = AlbumID;
            pSaveSong.bracketWeight = BracketWeight;
            pSaveSong.bracketKey = BracketKey;
            pSaveSong.globalKey = GlobalKey;
            pSaveSong.rap = Rap;
            return pSaveSong;
        }
    }

    /// <summary>
    /// A guest invited to a project at a location anchor; location and project id default to -1.
    /// </summary>
    public class InvitedGuest {
        public string entityName;
        public int location;
        public string anchor;
        public int projectId;
        public bool hasTalked;

        public InvitedGuest()
        {
            entityName = string.Empty;
            location = -1;
            anchor = string.Empty;
            projectId = -1;
            hasTalked = false;
        }

        public InvitedGuest(string entity_name, int loc, string anchor_name, int project_id)
        {
            this.entityName = entity_name;
            this.location = loc;
            this.anchor = anchor_name;
            this.projectId = project_id;
            this.hasTalked = false;
        }

        public InvitedGuest(PlayerSave.InvitedGuest ig)
        {
            entityName = ig.entityName;
            location = ig.location;
            anchor = ig.anchor;
            projectId = ig.projectId;
            hasTalked = ig.hasTalked;
        }

        public PlayerSave.InvitedGuest ToProtoForm()
        {
            PlayerSave.InvitedGuest i = new PlayerSave.InvitedGuest
            {
                entityName = entityName,
                location = location,
                anchor = anchor,
                projectId = projectId,
                hasTalked = hasTalked
            };

            return i;
        }
    }

    public class CompletedProject {
        public string m_ProjectDefName = string.Empty;
        public string m_ProjectTweetInstant = string.Empty;
        public string m_ProjectTweetDelay = string.Empty;
        public int m_ProjectUniqueID;
        public float m_ProjectRating=0;
        public List<string> m_ProjectGuests = new List<string>();
        public bool m_AlreadyGaveSales=false;

        public int m_ProjectSongID = -1;
        public float m_ProjectSongWeight = -1;
        public StarConsumableManager.ConsumableType m_UsedConsumable;
        public float m_RelationshipBonus;
        public DateTime m_ReviewTime = default(DateTime);

        public CompletedProject(string p_ProjectDefName, string p_ProjectTweetInstant,
                                string p_ProjectTweetDelay, int p_ProjectUniqueID,
                                float p_ProjectRating, StarConsumableManager.ConsumableType p_UsedConsumable, float p_RelationshipBonus)
        {
            m_ProjectDefName = p_ProjectDefName;
            m_ProjectTweetInstant = p_ProjectTweetInstant;
            m_ProjectTweetDelay = p_ProjectTweetDelay;
            m_ProjectUniqueID = p_ProjectUniqueID;
            m_ProjectRating = p_ProjectRating;
            m_UsedConsumable = p_UsedConsumable;
            m_RelationshipBonus = p_RelationshipBonus;
        }

        /// <summary>
        /// Built from a finished active project: its name, id, current progress as the rating and
        /// its promo weight; tweets stay empty and the song id stays -1.
        /// </summary>
        public CompletedProject(TelrotecActiveProject ap) {
            m_ProjectDefName = ap.LinkedProject.ProjectName;
            m_ProjectUniqueID = ap.LinkedProject.ProjectID;
            m_ProjectRating = ap.CurrentProgress;
            m_ProjectSongWeight = ap.LinkedProject.PromoWeight;

        }
        public CompletedProject(PlayerSave.CompletedProject cp)
        {
            m_ProjectDefName = cp.projectDefName;
            m_ProjectTweetInstant = cp.projectTweetInstant;
            m_ProjectTweetDelay = cp.projectTweetDelay;
            m_ProjectUniqueID = cp.projectUniqueID;
            m_ProjectRating = cp.projectRating;

            m_ProjectSongID = cp.projectSongID;
            m_ProjectSongWeight = cp.projectSongWeight;
            for (int i = 0; i < cp.projectGuests.Count; ++i)
            {
                m_ProjectGuests.Add(cp.projectGuests[i]);
            }

            m_UsedConsumable = (StarConsumableManager.ConsumableType) cp.usedConsumable;
            m_RelationshipBonus = cp.relationshipBonus;

            // The review time is restored from ticks.
            m_ReviewTime = new DateTime(cp.reviewTime);
        }

        /// <summary>
        /// Replaces the guest list with the names of player guests invited to this project's id.
        /// </summary>
        public void AddFromGuestsList()
        {
            List<StarPlayerInfo.InvitedGuest> playerGuests = new List<StarPlayerInfo.InvitedGuest>(StarPlayerInfo.Instance.m_Guests);
            List<string> guestName = new List<string>();
            for (int i = 0; i < playerGuests.Count; ++i)
            {
                if (m_ProjectUniqueID == playerGuests[i].projectId)
                {
                    guestName.Add(playerGuests[i].entityName);
                }
            }
            m_ProjectGuests = guestName;
        }

        public void CopyGuestList(List<string> p_guestNameList)
        {
            m_ProjectGuests = new List<string>(p_guestNameList);
        }

        public List<StarNPCManager.NPCDefinition> GetGuestsDef()
        {
            StarNPCManager npcManager = StarGameManager.Instance.GetComponent<StarNPCManager>();

            List<StarNPCManager.NPCDefinition> npcList = new List<StarNPCManager.NPCDefinition>();
            for (int i = 0; i < m_ProjectGuests.Count; ++i)
            {
                if (m_ProjectGuests[i].Contains("npc_specific_"))
                {
                    // Same parsing as GetInvitedGuests: the text after "npc_specific_" is an index
                    // into the NPC list.
                    int npcIndex = int.Parse(m_ProjectGuests[i].Substring("npc_specific_".Length));
                    npcList.Add(npcManager.npcList[npcIndex]);
                }
            }
            return npcList;
        }

        public PlayerSave.CompletedProject ToProtoForm()
        {
            PlayerSave.CompletedProject cp = new PlayerSave.CompletedProject();
            cp.projectDefName = m_ProjectDefName;
            cp.projectTweetInstant = m_ProjectTweetInstant;
            cp.projectTweetDelay = m_ProjectTweetDelay;
            cp.projectUniqueID = m_ProjectUniqueID;
            cp.projectRating = m_ProjectRating;
            cp.projectSongID = m_ProjectSongID;
            cp.projectSongWeight = m_ProjectSongWeight;
            for (int i = 0; i < m_ProjectGuests.Count; ++i)
            {
                cp.projectGuests.Add(m_ProjectGuests[i]);
            }
            cp.usedConsumable = (int)m_UsedConsumable;
            cp.relationshipBonus = m_RelationshipBonus;
            cp.reviewTime = m_ReviewTime.Ticks;
            return cp;
        }
    }
    /// <summary>
    /// Project save object: songs, guests, completed projects and reviews, song messages and the
    /// bracket weight.
    /// </summary>
    private class PlayerProjectData : StarSaveManager.ProtoSave
    {
        public int m_BracketWeight = 0;
        private PlayerSave.PlayerProjectData saveData = new PlayerSave.PlayerProjectData();
        public List<SongInfo> m_SongInfo = new List<SongInfo>();
        public List<StarPlayerInfo.InvitedGuest> m_Guests = new List<StarPlayerInfo.InvitedGuest>();
        public List<CompletedProject> m_CompletedProjects = new List<CompletedProject>();
        public List<CompletedProject> m_ProjectReview = new List<CompletedProject>();
        public Dictionary<string, List<SongVoteReceivedMessageSaveData>> m_SongVoteReceivedMessageSaveData = new Dictionary<string, List<SongVoteReceivedMessageSaveData>>();
        public List<SongFinishedBracketChangeMessageSaveData> m_SongFinishedBracketChangeMessages = new List<SongFinishedBracketChangeMessageSaveData>();

        public override void Save(ref System.IO.MemoryStream m)
        {
            // save guests
            saveData.guests.Clear();
            for (int i = 0; i < m_Guests.Count; ++i)
            {
                saveData.guests.Add(m_Guests[i].ToProtoForm());
            }

            // save completed projects     
            saveData.completedProjectsWindows.Clear();
            for (int i = 0; i < m_CompletedProjects.Count; ++i)
            {
                saveData.completedProjectsWindows.Add(m_CompletedProjects[i].ToProtoForm());
            }

            // save completed project reviews
            saveData.completedProjectsReviews.Clear();
            for (int i = 0; i < m_ProjectReview.Count; ++i)
            {
                saveData.completedProjectsReviews.Add(m_ProjectReview[i].ToProtoForm());
            }

            //save
            saveData.songs.Clear();
            for (int i = 0; i < m_SongInfo.Count; ++i)
            {
                saveData.songs.Add(m_SongInfo[i].ToProtoForm());
            }

            // Save our dictionary of song status update messages
            saveData.songVoteReceivedMessages.Clear();
            // Messages are flattened out of the per-album dictionary; Load groups them again by
            // their album id.
            foreach (var messageArray in m_SongVoteReceivedMessageSaveData.Values)
            {
                foreach (var message in messageArray)
                {
                    saveData.songVoteReceivedMessages.Add(message.ToProtoForm());
                }
            }

            saveData.songFinishedBracketChangeMessages.Clear();
            foreach (var bracketChange in m_SongFinishedBracketChangeMessages)
            {
                saveData.songFinishedBracketChangeMessages.Add(bracketChange.ToProtoForm());
            }

            saveData.bracketWeight = m_BracketWeight;

            StarProtoBufSerialization.PlayerSerializer.Serialize(m, saveData);

            base.Save(ref m);
        }

        public override void Load(System.IO.MemoryStream m)
        {
            // Deserializes into the existing message and appends to the lists without clearing
            // them.
            saveData = (PlayerSave.PlayerProjectData)StarProtoBufSerialization.PlayerSerializer.Deserialize(m, saveData, typeof(PlayerSave.PlayerProjectData));

            // load guests
            for (int i = 0; i < saveData.guests.Count; ++i)
            {
                m_Guests.Add(new StarPlayerInfo.InvitedGuest(saveData.guests[i]));
            }

            for (int i = 0; i < saveData.completedProjectsWindows.Count; ++i)
            {
                m_CompletedProjects.Add(new CompletedProject(saveData.completedProjectsWindows[i]));
            }

            for (int i = 0; i < saveData.completedProjectsReviews.Count; ++i)
            {
                m_ProjectReview.Add(new CompletedProject(saveData.completedProjectsReviews[i]));
            }

            for (int i = 0; i < saveData.songs.Count; ++i)
            {
                m_SongInfo.Add(new SongInfo(saveData.songs[i]));
            }

            // Load our dictionary of song status update messages
            for (int i = 0; i < saveData.songVoteReceivedMessages.Count; ++i)
            {
                var saveMessage = saveData.songVoteReceivedMessages[i];
                string albumID = saveMessage.albumID;

                if (m_SongVoteReceivedMessageSaveData.ContainsKey(albumID) == false)
                {
                    m_SongVoteReceivedMessageSaveData.Add(albumID, new List<SongVoteReceivedMessageSaveData>());
                }

                m_SongVoteReceivedMessageSaveData[albumID].Add(new SongVoteReceivedMessageSaveData(saveMessage));
            }

            for (int i = 0; i < saveData.songFinishedBracketChangeMessages.Count; ++i)
            {
                m_SongFinishedBracketChangeMessages.Add(new SongFinishedBracketChangeMessageSaveData(saveData.songFinishedBracketChangeMessages[i]));
            }

            m_BracketWeight = saveData.bracketWeight;
        }
    }
}
