/*
 * Keeps crib room layouts in one in-memory cache, fetches rooms from the server on demand, and
 * sends the current player's changed rooms back. Room, crib and furniture definitions are read
 * from CSV text assets during Init. Cached items hold furniture names, while server protos hold
 * numeric IDs, so conversion goes through the furniture table in both directions. Editing runs
 * StartEditRoom, then the item methods, then StopEditRoom, which flags the room so the next
 * SaveRoomsToServer sends it. A dirty flag set by level-up and item-seen events makes the
 * per-category "new item" flags be recomputed lazily on the next query.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class StarCribRoomManager
{
	/// <summary>
	/// Raised with the room read back from the cache; on the server path it can be null when the
	/// reply carried no room or its roomId did not parse.
	/// </summary>
	public System.Action<string, int, StarCribRoomData> RoomLoaded;
	public System.Action<string, int> RoomLoadFailed;
	private StarCribRoomData editRoom = null;
	private List<StarCribRoomData> m_roomCache = new List<StarCribRoomData>();
	/// <summary>
	/// Starts true so the first HasNewItems call computes the flags.
	/// </summary>
	private bool m_categoryNewDirty = true;
	/// <summary>
	/// One entry per category, indexed by (int)FurnitureMajorCategory, so category values must lie
	/// in 0 to 5.
	/// </summary>
	private bool[] m_categoryNew = new bool[6];
	/// <summary>
	/// Keyed by the id column of the CSV; Dictionary.Add throws if two rows share an id.
	/// </summary>
	private Dictionary<int,StarCribRoomSchema> m_roomSchemas = new Dictionary<int, StarCribRoomSchema>();
	private Dictionary<int,StarCribSchema> m_cribSchemas = new Dictionary<int, StarCribSchema>();
	private List<CribStoreData> m_furnitureSchemas = new List<CribStoreData>();

	#region Singleton
	/// <summary>
	/// Set only by Init and null until it has run.
	/// </summary>
	public static StarCribRoomManager Instance { get; private set;}

	#region Public Interface
	/// <summary>
	/// Only the current player's rooms are served from the cache, and the callback then fires
	/// synchronously. Other players' rooms always go to the server, even when cached.
	/// </summary>
	public void GetRoom(string owner, int roomId)
	{
		if (owner == NetworkUserProxy.Instance.ZenmetorId) // If getting current player Room
		{
			StarCribRoomData room = GetRoomFromCache(owner, roomId);
			if (null != room)  // If room in cache
			{
				if (null != RoomLoaded)
				{
					RoomLoaded(room.owner, room.roomId, room);
				}
				return;
			}			
		}
		GetRoomFromServer(owner, roomId);// Otherwise, get it from the server
	}

	public StarCribRoomData GetRoomFromCache(string owner, int roomId)
	{
		// Linear search returning the first match or null.
		return m_roomCache.Find(r => r.owner == owner &&  r.roomId == roomId);
	}

	/// <summary>
	/// An existing entry is returned unchanged, and its serverID is not updated. Otherwise a new
	/// room is created already flagged for save.
	/// </summary>
	public StarCribRoomData AddRoom(string owner, int roomId, string serverId)
	{
		StarCribRoomData room = GetRoomFromCache(owner, roomId);
		if (null != room) // already in cache
		{
			return room;
		}
		room = new StarCribRoomData();
		room.owner = owner;
		room.roomId = roomId;
		room.serverID = serverId;
		room.markForSave = true;
		m_roomCache.Add(room);
		return room;
	}

	public StarCribRoomData RoomToLoad { get; set; }
	public bool EditMode { get; private set; }

	public void StartEditRoom(StarCribRoomData room)
	{
		editRoom = room;
		// EditMode is true only for the player's own room, so another player's room can be set as
		// editRoom while every item method does nothing.
		EditMode = (null != editRoom && editRoom.owner == NetworkUserProxy.Instance.ZenmetorId);
	}
	public void StopEditRoom()
	{
		// Must run before editRoom is cleared, because MarkEditRoomForSave needs both editRoom and
		// EditMode.
		MarkEditRoomForSave();
		editRoom = null;
		EditMode = false;
	}

	public void MarkEditRoomForSave()
	{
		if (null != editRoom && EditMode)
		{
			editRoom.markForSave = true;
		}
	}

	/// <summary>
	/// Returns null when not in edit mode.
	/// </summary>
	public StarCribItemData AddCribItem(string itemName, int posX, int posY, int facing)
	{
		if (null != editRoom && EditMode)
		{
			return editRoom.AddItem(itemName, posX, posY, facing);
		}
		return null;
	}

	public void UpdateCribItem(StarCribItemData item, string itemName, int posX, int posY, int facing)
	{
		if (null != item && null != editRoom && EditMode)
		{
			item.Set(itemName, posX, posY, facing);
			// Like the other item methods, this one checks EditMode and whether editRoom is null.
			// The item is changed in place; the room is marked for save only when it holds the
			// item.
			if (editRoom.items.Contains(item))
			{
				editRoom.markForSave = true;
			}
		}
	}

	public void RemoveCribItem(StarCribItemData item)
	{
		if (null != editRoom && EditMode)
		{
			editRoom.RemoveItem(item);
		}
	}

	public StarCribRoomSchema GetRoomSchema(int roomId)
	{
		StarCribRoomSchema schema = null;
		m_roomSchemas.TryGetValue(roomId, out schema);
		return schema;
	}

	public StarCribSchema GetCribSchema(int cribId)
	{
		StarCribSchema schema = null;
		m_cribSchemas.TryGetValue(cribId, out schema);
		return schema;
	}

	/// <summary>
	/// Scans in dictionary order and returns the first schema with that scene name, or null.
	/// </summary>
	public StarCribRoomSchema FindRoomSchema(string sceneName)
	{
		foreach (StarCribRoomSchema schema in m_roomSchemas.Values)
		{
			if (schema.sceneName == sceneName)
			{
				return schema;
			}
		}
		return null;
	}

    
	/// <summary>
	/// Yields lazily, so changing m_furnitureSchemas during enumeration throws.
	/// </summary>
	public IEnumerable<CribStoreData> AllStoreData 
	{
		get
		{
			foreach (CribStoreData data in m_furnitureSchemas)
			{
				yield return data;
			}
		}
	}

	public CribStoreData GetFurniture(int itemId)
	{
		CribStoreData foundDate = m_furnitureSchemas.Find(d => d.itemId == itemId);
		if (null != foundDate)
		{
			return foundDate;
		}
		return null;
	}

	public string GetFurnitureName(int itemId)
	{
		CribStoreData data = GetFurniture(itemId);
		if (null != data)
		{
			return data.name;
		}
		return string.Empty;
	}

	/// <summary>
	/// Returns 0 for an unknown name, and ConvertRoomToProto then sends "0" as that item's ID.
	/// </summary>
	public int GetFurnitureId(string furnitureName)
	{
		 CribStoreData data = m_furnitureSchemas.Find(d => d.name == furnitureName);
		 if (null != data)
		 {
		 	return data.itemId;
		 }
		 return 0;
	}

	public void ClearOtherPlayersCache()
	{
		string playerId = NetworkUserProxy.Instance.ZenmetorId;
		// Keeps only the rooms owned by the current player.
		m_roomCache.RemoveAll(r => r.owner != playerId);
	}

	public void ClearAllCache()
	{
		m_roomCache.Clear();
	}
	#endregion

	#region Init Instance
	public static void Init()
	{
		// Repeated calls do nothing, so schemas load and callbacks register once.
		if (null == Instance)
		{
			Instance = new StarCribRoomManager();
			Instance.LoadSchemas();

			if (pellaNo.Manager.gtGameManager.instance != null)
			{
				pellaNo.Manager.gtGameManager.instance.EventHandler.AddCallback(pellaNo.ECurrencyUpdate_Type.Level, Instance.OnLevelUp, null, true);
				pellaNo.Manager.gtGameManager.instance.EventHandler.AddCallback(pellaNo.EWipeSave.WipeSave, Instance.OnWipeSave, null, true);
			}
			if (StarPlayerInfo.Exists)
			{
				StarPlayerInfo.Instance.Store.CribItemSeen += Instance.OnNewItemSeen;
			}
			// Seeds the variable with 0 only when absent, so a stored value survives.
			if ( !pellaNo.gtVariableTable.ValueExists("notification_quest_furniture"))
			{
				pellaNo.gtVariableTable.SetValue("notification_quest_furniture", 0);
			}
		}
	}
	#endregion

	#endregion

	#region Room APIs
	private void GetRoomFromServer(string zenmetorId, int roomId)
	{
		// Wraps the single roomId in a one-element array for the batch request.
		StarGetCribRoomProcess.GetRooms(OnGetRoomSuccess, OnGetRoomFail, zenmetorId, new int[]{roomId});
	}

	private void OnGetRoomSuccess(string roomOwner, int roomId, AppProtos.RoomCribItem protoRoom)
	{
		if (null != protoRoom)
		{
			// Adds or refreshes the cache entry before RoomLoaded reads it back from the cache.
			LoadRoomFromProto(protoRoom);
		}
		if (null != RoomLoaded)
		{
			RoomLoaded(roomOwner, roomId, GetRoomFromCache(roomOwner, roomId));
		}
	}


	private void OnGetRoomFail(string zenmetorId, int roomId)
	{
		if (null != RoomLoadFailed)
		{
			RoomLoadFailed(zenmetorId, roomId);
		}
	}


	public void SaveRoomsToServer()
	{
		List<AppProtos.Room> roomsToSave = new List<AppProtos.Room>();
		foreach (StarCribRoomData room in m_roomCache)
		{
			// The flag is cleared as soon as the room is converted, before the server replies. A
			// failed save does not re-flag the room; OnSaveRoomFail may remove it from the cache
			// instead.
			if (room.markForSave && room.owner == NetworkUserProxy.Instance.ZenmetorId)
			{
				AppProtos.Room protoRoom = ConvertRoomToProto(room);
				if (null != protoRoom)
				{
					roomsToSave.Add(protoRoom);
					room.markForSave = false;
				}
			}
		}

		// No request is sent when nothing is flagged.
		if (roomsToSave.Count > 0)
		{
			StarSaveCribRoomProcess.SaveRooms(OnSaveRoomSuccess, OnSaveRoomFail, roomsToSave.ToArray());
		}		
	}

	private void SaveRoomToServer(string owner, int roomId)
	{
		// Sends the room whether or not it is flagged, then clears the flag.
		StarCribRoomData room = GetRoomFromCache(owner, roomId);
		if (null != room && room.owner == NetworkUserProxy.Instance.ZenmetorId)
		{
			StarSaveCribRoomProcess.SaveRooms(OnSaveRoomSuccess, OnSaveRoomFail, new AppProtos.Room[]{ConvertRoomToProto(room)});
			room.markForSave = false;
		}
	}

	private void OnSaveRoomSuccess(AppProtos.Room protoRoom)
	{
		if (null != protoRoom)
		{
			int roomId = 0;
			// The server returns roomId as a string, and a reply that does not parse is ignored.
			// The stored server id is sent back in protoRoom.id on later saves.
			if (int.TryParse(protoRoom.roomId, out roomId))
			{
				StarCribRoomData room = GetRoomFromCache(protoRoom.playerId , roomId);
				if (null == room)
				{
					return;
				}
				room.serverID = protoRoom.id;
			}
		}
	}

	private void OnSaveRoomFail(string zenmetorId, int roomId)
	{
		// The cached room is dropped unless the room being edited shares either its owner or its
		// room ID. For example, while editing player A's room 2, a failed save of A's room 3 keeps
		// room 3 because the owners match.
		if (null == editRoom ||
		    (editRoom.owner != zenmetorId && editRoom.roomId != roomId))
		{
			m_roomCache.RemoveAll(r => r.owner == zenmetorId && r.roomId == roomId);
		}
	}

	private AppProtos.Room ConvertRoomToProto(StarCribRoomData room)
	{
		if (null == room) return null;

		AppProtos.Room protoRoom = new AppProtos.Room();
		protoRoom.playerId = room.owner;
		protoRoom.roomId = room.roomId.ToString();
		protoRoom.id = room.serverID;
		foreach (StarCribItemData item in room.items)
		{
			AppProtos.CribItem protoItem = new AppProtos.CribItem();
			int itemId = GetFurnitureId(item.itemName);
			protoItem.itemId = itemId.ToString();
			protoItem.posX = item.x;
			protoItem.posY = item.y;
			protoItem.facing = item.facing;
			protoRoom.cribItems.Add(protoItem);
		}
		return protoRoom;
	}

	private void LoadRoomFromProto(AppProtos.RoomCribItem protoRoom)
	{
		if (null != protoRoom)
		{
			int roomId = 0;
			if (int.TryParse(protoRoom.roomId, out roomId))
			{
				// If the room is already cached, AddRoom returns that same object, so a refetch
				// replaces its items in place.
				StarCribRoomData room = AddRoom(protoRoom.playerId, roomId, protoRoom.id);
				if (null != room)
				{
					LoadItemsFromProto(room, protoRoom.cribItems);
				}
			}
		}
	}

	private void LoadItemsFromProto(StarCribRoomData room, List<AppProtos.CribItem> protoItems )
	{
		// Replaces the items rather than merging. Items whose ID does not parse or has no
		// furniture entry are dropped without notice.
		room.items.Clear();
		foreach (AppProtos.CribItem protoItem in protoItems)
		{
			int itemId = 0;
			if (int.TryParse(protoItem.itemId, out itemId))
			{
				string furnitureName = GetFurnitureName(itemId);
				if (!string.IsNullOrEmpty(furnitureName))
				{
					room.AddItem(furnitureName, protoItem.posX, protoItem.posY, protoItem.facing);
				}
			}
		}
		// The loaded state matches the server, so the room needs no save.
		room.markForSave = false;
	}

	#endregion

	public bool HasNewItems()
	{
		UpdateCategoriesSeen();
		for (int i = 0; i < m_categoryNew.Length; ++i)
		{
			if (m_categoryNew[i])
				return true;
		}
		return false;
	}

	public bool HasNewItems(FurnitureMajorCategory category)
	{
		UpdateCategoriesSeen();
		// The category must lie in 0 to 5, the range of m_categoryNew.
		return m_categoryNew[(int)category];
	}

	private void OnNewItemSeen(int id)
	{
		m_categoryNewDirty = true;
	}

	private void OnLevelUp(pellaNo.gtEvent pEvent)
	{
		m_categoryNewDirty = true;
	}

	private void OnWipeSave(pellaNo.gtEvent pEvent)
	{
		// Unregisters only the wipe callback, so a later wipe does not clear the cache again,
		// while the level-up callback stays registered.
		pellaNo.Manager.gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.EWipeSave.WipeSave, OnWipeSave);
		ClearAllCache();
	}

	private void ClearAllCategoryNew()
	{
		for (int i = 0; i < m_categoryNew.Length; ++i)
		{
			m_categoryNew[i] = false;
		}
	}

	private void UpdateCategoriesSeen()
	{
		// Recomputes only when dirty. An item counts as new when it is visible, its unlockLevel is
		// at or below the player's level, and it is unseen; for example, unlockLevel 5 at level 5
		// counts. Without StarPlayerInfo all flags stay false until the next event marks them
		// dirty.
		if (Instance.m_categoryNewDirty == true)
		{
			Instance.m_categoryNewDirty = false;
			ClearAllCategoryNew();
			if (StarPlayerInfo.Exists)
			{
				int level = StarPlayerInfo.Instance.m_CurLevel;
				foreach (CribStoreData data in AllStoreData)
				{
					if (data.visible && data.unlockLevel <= level && !StarPlayerInfo.Instance.Store.HasSeenCribItem(data.itemId)) // new item
					{
						m_categoryNew[(int)data.category] = true;
					}
				}
			}
		}
	}

	/// <summary>
	/// Clears the flags now and marks them dirty, so the next query recomputes them from the seen
	/// items.
	/// </summary>
	public void HandleCribShopClosed()
	{
		ClearAllCategoryNew();
		Instance.m_categoryNewDirty = true;
	}

	private void LoadSchemas()
	{
		LoadCribSchemas();
		LoadRoomSchemas();
		LoadFurnitureSchemas("CSV/crib_store_data");
	}

	private void LoadRoomSchemas()
	{
		string csvPath = "CSV/crib_room_data";
		
		m_roomSchemas.Clear();
		TextAsset textAsset = StarResources.Load<TextAsset>(csvPath, string.Empty);

		List<List<string>> csvData = pellaNo.Utilities.gtCSV.GetCSVDataFromTextAsset(textAsset);
		
		// starts at 1 to avoid header line in csv file
		for (int csvTableRowIndex = 1; csvTableRowIndex < csvData.Count; ++csvTableRowIndex)
		{			
			List<string> currentLine = csvData[csvTableRowIndex];

			StarCribRoomSchema schema = new StarCribRoomSchema();
			// A failed parse leaves id at 0, so two unparsable rows would collide in Add.
			int.TryParse(currentLine[0], out schema.id);
			int.TryParse(currentLine[1], out schema.cribId);
			schema.sceneName = currentLine[2];
			m_roomSchemas.Add(schema.id, schema);
		}
	}

	private void LoadCribSchemas()
	{
		string csvPath = "CSV/crib_data";
		
		m_cribSchemas.Clear();
		TextAsset textAsset = StarResources.Load<TextAsset>(csvPath, string.Empty);
		
		List<List<string>> csvData = pellaNo.Utilities.gtCSV.GetCSVDataFromTextAsset(textAsset);
		
		// starts at 1 to avoid header line in csv file
		for (int csvTableRowIndex = 1; csvTableRowIndex < csvData.Count; ++csvTableRowIndex)
		{			
			List<string> currentLine = csvData[csvTableRowIndex];
			
			StarCribSchema schema = new StarCribSchema();
			int.TryParse(currentLine[0], out schema.id);
			m_cribSchemas.Add(schema.id, schema);
		}
	}

	private void LoadFurnitureSchemas(string filePath)
	{
		m_furnitureSchemas.Clear();
		TextAsset textAsset = StarResources.Load<TextAsset>(filePath, string.Empty);

		List<List<string>> csvData = pellaNo.Utilities.gtCSV.GetCSVDataFromTextAsset(textAsset);

		// first line contains fields names instead of actual data
		for(int i = 1; i < csvData.Count; ++i)
		{
			List<string> line = csvData[i];
			CribStoreData storeData = new CribStoreData();
			storeData.name = line[0];
			// Failed parses leave the default 0 or false.
			int.TryParse(line[1], out storeData.itemId);
			bool.TryParse(line[2], out storeData.visible);
			try 
			{
				// Matching ignores case, and an unknown or empty value falls back to Furniture.
				storeData.category = (FurnitureMajorCategory)System.Enum.Parse(typeof(FurnitureMajorCategory), line[3], true);
			}
			catch 
			{ 
				storeData.category = FurnitureMajorCategory.Furniture; 
			}
			int.TryParse(line[4], out storeData.price_1);
			storeData.currency_type_1 = line[5];
			int.TryParse(line[6], out storeData.price_2);
			storeData.currency_type_2 = line[7];
			int.TryParse(line[8], out storeData.unlockLevel);
			bool.TryParse(line[9], out storeData.featured);
			// The eleventh column is optional; without it the offset stays 0.
			if( line.Count > 10 ) 
			{
				float.TryParse(line[10], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out storeData.gridItemUIYOffset);
			}

			m_furnitureSchemas.Add(storeData);
		}
    }
    /// <summary>
    /// Returns null when no room is being edited. Otherwise it returns the item names in room
    /// order, whatever EditMode is.
    /// </summary>
    public List<string> CurrentRoomItemNames()
    {
        if (null == editRoom) return null;
        List<string> itemNames = new List<string>();
        foreach (StarCribItemData item in editRoom.items)
        {
            itemNames.Add(item.itemName);
        }
        return itemNames;
    }
}
