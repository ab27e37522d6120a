/*
 * Keeps a rectangular grid of tiles, places furniture entities on it, works out sprite sorting
 * orders for them, and loads and saves the room's furniture layout. Tile state lives in a flat
 * row-major TileData array, and each entity claims a FootprintRect of tiles on one or more
 * furniture layers. In play mode Awake registers a load object with the game manager and then
 * places furniture, either when the room manager's load events fire or straight from the embedded
 * room data; PlaceFurniture always unregisters the load object. Every snap or placement ends in
 * UpdateDrawOrder, which needs the obstacles array to be set and Camera.main to exist.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Linq;
using System.Collections.Generic;

// Container object for crib tiles, player entities and level furniture

[ExecuteInEditMode]
public class IsoGrid : MonoBehaviour {
	#region Fields exposed to inspector

	/// <summary>
	/// Column count; together with sizeY it fixes tileData's length at sizeX * sizeY, and changing
	/// it takes effect only after OnGridChanged or ResetGrid rebuilds the tiles.
	/// </summary>
	[HideInInspector]
	[SerializeField]
	private int sizeX = 2;
	[SerializeField]
	[HideInInspector]
	private int sizeY = 2;
	/// <summary>
	/// Edge length of one tile in the grid's local units, used for every tile-to-world conversion.
	/// </summary>
	[HideInInspector]
	[SerializeField]
	private float tileSize = 4.528f;
	/// <summary>
	/// Row-major tile array, index y * SizeX + x; it is serialized so wall flags and occupancy
	/// persist with the scene.
	/// </summary>
	[SerializeField]
	private TileData[] tileData;
	public GameObject Level;
	public GameObject EditorTilePrefab;
	public GameObject ObjectSelectionPrefab;
	public GameObject ObjectPlacementPrefab;
	/// <summary>
	/// Multiplied by the main camera's forward vector in GetWorldGridPos; a negative value moves
	/// objects back along the view direction, towards the camera.
	/// </summary>
	public int objectOffset = -30;
	#endregion

	#region Private members

	/// <summary>
	/// Entities placed through AddObjectToGrid; entries can become null when objects are destroyed
	/// elsewhere, so most loops over it check for null.
	/// </summary>
	List<GridEntity> mEntityList = new List<GridEntity>();
	/// <summary>
	/// Set by UpdateDrawOrder to one above the background minimum and given to entities whose
	/// layers are ground only.
	/// </summary>
	private int floorObjectDrawOrder;
	private List<TelrotecBGTile> mBgTiles = new List<TelrotecBGTile>();
	/// <summary>
	/// Null until a room is loaded from the room manager or created with AddRoom.
	/// </summary>
	private StarCribRoomData mRoomData;
	/// <summary>
	/// Serialized layout used when no networked room is available, and copied into newly created
	/// rooms.
	/// </summary>
	[SerializeField] private StarCribRoomData mEmbeddedRoomData = new StarCribRoomData();
	/// <summary>
	/// Set on application quit so OnDestroy skips stopping edits and saving while the app shuts
	/// down.
	/// </summary>
	private bool isQuitting;
	
	#endregion
	public event Action gridChangedDelegate;
	public event Action GridUpdated;
	public event Action<GridEntity> GridEntityAdded;

	#region Public properties

	/// <summary>
	/// Indexed [x, y]; holds each tile's drawingOrder, and its dimensions, not SizeX/SizeY, bound
	/// the draw-order loops.
	/// </summary>
	public GridObstacleCollider[,] obstacles { get; set; }

	public int SizeX {
		get { return sizeX; }
		// Zero, negative and unchanged values are ignored, and the setter does not rebuild
		// tileData.
		set { if (value > 0 && sizeX != value) { sizeX = value; } }
	}

	public int SizeY {
		get { return sizeY; }
		set { if (value > 0 && sizeY != value) { sizeY = value; } }
	}

	public float TileSize {
		get { return tileSize; }
		set { if (value > 0 && tileSize != value) { tileSize = value; } }
	}

	public float HalfTileSize {
		get { return TileSize * 0.5f; }
	}

	/// <summary>
	/// Lazily skips null list entries, so callers never see destroyed slots.
	/// </summary>
	public IEnumerable<GridEntity> AllEntities {
		get {
			foreach (GridEntity entity in mEntityList) {
				if (entity != null) {
					yield return entity;
				}
			}
		}
	}
	#endregion

	#region Unity callbacks
	/// <summary>
	/// The room manager is initialised in edit mode too; everything after this runs only in play
	/// mode.
	/// </summary>
	void Awake() {
		StarCribRoomManager.Init();
		
		if(UnityEngine.Application.isPlaying)
		{
			this.enabled = true;
			
			// We're loading a level, register us.
			if(StarGameManager.Instance != null)
			{
				StarGameManager.Instance.AddLoadObject();
			}

			// An empty host ID means no remote crib is being visited, so the local player may
			// become the host below.
			string cribHostID = StarChatManager.Instance.RemoteCribChatHostID;
			int cribRoomID = 0;
			
			// Find a matching room schema for this level.
			StarCribRoomSchema roomSchema = StarCribRoomManager.Instance.FindRoomSchema(UnityEngine.Application.loadedLevelName);
			if(roomSchema != null)
			{
				cribRoomID = roomSchema.id;
				StarChatManager.Instance.NewCribRoomID = cribRoomID;

				// Check to see if the player owns the room.
				if(string.IsNullOrEmpty(cribHostID) && StarPlayerInfo.Instance.OwnsCrib(roomSchema.cribId))
				{
					cribHostID = NetworkUserProxy.Instance.ZenmetorId;
				}
			}
			else
			{
				// -1 tells the chat manager this level has no crib room schema.
				StarChatManager.Instance.NewCribRoomID = -1;
			}
			
			// A network load needs both a host and a positive room ID; the handlers unsubscribe
			// themselves after the first load result, success or failure.
			if(!string.IsNullOrEmpty(cribHostID) && cribRoomID > 0)
			{
				StarCribRoomManager.Instance.RoomLoaded += OnRoomDataLoaded;
				StarCribRoomManager.Instance.RoomLoadFailed += OnRoomDataLoadFailed;
				
				StarCribRoomManager.Instance.GetRoom(cribHostID, cribRoomID);
			}
			else
			{
				// No networking, just use the embedded room data.
				PlaceFurniture(mEmbeddedRoomData);
			}			
			mBgTiles = FindObjectsOfType<TelrotecBGTile>().ToList();
		}
	}
	
	/// <summary>
	/// Creates a room for this level owned by the local player and seeds it with the embedded
	/// items; the null check on mRoomData keeps it from creating a second room.
	/// </summary>
	public void HandleEnteringChatRoomThePlayerCanOwn()
	{	
		// See if this room is in the room schema database
		StarCribRoomSchema roomSchema = StarCribRoomManager.Instance.FindRoomSchema(UnityEngine.Application.loadedLevelName);
		
		if(roomSchema != null && mRoomData == null)
		{
			mRoomData = StarCribRoomManager.Instance.AddRoom(NetworkUserProxy.Instance.ZenmetorId, roomSchema.id, string.Empty);
			mRoomData.AddItems(mEmbeddedRoomData.items);
		}
	}
	
	/// <summary>
	/// Takes the loaded room; if none came back and the local player is the owner, it builds one
	/// from the embedded items provided the schema ID matches and the crib is owned.
	/// </summary>
	private void OnRoomDataLoaded(string owner, int roomId, StarCribRoomData room)
	{
		bool bFallback = false;
		bool isMyRoom = (owner == NetworkUserProxy.Instance.ZenmetorId);

		mRoomData = room;
		
		// If we didn't find room data, but have a valid one in our client, use that instead.
		if(mRoomData == null && isMyRoom)
		{			
			// Check to see if this is my room
			StarCribRoomSchema roomSchema = StarCribRoomManager.Instance.FindRoomSchema(UnityEngine.Application.loadedLevelName);
			
			if(roomSchema != null && roomSchema.id == roomId && StarPlayerInfo.Instance.OwnsCrib(roomSchema.cribId))
			{
				mRoomData = StarCribRoomManager.Instance.AddRoom(NetworkUserProxy.Instance.ZenmetorId, roomSchema.id, string.Empty);
				mRoomData.AddItems(mEmbeddedRoomData.items);
			}
		}
		
		if(mRoomData != null)
		{
			// Only the local owner's room enters edit mode; visitors just see the furniture
			// placed.
			if(!bFallback && isMyRoom)
			{
				StarCribRoomManager.Instance.StartEditRoom(mRoomData);
			}

			PlaceFurniture(mRoomData);
		}
		else
		{
			// This is probably not my room, but a friend's room so we just create based off of furniture
			PlaceFurniture(mEmbeddedRoomData);
		}
		
		// Unsubscribing here makes the handler run once per Awake.
		StarCribRoomManager.Instance.RoomLoaded -= OnRoomDataLoaded;
		StarCribRoomManager.Instance.RoomLoadFailed -= OnRoomDataLoadFailed;
	}
	
	/// <summary>
	/// A failed load falls back to the embedded layout so the level still gets furniture and the
	/// load object is released.
	/// </summary>
	private void OnRoomDataLoadFailed(string owner, int roomId)
	{
		// This is probably not my room, but a friend's room so we just create based off of furniture
		PlaceFurniture(mEmbeddedRoomData);
		
		StarCribRoomManager.Instance.RoomLoaded -= OnRoomDataLoaded;
		StarCribRoomManager.Instance.RoomLoadFailed -= OnRoomDataLoadFailed;
	}
	
	/// <summary>
	/// Restarts editing on the current room so changes after a purchase are kept; nothing happens
	/// while no room data is loaded.
	/// </summary>
	public void HandleCribPurchased()
	{
		// If we bought a new crib room, and we're in it, we need to save the room
		if(mRoomData != null)
		{
			StarCribRoomManager.Instance.StartEditRoom(mRoomData);
		}
	}

	/// <summary>
	/// Outside quitting, stops editing, drops the load handlers and saves rooms to the server
	/// before the furniture objects are destroyed.
	/// </summary>
	private void OnDestroy() {
		if(UnityEngine.Application.isPlaying)
		{
			if(!isQuitting && StarCribRoomManager.Instance != null)
			{
				StarCribRoomManager.Instance.StopEditRoom();
				
				StarCribRoomManager.Instance.RoomLoaded -= OnRoomDataLoaded;
				StarCribRoomManager.Instance.RoomLoadFailed -= OnRoomDataLoadFailed;
				StarCribRoomManager.Instance.SaveRoomsToServer();
			}
	
			// Destroy all placed/non placed furniture
			for (int i = 0; i < mEntityList.Count; i++) {
				// Some may be null if destroyed outside this script, handle that.
				if (mEntityList[i] != null) {
					Destroy (mEntityList [i].gameObject);
					mEntityList [i] = null;
				}
			}
			mEntityList.Clear ();
		}
	}

	private void OnApplicationQuit() {
		isQuitting = true;
	}
	#endregion

	/// <summary>
	/// Looks on this object and its parents for a StarIsoScene and reports whether its level type
	/// is Crib.
	/// </summary>
	public bool IsCrib()
	{
		var isoScene = GetComponentInParent<StarIsoScene>();
		if (isoScene != null && isoScene.Type == StarIsoScene.LevelType.Crib) {
			return true; 
		}

		return false;
	}

	/// <summary>
	/// Tiles are rebuilt first so the editor grid and the placement mesh see the new size before
	/// listeners are told.
	/// </summary>
	public void OnGridChanged() {
		CreateTileData();
		UpdateEditorGrid();
		PlacementGrid placementGrid = GetComponentInChildren<PlacementGrid>();
		
		if(placementGrid)
		{
			placementGrid.BuildMesh();
		}
		if(gridChangedDelegate != null)
			gridChangedDelegate();

	}

	/// <summary>
	/// Parents the object under Level with an identity local transform; it touches no tiles or
	/// entity list and always returns true.
	/// </summary>
	public bool AddObjectForPlacement(GridEntity newObject) {	
		newObject.transform.SetParent(Level.transform);
		newObject.transform.localPosition = Vector3.zero;
		newObject.transform.localScale = Vector3.one;
		newObject.transform.localRotation = Quaternion.identity;	
		return true;
	}

	/// <summary>
	/// Fails on a null entity, an entity already in the list, a missing Level, or a footprint that
	/// is off-grid, occupied or, for wall objects, not all wall.
	/// </summary>
	public bool AddObjectToGrid(GridEntity entity, int gridX, int gridY, bool isBrandNewObject = false) {
		if (entity == null) {
			return false;
		}

		// Already added this object to the grid
		if (IsObjectOnGrid(entity)) {
			return false;
		}
		if (Level == null) {
			return false;
		}
		// See if all of the tiles that this entity rests on are free and can be used. 
		FootprintRect footprint = GetFootprintRectForEntity(entity, gridX, gridY);
		if(!CanPlaceEntityOnTile(entity, footprint))
			return false;

		// Occupy all of the tiles we are placing the object onto.
		for (int y = footprint.top; y <= footprint.bottom; y++) {
			for (int x = footprint.left; x <= footprint.right; x++) {
				TileData tile = GetTileData(x, y);
				tile.SetOccupied(footprint.layers, true);
			}
		}

		// The snap runs a draw-order pass and GridUpdated fires before the entity joins
		// mEntityList, so neither sees the new entity in the list.
		SnapEntityToGridPos(entity, gridX, gridY);
		if(GridUpdated != null)
			GridUpdated();

		entity.gridPosX = gridX;
		entity.gridPosY = gridY;
		// Last-placed values are written here directly rather than relying on the snap's own
		// placement check, which runs after these tiles are already occupied.
		entity.LastPlacedPosX = gridX;
		entity.LastPlacedPosY = gridY;
		entity.LastPlacedFacing = entity.currentFace;
		if (isBrandNewObject && GridEntityAdded != null)
			GridEntityAdded(entity);
		mEntityList.Add(entity);
		return true;
	}

	/// <summary>
	/// Frees tiles only for placed entities, using the last placed pivot with the entity's current
	/// facing; it returns true even if the entity was not in the list.
	/// </summary>
	public bool RemoveObject(GridEntity entity) {
		if (entity == null) {
			return false;
		}

		if (entity.IsPlaced) {
			// Unoccupy tiles this entity was on.
			FootprintRect footprint = GetFootprintRectForEntity(entity, entity.LastPlacedPosX, entity.LastPlacedPosY);
			for (int y = footprint.top; y <= footprint.bottom; y++) {
				for (int x = footprint.left; x <= footprint.right; x++) {
					TileData tile = GetTileData(x, y);
					tile.SetOccupied(footprint.layers, false);
				}
			}
		}

		if(GridUpdated != null)
			GridUpdated();

		if (mEntityList.Contains(entity)) {
			mEntityList.Remove(entity);
		}
		return true;
	}

	public bool IsObjectOnGrid(GridEntity entity) {
		return mEntityList.Contains(entity);
	}

	/// <summary>
	/// Matches entity pivots only, not the rest of their footprints.
	/// </summary>
	public List<GridEntity> GetEntitiesOnTile(int gridX, int gridY)
	{
		List<GridEntity> Entities = new List<GridEntity>();
		foreach (GridEntity entity in mEntityList) {
			if (entity != null) {
				if (entity.gridPosX == gridX && entity.gridPosY == gridY) {
					Entities.Add (entity);
				}
			}			
		}

		return Entities;
		
	}
	
	/// <summary>
	/// Changes facing and refreshes the entity without checking or updating tile occupancy.
	/// </summary>
	public bool RotateObject(GridEntity entity) {
		if (entity == null) {
			return false;
		}

		if (Level == null) {
			return false;
		}

		// Get next possible facing for this entity.
		GridEntity.FaceIndex newFacing = entity.GetNextValidFacing (true);
		entity.currentFace = newFacing;
		entity.RefreshEntity ();
		
		if (ScriptManager.Instance)
		{ScriptManager.Instance.QueueScriptTrigger(ScriptManager.TriggerType.OnFurnitureRotated, entity.name);}

		return true;
	}

	/// <summary>
	/// GetTileData does no bounds check, so coordinates must lie inside the grid.
	/// </summary>
	public bool TileIsOccupied(int gridX, int gridY, TileData.FurnitureLayer[] layers) {
		TileData tile = GetTileData(gridX, gridY);
		return tile.GetOccupied(layers);
	}
	public bool TileIsPlaceable(int gridX, int gridY, TileData.FurnitureLayer[] layers) {
		TileData tile = GetTileData(gridX, gridY);
		return !tile.GetOccupied(layers);
	}

	// Returns all of the GridEntities whose pivot is on the provided tile.
	public List<GridEntity> GetEntitiesWithPivotOnTile(int gridX, int gridY) {
		List<GridEntity> intersectingEntities = new List<GridEntity>();
		foreach (GridEntity entity in mEntityList) {
			if (entity.gridPosX == gridX && entity.gridPosY == gridY) {
				intersectingEntities.Add(entity);
			}
		}

		return intersectingEntities;
	}

	/// <summary>
	/// Builds the footprint at the given pivot with the entity's current facing, then checks it.
	/// </summary>
	public bool CanPlaceEntityOnTile(GridEntity entity, int pivotX, int pivotY)
	{
		FootprintRect newFootprint = GetFootprintRectForEntity(entity, pivotX, pivotY);
		return CanPlaceEntityOnTile(entity, newFootprint);
	}

	public bool CanPlaceEntityOnTile(GridEntity entity, FootprintRect footprint)
	{
		// The bounds and occupancy check comes first so the wall check below only reads tiles
		// inside the grid.
		if(!IsFootprintPlaceable(footprint))
			return false;

		if(entity.wallObject && !FootprintIsAllWall(footprint))
			return false;

		return true;
	}
	
	public bool IsFootprintPlaceable(GridEntity entity, int pivotX, int pivotY) {
		FootprintRect newFootprint = GetFootprintRectForEntity(entity, pivotX, pivotY);
		return IsFootprintPlaceable(newFootprint);
	}
	
	/// <summary>
	/// Every tile in the inclusive rectangle must report a wall; it does no bounds check of its
	/// own.
	/// </summary>
	public bool FootprintIsAllWall(FootprintRect rect)
	{
		for (int y = rect.top; y <= rect.bottom; y++) {
			for (int x = rect.left; x <= rect.right; x++) {
				TileData tile = GetTileData(x, y);
				if(!tile.HasWall())
					return false;
			}			
		}

		return true;
	}

	public bool IsFootprintPlaceable(FootprintRect rect) {
		// Check to see if the new spot is on the grid.
		if (rect.top < 0 || rect.left < 0 || rect.bottom >= SizeY || rect.right >= SizeX) {
			return false;
		}

		// Check to see if the rect is intersecting anything
		for (int y = rect.top; y <= rect.bottom; y++) {
			for (int x = rect.left; x <= rect.right; x++) {
				if(!TileIsPlaceable(x, y, rect.layers))
					return false;
			}
		}

		return true;
	}
	
	public FootprintRect GetFootprintRectForEntity(GridEntity entity) {
		return GetFootprintRectForEntity(entity, entity.gridPosX, entity.gridPosY);
	}
	
	/// <summary>
	/// SE and NW facings swap width and height, and the pivot sits at the floored half size. For
	/// example, a 3x2 footprint facing SE becomes 2 wide and 3 tall; with pivot (5,5) that gives
	/// top 4, left 4, bottom 6, right 5. The layers array is shared with the entity's footprint,
	/// not copied.
	/// </summary>
	public FootprintRect GetFootprintRectForEntity(GridEntity entity, int pivotX, int pivotY) {
		int width = entity.footprint.width;
		int height = entity.footprint.height;
		if (entity.currentFace == GridEntity.FaceIndex.kSEFace || entity.currentFace == GridEntity.FaceIndex.kNWFace)
		{
			// Swap width and height
			int tmp = width;
			width = height;
			height = tmp;
		}

		int hWidth = (int)Math.Floor(width / 2.0f);
		int hHeight = (int)Math.Floor(height / 2.0f);

		FootprintRect newFootprint = new FootprintRect();
		newFootprint.top = pivotY - hHeight;
		newFootprint.left = pivotX - hWidth;
		newFootprint.bottom = (newFootprint.top + height) - 1;
		newFootprint.right = (newFootprint.left + width) - 1;
		newFootprint.layers = entity.footprint.layers;
		return newFootprint;
	}
	
	/// <summary>
	/// Lower values draw further back; the smaller of the two top corners is the back edge of the
	/// footprint.
	/// </summary>
	public int CalculateDrawOrderForFootprint(FootprintRect rect) {
		int topLeftDrawOrder = CalculateDrawOrderForTile(rect.left, rect.top);
		int topRightDrawOrder = CalculateDrawOrderForTile(rect.right, rect.top);
		return Mathf.Min(topLeftDrawOrder, topRightDrawOrder);
	}
	
	/// <summary>
	/// Returns the top-left tile, since left is never greater than right for a footprint built by
	/// GetFootprintRectForEntity.
	/// </summary>
	public Vector2 GetDrawTileForFootprint(FootprintRect rect) {
		int left = rect.left;
		int right = rect.right;
		return new Vector2(Mathf.Min(left, right), rect.top);
	}
	
	/// <summary>
	/// Tiles with larger x + y draw in front; (2,3) gives 5, and negative sums clamp to 0.
	/// </summary>
	public int CalculateDrawOrderForTile(int x, int y) {
		return Mathf.Max(x + y, 0);
	}
	
	/// <summary>
	/// Starts from the tile's order and stops at the first non-floor entity whose footprint lies
	/// directly behind the tile. If that entity sorts lower, it shifts the tile and everything
	/// above and left of it down. For example, tile order 7 and entity order 4 subtract 4, leaving
	/// the tile at 3, one behind the entity.
	/// </summary>
	public int CalculateDrawOrderBasedOnEntities(int x, int y, GridEntity ignoreRect = null) {
		// Get all obstacles that are behind this tile.
		int drawOrder = obstacles[x, y].drawingOrder;

		foreach (GridEntity entity in mEntityList) {

			if(entity.footprint.IsFloorOnly())
				continue;

			if (ignoreRect != null && ignoreRect == entity) {
				continue;
			}
			FootprintRect entityFootprint = GetFootprintRectForEntity(entity);
			// With ignoreRect given, tiles covered by that entity's unrotated width and height
			// from (x, y) are also tested.
			if (entityFootprint.IsBehind (x, y) || (ignoreRect != null && entityFootprint.IsBehind (x, y, ignoreRect))) {
				int drawOrderBasedOnRect = entity.spriteRenderer.sortingOrder; 
				if (drawOrderBasedOnRect < drawOrder) {
					SubtractDrawOrderToTiles(x, y, drawOrder+1-drawOrderBasedOnRect);
					return drawOrderBasedOnRect - 1;
				}
			}
		}
		return drawOrder;
	}
	
	/// <summary>
	/// Lowers every tile with x &lt;= startX and y &lt;= startY, then reapplies entity sorting
	/// orders; the start must lie inside obstacles.
	/// </summary>
	public void SubtractDrawOrderToTiles(int startX, int startY, int subtractBy) {
		for (int x = startX; x >= 0; x--) {
			for (int y = startY; y >= 0; y--) {
				obstacles [x, y].drawingOrder -= subtractBy;		
			}
		}	
		UpdateEntitieDrawOrders ();	
	}

	/// <summary>
	/// Scans x then y and returns the first obstacle collider whose bounds intersect col's bounds,
	/// or null.
	/// </summary>
	public Collider GetDrawOrderForCollider(Collider col) {
		for (int x = 0; x < obstacles.GetLength(0); x++) {
			for (int y = 0; y < obstacles.GetLength(1); y++) {
				if (obstacles [x, y].collider != null) {
					if (obstacles [x, y].collider.bounds.Intersects (col.bounds)) {
						return obstacles [x, y].collider;
					}
				}
			}
		}
		return null;
	}
	
	/// <summary>
	/// Runs only in play mode. Passes run in this order: base x + y orders, entity-based
	/// adjustments, the minimum search, occupier refresh, entity orders, then background tiles.
	/// </summary>
	public void UpdateDrawOrder() {	
		if (!Application.isPlaying) {
			return;
		}
		int biggestX = obstacles.GetLength(0)-1;
		int biggestY = obstacles.GetLength(1)-1;
		
		// First figure out the drawing order for the normal tiles.
		for (var x = biggestX; x >= 0; x--) {
			for (var y = biggestY; y >= 0; y--) {
				var obs = obstacles[x, y];
				obs.drawingOrder = CalculateDrawOrderForTile(x,y); 
			}
		}

		// Then go over all the objects again, and figure out drawing orders
		// for the items based on obstructions.
		for (var x = biggestX; x >= 0; x--) {	
			for (var y = biggestY; y >= 0; y--) {
				GridObstacleCollider obs = obstacles[x, y];
				List<GridEntity> gridEntities = GetEntitiesWithPivotOnTile(x,y);
				// Occupied tiles adjust themselves; an entity whose pivot tile is unoccupied
				// adjusts from its footprint's top-left tile, ignoring itself.
				if (obs.isOccupied || gridEntities.Count > 0) {
					if(obs.isOccupied) {
						CalculateDrawOrderBasedOnEntities(x,y);
					} else {
						// Find the top left tile for this object and draw from there.
						foreach (GridEntity gridEntity in gridEntities) {
							FootprintRect newFootprint = GetFootprintRectForEntity(gridEntity);
							Vector2 drawTile = GetDrawTileForFootprint(newFootprint);
							if(gridEntity.footprint.IsFloorOnly())
								continue;
							CalculateDrawOrderBasedOnEntities((int)drawTile.x, (int)drawTile.y, gridEntity);
						}
					}
				}
			}
		}

		// Find the minimum drawing order that any object has right now.
		int minimum = 0;
		for (var x = biggestX; x >= 0; x--) {	
			for (var y = biggestY; y >= 0; y--) {
				minimum = Mathf.Min(minimum, obstacles[x, y].drawingOrder);
			}
		}
		// Move all background stuff back a bit in case some furniture is placed off the grid.
		minimum -= 10;
		// For example, a lowest tile order of -4 gives a background minimum of -14 and floor
		// objects -13, behind all tiles.
		floorObjectDrawOrder = minimum + 1;

		// Re-assign counts based on the entities.
		for (var x = biggestX; x >= 0; x--) {
			for (var y = biggestY; y >= 0; y--) {
				GridObstacleCollider obs = obstacles[x, y];
				obs.UpdateOccupiers();
			}
		}
		
		// Update draw orders of GridEntities
		UpdateEntitieDrawOrders();

		UpdateBgTilesDrawOrder(minimum);
	}

	/// <summary>
	/// Skips tiles with overrideSorting; tiles inside the obstacle array with both coordinates
	/// above zero copy that tile's order, and the rest take the background minimum.
	/// </summary>
	void UpdateBgTilesDrawOrder(int newMinimun) {
		foreach (TelrotecBGTile bgtile in mBgTiles) {
			if (bgtile != null && !bgtile.overrideSorting) {
				if(bgtile.gridPosX < obstacles.GetLength(0) && bgtile.gridPosY < obstacles.GetLength(1) && bgtile.gridPosX > 0 && bgtile.gridPosY > 0){
					bgtile.spriteRenderer.sortingOrder = obstacles[bgtile.gridPosX, bgtile.gridPosY].drawingOrder;
				}else{
					bgtile.spriteRenderer.sortingOrder = newMinimun;
				}
			}
		}
	}
	
	/// <summary>
	/// Floor-only entities share floorObjectDrawOrder; the rest take the order of their footprint's
	/// top-left tile, which must lie inside obstacles.
	/// </summary>
	void UpdateEntitieDrawOrders() {
		for (int i = 0; i < mEntityList.Count; i++) {
			FootprintRect newRect = GetFootprintRectForEntity(mEntityList[i]);
			Vector2 drawTile = GetDrawTileForFootprint(newRect);
			int drawOrder = 0;

			if(newRect.IsFloorOnly())
				drawOrder = floorObjectDrawOrder;
			else
				drawOrder = obstacles[ (int)drawTile.x , (int)drawTile.y ].drawingOrder;

			mEntityList[i].spriteRenderer.sortingOrder = drawOrder;
		}
	}
	
	/// <summary>
	/// Collects listed entities whose current footprint overlaps the given rectangle and shares at
	/// least one layer with it.
	/// </summary>
	public List<GridEntity> GetFootprintConflicts(GridEntity entity, FootprintRect footprint) {
		List<GridEntity> collidingEntities = new List<GridEntity>();
		foreach (GridEntity otherEntity in mEntityList) {
			if (otherEntity != null) {
				FootprintRect otherFootprint = GetFootprintRectForEntity(otherEntity);
				if (otherFootprint.Overlaps(footprint)) {
					if (otherFootprint.Conflicts(footprint)) {
						collidingEntities.Add (otherEntity);
					}
				}
			}
		}
		return collidingEntities;
	}

		#region Public methods

		/// <summary>
		/// No bounds check; gridX must be below SizeX or the index reads a tile in another row.
		/// </summary>
		public TileData GetTileData(int gridX, int gridY) {
			return tileData[gridY * SizeX + gridX];
		}

		/// <summary>
		/// Returns the tile centre; with TileSize 4, tile (2,1) is local (10,6,0) before the grid
		/// transform is applied.
		/// </summary>
		public Vector3 GetTileWorldPosition(int gridX, int gridY) {
			return gameObject.transform.TransformPoint((gridX * TileSize) + HalfTileSize, 
			                                           (gridY * TileSize) + HalfTileSize, 
			                                           0);
		}
		
		public Vector3 GetTileWorldPosition(float gridX, float gridY) {
			return gameObject.transform.TransformPoint((gridX * TileSize) + HalfTileSize, 
			                                           (gridY * TileSize) + HalfTileSize, 
			                                           0);
		}
		
		/// <summary>
		/// Does not subtract the half tile, so with TileSize 4 the centre of tile (2,1) maps to
		/// (2.5,1.5), and flooring gives the index.
		/// </summary>
		public Vector2 GetTilePosition(Vector3 worldPos) {
			Vector3 localPos = gameObject.transform.InverseTransformPoint(worldPos);
			return new Vector2(localPos.x / TileSize, localPos.y / TileSize);
		}
		
		/// <summary>
		/// Dropping the array makes CreateTileData allocate fresh tiles, discarding wall and
		/// occupancy flags; unlike OnGridChanged it does not rebuild the placement mesh or notify
		/// listeners.
		/// </summary>
		public void ResetGrid() {
						tileData = null;
						CreateTileData ();
						UpdateEditorGrid ();
		}

		/// <summary>
		/// Each snap triggers a full draw-order pass.
		/// </summary>
		public void SnapAllObjectsToTiles() {
			for (int i = 0; i < mEntityList.Count; i++) {
				GridEntity entity = mEntityList[i];
				if (entity != null) {
					SnapEntityToGridPos(entity, entity.gridPosX, entity.gridPosY);
				}
			}
		}

		public void SnapEntityToGridPos(GridEntity entity, int gridX, int gridY) {
			if (entity == null) {
				return;
			}

			// A -1 coordinate marks an entity without a grid position, and it is left where it is.
			if (gridX == -1 || gridY == -1) {
				return;
			}

			Vector3 newPos = GetWorldGridPos(gridX, gridY);
			GameObject obj = entity.gameObject;
			obj.transform.position = newPos;
			obj.transform.localRotation = Quaternion.identity;
			// World position is set before parenting, so the snapped world spot is kept.
			obj.transform.SetParent (Level.transform);
			entity.gridPosX = gridX;
			entity.gridPosY = gridY;

			FootprintRect rectForEntity = GetFootprintRectForEntity(entity, gridX, gridY);
			// The last placed pose is recorded only when the footprint is currently free and
			// legal.
			if(CanPlaceEntityOnTile(entity, rectForEntity))
			{
				entity.LastPlacedPosX = gridX;
				entity.LastPlacedPosY = gridY;
				entity.LastPlacedFacing = entity.currentFace;
			}

			UpdateDrawOrder ();
		}

		public Vector3 GetWorldGridPos(int gridX, int gridY) {
			Vector3 newPos = GetTileWorldPosition(gridX, gridY);
			// Requires a main camera.
			newPos += Camera.main.transform.forward * objectOffset;
			return newPos;
		}	
	
		public Vector3 GetWorldGridPos(float gridX, float gridY) {
			Vector3 newPos = GetTileWorldPosition(gridX, gridY);
			newPos += Camera.main.transform.forward * objectOffset;
			return newPos;
		}

		/// <summary>
		/// For a name "A_B_C" the design folder is "C/" and the category folder "A_B/". With one
		/// underscore, as in "A_B", only the design folder "B/" is found; with none, both stay
		/// empty. The paths are tried in the order listed.
		/// </summary>
		private string[] BuildPrefabPaths(string itemPrefabName)
		{
			// The prefab name is: CribObject_Ground_NickHatMouseHole
			
			// "So, it's computing a folder name off the name of the prefab. We use this as a way of
			// organizing folders. Ideally, in the future, we'd probably spec that folder in the store data. For now,
			// it just computes folder names off the name of the prefabs to compute a folder path."
			string designTypeFolderName = string.Empty;
			
			// This is the "NickHatMouseHole" part of "CribObject_Ground_NickHatMouseHole"
			int designTypeIndex = itemPrefabName.LastIndexOf('_');
			if(designTypeIndex >= 0)
			{
				designTypeFolderName = itemPrefabName.Substring(designTypeIndex + 1) + "/";
			}
			
			string categoryFolderName = string.Empty;
			
			// This is the "CribObject_Ground" part of "CribObject_Ground_NickHatMouseHole"
			int categoryIndex = itemPrefabName.IndexOf('_');
			if(categoryIndex >= 0)
			{
				categoryIndex = itemPrefabName.IndexOf('_', categoryIndex + 1);
				if(categoryIndex >= 0)
				{
					categoryFolderName = itemPrefabName.Substring(0, categoryIndex) + "/";
				}
			}
			
			string[] prefabPaths = new string[] 
			{
				"Furniture/" + designTypeFolderName + itemPrefabName,
				"FurnitureInBuild/" + designTypeFolderName + itemPrefabName,
				"Furniture/CribObject/" + designTypeFolderName + categoryFolderName + itemPrefabName,
				"FurnitureInBuild/CribObject/" + designTypeFolderName + categoryFolderName + itemPrefabName,
				"CribObjects/"+ itemPrefabName
			};
			
			return prefabPaths;
		}

		/// <summary>
		/// Each path is tried first through StarResources with a .prefab name and a .2x or .1x
		/// variant chosen by the device, then through Unity Resources. The first hit is
		/// instantiated; edit mode or no match returns null.
		/// </summary>
		public GameObject InstantiatePrefab(string itemPrefabName)
		{
			if(UnityEngine.Application.isPlaying)
			{
				GameObject loadedPrefab = null;
				string[] prefabPaths = BuildPrefabPaths(itemPrefabName);
				
				foreach(string path in prefabPaths)
				{
					loadedPrefab = StarResources.Load<GameObject>(path + ".prefab", path + (gtHelpers.GetIs2xDevice() ? ".2x" : ".1x"));
					
					if(loadedPrefab == null)
					{
						loadedPrefab = UnityEngine.Resources.Load<GameObject>(path);
					}
					
					if(loadedPrefab != null)
					{
						break;
					}
				}
				
				if(loadedPrefab != null)
				{
					return Instantiate(loadedPrefab);
				}
			}
			
			return null;
		}
		
		/// <summary>
		/// Items with an empty name or no loadable prefab are skipped. Items with both coordinates
		/// at -1 use the stored world position, and any item the grid rejects is destroyed.
		/// </summary>
		public void PlaceFurniture(StarCribRoomData roomData) {
			if(roomData != null)
			{
				StarCribRoomManager.Init();
				
				foreach (StarCribItemData itemData in roomData.items)
				{
					string itemPrefabName = itemData.itemName;
					if(!string.IsNullOrEmpty(itemPrefabName))
					{
						GameObject newItem = InstantiatePrefab(itemPrefabName);
						if(newItem != null)
						{
							GridEntity entity = newItem.GetComponent<GridEntity>();
							
							AddObjectForPlacement(entity);
							
							entity.ItemData = itemData;

							entity.ItemName = itemData.itemName;
							
							if (StarCribRoomManager.Instance != null)
							{
								int furnitureId = StarCribRoomManager.Instance.GetFurnitureId(itemData.itemName); 
								CribStoreData furnitureData = StarCribRoomManager.Instance.GetFurniture(furnitureId);
								if (furnitureData != null)
								{
									entity.UIYOffset = furnitureData.gridItemUIYOffset;
								}
							}

							entity.currentFace = (GridEntity.FaceIndex)itemData.facing;
							
							if(itemData.x == -1 && itemData.y == -1)
							{
								// Old save format
								entity.transform.position = itemData.worldPos;
							}
							else if(!AddObjectToGrid(entity, itemData.x, itemData.y))
							{
								if(UnityEngine.Application.isPlaying)
								{
									Destroy(newItem);
								}
								else
								{
									DestroyImmediate(newItem);
								}
							}
						}
					}
				}
				
				UpdateDrawOrder();
			}
			
			// Runs even when roomData is null, balancing the AddLoadObject made in Awake.
			if (StarGameManager.Instance != null)
			{
				StarGameManager.Instance.RemoveLoadObject("IsoGrid: PlaceFurniture");
			}
		}
		
		/// <summary>
		/// Replaces the room's items with the given entities; entities with no ItemName are
		/// dropped. Both grid coordinates and world position are stored so PlaceFurniture can
		/// restore either format.
		/// </summary>
		public void SaveFurniture(StarCribRoomData roomData, List<GridEntity> entities)
		{
			if(roomData == null || entities == null)
			{
				return;
			}
			
			roomData.items.Clear();
			
			for (int i = 0; i < entities.Count; i++) {
				GridEntity entity = entities[i];
				if (entity != null)
				{
					// Some older entities were saved with odd names, so let's see if we have any entity data...
					if(!String.IsNullOrEmpty(entity.ItemName))
					{
						StarCribItemData itemData = new StarCribItemData();
						roomData.items.Add(itemData);
						
						itemData.itemName = entity.ItemName;

						itemData.facing = (int)entity.currentFace;
						itemData.x = entity.gridPosX;
						itemData.y = entity.gridPosY;
						itemData.worldPos = entity.transform.position;
					}
				}
			}
		}
		#endregion

		// Private methods
		private void CreateTileData() {
			// The array is reallocated only when it is null or its length no longer equals SizeX *
			// SizeY. New tiles on column 0 get wallNE and tiles on row 0 get wallNW; in a 3x2 grid
			// that is indices 0 and 3, and 0, 1 and 2.
			bool newTiles = false;
			if (tileData == null || tileData.Length != SizeY * SizeX) {
				newTiles = true;
				tileData = new TileData[SizeY * SizeX];
			}


			if (newTiles) {
				for (int y = 0; y < SizeY; y++) {
					for (int x = 0; x < SizeX; x++) {
						TileData newData = new TileData();
						if (x == 0) {
							newData.wallNE = true;
						}
						if (y == 0) {
							newData.wallNW = true;
						}
						tileData[(y * SizeX) + x] = newData;
					}
				}
			}

			// Coordinates are rewritten on every call so tiles kept from an earlier array match
			// the current width.
			for (int y = 0; y < SizeY; y++) {
				for (int x = 0; x < SizeX; x++) {
					TileData tile = tileData[(y * SizeX) + x];
					tile.x = x;
					tile.y = y;
				}
			}
		}

		/// <summary>
		/// Edit mode only; every existing __GridEditor child is destroyed, since Find returns one
		/// at a time, and a hidden unsaved container is then rebuilt and refreshed.
		/// </summary>
		private void UpdateEditorGrid() {
			if (Application.isPlaying) {
				return;
			}
			Transform gridtransform = transform.Find("__GridEditor");
			while (gridtransform != null) {
				DestroyImmediate(gridtransform.gameObject);
				gridtransform = transform.Find("__GridEditor");
			}
			GameObject editorContainer = new GameObject();
			editorContainer.name = "__GridEditor";
			editorContainer.transform.SetParent(transform);

			editorContainer.AddComponent<GridEditor>();
			editorContainer.hideFlags = HideFlags.HideAndDontSave;
			editorContainer.transform.localPosition = Vector3.zero;
			editorContainer.transform.localRotation = Quaternion.identity;
			editorContainer.transform.localScale = Vector3.one;

			editorContainer.GetComponent<GridEditor>().RefreshGrid();
		}
		
		/// <summary>
		/// Inclusive tile bounds with top &lt;= bottom and left &lt;= right when built from a
		/// footprint; layers default to ground.
		/// </summary>
		public class FootprintRect {
			public int top;
			public int left;
			public int bottom;
			public int right;

			public TileData.FurnitureLayer[] layers = { TileData.FurnitureLayer.GROUND };
			
			/// <summary>
			/// Edges are inclusive, so rectangles sharing a column or row count as overlapping:
			/// right 2 against other.left 2 overlaps.
			/// </summary>
			public bool Overlaps(FootprintRect other) {
				if (other.left > right || other.right < left || other.bottom < top || other.top > bottom) {
					return false;
				}
				return true;
			}

			/// <summary>
			/// True when the two rectangles share any layer; area is not checked here.
			/// </summary>
			public bool Conflicts(FootprintRect other) {
				foreach(TileData.FurnitureLayer layer in layers)
				{
					if(other.layers.Contains(layer))
					{
						return true;
					}
				}
				return false;
			}

			/// <summary>
			/// True for the column just left of the rectangle within its rows, or the row just
			/// above it within its columns; the diagonal corner (left - 1, top - 1) does not count.
			/// </summary>
			public bool IsBehind(int x, int y) {
				if ((x == left - 1 && y >= top && y <= bottom) || (y == top - 1 && x >= left && x <= right)) {
					return true;
				}
				return false;
			}

			public bool IsBehind(int x, int y, GridEntity gridEntity) {

				for (int _x = 0; _x < gridEntity.footprint.width; _x++) {
					for (int _y = 0; _y < gridEntity.footprint.height; _y++) {
						if (IsBehind(x + _x, y + _y)) {
							return true;
						}
					}
				}

				return false;
			}

			/// <summary>
			/// An empty layer array is not floor-only; otherwise every layer must be GROUND.
			/// </summary>
			public bool IsFloorOnly()
			{
				if(layers.Length < 1)
					return false;

				foreach(TileData.FurnitureLayer layer in layers)
				{
					if(layer != TileData.FurnitureLayer.GROUND)
						return false;
				}

				return true;
			}

		}

	}
