/*
 * Serializable records for a crib room and the items placed in it. Each item stores its name,
 * facing and x/y position. AddItem and RemoveItem set markForSave; AddItems only appends.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class StarCribRoomData
{
    public int roomId;

    public List<StarCribItemData> items = new List<StarCribItemData>();

    public bool markForSave;

    public string serverID = string.Empty;
    public string owner = string.Empty;

    public StarCribItemData AddItem(string itemName, int posX, int posY, int facing)
    {
        StarCribItemData newItem = new StarCribItemData();
        newItem.Set(itemName, posX, posY, facing);
        items.Add(newItem);
        markForSave = true;

        return (newItem);
    }

    public void RemoveItem(StarCribItemData item)
    {
        // markForSave is set even when the item was not in the list.
        items.Remove(item);
        markForSave = true;
    }

    /// <summary>
    /// Appends without checking for duplicates and without setting markForSave.
    /// </summary>
    public void AddItems(IEnumerable<StarCribItemData> items)
    {
        foreach (StarCribItemData it in items)
        {
            this.items.Add(it);
        }
    }
}

[Serializable]
public class StarCribItemData
{
    [Obsolete("Use itemName instead.")]
    public int itemId;

    public Vector3 worldPos;

    public string itemName;

    public int facing;

    public int x = 0;

    public int y = 0;

    public void Set(string itemName, int posX, int posY, int facing)
    {
        this.itemName = itemName;
        this.facing = facing;
        x = posX;
        y = posY;
    }
}
