/*
 * Keeps a count of stored furniture for each item name and writes it to the protobuf save under
 * numeric furniture ids. SetupFurnitureInventory creates the single static inventory, grants one
 * starter item and then hands the object to RegisterAndLoadSaveData. Every read and write goes
 * through GetFurniture, which adds a zero-count entry for a name it has not seen, and each change
 * sets markForSave. Save turns names into ids and Load turns ids back into names, both through
 * StarCribRoomManager, and entries that cannot be mapped are dropped.
 */
using System.Collections.Generic;
using System.IO;

using PlayerSaveSerializers;

using UnityEngine;

using pellaNo;
using ProtoBuf.Meta;

public partial class StarPlayerInfo : MonoBehaviour
{
    /// <summary>
    /// Static, so every StarPlayerInfo shares one inventory; it stays null until
    /// SetupFurnitureInventory runs with the serialization singleton present.
    /// </summary>
    private static FurnitureInventory m_furnitureInventory;

    /// <summary>
    /// An unknown name returns 0, but the lookup also adds an empty entry for it; Save does not
    /// write such entries because it skips counts of zero.
    /// </summary>
    public int GetStoredFurnitureQuantity(string itemName)
    {
        var item = m_furnitureInventory.GetFurniture(itemName);
        return item.storedQuantity;
    }

    public void RemoveStoredFurniture(string itemName, int amount)
    {
        var item = m_furnitureInventory.GetFurniture(itemName);
        // Removes at most what is stored, so the count stops at zero: with 3 stored, a request for
        // 5 removes 3 and leaves 0.
        item.storedQuantity -= System.Math.Min(item.storedQuantity, amount);
        m_furnitureInventory.markForSave = true;
    }

    public void AddStoredFurniture(string itemName, int amount, string source = "")
    {
        var item = m_furnitureInventory.GetFurniture(itemName);
        if (item != null)//null is the default for non-store (edit-mode only) items
        {
            item.storedQuantity += amount;
            m_furnitureInventory.markForSave = true;

            // The analytics event is sent only when the analytics service exists; the source label
            // is an empty string unless the caller passes one.
            if (StarAnalytics.exists())
            {
                StarAnalyticsEvents.ItemSourceEvent("furniture", source, itemName, amount);
            }
        }
    }

    private void SetupFurnitureInventory()
    {
        if (StarProtoBufSerialization.Exists())
        {
            // A fresh object replaces any earlier inventory each time setup runs.
            m_furnitureInventory = new FurnitureInventory();
            // grant our starter item
            AddStoredFurniture("electronic_001_1_2_starter", 1,"InitialInventory");
            // The starter item is added before registering. If saved data is then loaded into this
            // object, Load clears the items first, so the starter survives only when that data
            // contains it; Save writes it because its count is above zero.
            StarProtoBufSerialization.Instance.RegisterAndLoadSaveData("PFID", "STAR_PLAYER_FURNITURE_INV_DATA", m_furnitureInventory);
        }
    }

    private class FurnitureInventory : StarSaveManager.ProtoSave
    {
        /// <summary>
        /// Proto message reused across saves; Load replaces it with the deserialized copy.
        /// </summary>
        private PlayerSave.FurnitureInventoryData saveData = new PlayerSave.FurnitureInventoryData();

        public class FurnitureItem
        {
            public string itemName;
            public int storedQuantity;
        }

        /// <summary>
        /// Keyed by item name; each value carries the same name so Save can look up its furniture
        /// id.
        /// </summary>
        public Dictionary<string, FurnitureItem> m_items = new Dictionary<string, FurnitureItem>();

        public FurnitureInventory()
        {
            
        }

        /// <summary>
        /// Returns the existing entry, or creates, stores and returns one with a count of 0, so the
        /// result is never null.
        /// </summary>
        public FurnitureItem GetFurniture(string itemName)
        {
            FurnitureItem item = null;
            if (m_items.TryGetValue(itemName, out item) == false)
            {
                item = new FurnitureItem();
                item.itemName = itemName;
                m_items.Add(itemName, item);
            }
            return item;
        }

        public override void Save(ref System.IO.MemoryStream m)
        {
            // The message is rebuilt from scratch on every save, so items removed or emptied since
            // the last save are not written again.
            saveData.storage.Clear();
            foreach(var item in m_items.Values)
            {
                // Items with a count of zero or less, or with no name, are left out of the save.
                if (item.storedQuantity > 0 && string.IsNullOrEmpty(item.itemName) == false)
                {
                    // Only names that map to an id above 0 are written; anything else is dropped
                    // from the save.
                    int id = StarCribRoomManager.Instance.GetFurnitureId(item.itemName);
                    if (id > 0)
                    {
                        var protoItem = new PlayerSave.StoredFurnitureItem();
                        protoItem.id = (uint)id;
                        protoItem.quantity = (uint)item.storedQuantity;
                        saveData.storage.Add(protoItem);
                    }
                }
            }

            StarProtoBufSerialization.PlayerSerializer.Serialize(m, saveData);

            base.Save(ref m);
        }

        public override void Load(System.IO.MemoryStream m)
        {
            saveData = (PlayerSave.FurnitureInventoryData)StarProtoBufSerialization.PlayerSerializer.Deserialize(m, null, typeof(PlayerSave.FurnitureInventoryData));
            // Entries already in memory are discarded, so the loaded data fully replaces them,
            // including the starter item added during setup.
            m_items.Clear();
            foreach(var item in saveData.storage)
            {
                // Without the crib room manager no ids can be turned into names and the inventory
                // loads empty; Setup initialises that manager before creating the inventory.
                if (item.id > 0 && StarCribRoomManager.Instance != null)
                {
                    var itemName = StarCribRoomManager.Instance.GetFurnitureName((int)item.id);
                    if (string.IsNullOrEmpty(itemName) == false)
                    {
                        var itemData = new FurnitureItem();
                        itemData.itemName = itemName;
                        itemData.storedQuantity = (int)item.quantity;
                        // Dictionary.Add throws if two saved ids resolve to the same name.
                        m_items.Add(itemData.itemName, itemData);
                    }
                }
            }
        }
    }
}
