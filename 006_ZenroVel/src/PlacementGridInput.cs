/*
 * Lets the player pick, drag and place furniture entities on the parent IsoGrid, and confirm,
 * cancel, store or rotate the current selection. Update has two modes: with no dragEntity it
 * selects the nearest entity hit at both mouse press and release; with one, it drags that entity
 * and turns the cursor ray's hit on this object's collider into tile coordinates.
 * MoveDragSelectionToTile and RefreshFootprint mark the selection highlight valid or invalid and
 * show pooled highlights over conflicting entities. The CribShopController's rearrange events
 * switch this component and its renderer on and off. That controller must be assigned before
 * BeginPlacement, which calls it.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

[RequireComponent(typeof(PlacementGrid))]
public class PlacementGridInput : MonoBehaviour
{
    public float IndicatorHeight = 0.1f;
    public GameObject SelectionIndicator;
    public string objectToSpawn = "toilet_001a_1_1";
    public bool offsetMode = false;

    /// <summary>
    /// Pool of conflict highlights, grown by GetOrAddHighlight. An entry counts as free when its
    /// component is disabled.
    /// </summary>
    List<GridEntityHighlight> highlights = new List<GridEntityHighlight>();
    /// <summary>
    /// Entities under the cursor at mouse press; the selection branch of Update picks from these on
    /// release and then clears the list.
    /// </summary>
    List<GridEntity> pressedEntities = new List<GridEntity>();

    private IsoGrid grid;
    private PriveniaCameraController cameraController;

    /// <summary>
    /// Only x and y are used, as tile indices. They are set while dragging and by
    /// MoveDragSelectionToTile, and read by RefreshFootprint and OnConfirmPlacement.
    /// </summary>
    private Vector3 currentTileCoord;
    private GameObject preLoadedPrefab;
    /// <summary>
    /// The selected entity; while it is null, Update runs in selection mode instead of drag mode.
    /// </summary>
    private GridEntity dragEntity;
    /// <summary>
    /// True only from a press on the selected entity until the mouse button is released.
    /// </summary>
    private bool dragging = false;
    /// <summary>
    /// Screen-space offset from the cursor to the centre of the entity's anchor tile, with z kept
    /// at 0. Adding it to the cursor stops the entity from jumping under the pointer when a drag
    /// starts.
    /// </summary>
    private Vector3 dragOffset;
    /// <summary>
    /// True while a newly spawned item awaits confirmation. It stops a click elsewhere from
    /// deselecting the item, and OnEndRearrangeMode destroys the item if this is still set.
    /// </summary>
    private bool placing = false;
    /// <summary>
    /// Highlight for the dragged entity's footprint, kept apart from the conflict pool.
    /// </summary>
    private GridEntityHighlight selectionInstance;

    CribShopController cribShopController;
    /// <summary>
    /// Setting the controller subscribes to its rearrange events; OnDestroy unsubscribes from
    /// whichever controller is held at that time.
    /// </summary>
    public CribShopController CribShopController
    {
        get { return cribShopController; }
        set
        {
            cribShopController = value;
            cribShopController.OnBeginRearrangeMode.AddListener(this.OnBeginRearrangeMode);
            cribShopController.OnEndRearrangeMode.AddListener(this.OnEndRearrangeMode);
        }
    }

    /// <summary>
    /// Spawns the prefab through the grid, copies price, currency and name onto the GridEntity
    /// found in its children, then starts placement. BeginPlacement returns early if no GridEntity
    /// was found.
    /// </summary>
    public void SpawnItemForPlacement( string itemName, string currencyType, int currencyPrice, float gridItemUIYOffset = 0 )
    {   
        GameObject spawnedObject = grid.InstantiatePrefab( itemName );
        GridEntity spawnedGridEntity = spawnedObject.GetComponentInChildren<GridEntity>();

        if(spawnedGridEntity != null)
        {
            spawnedGridEntity.CurrencyType = currencyType;
            spawnedGridEntity.CurrencyPrice = currencyPrice;
            spawnedGridEntity.ItemName = itemName;
            spawnedGridEntity.UIYOffset = gridItemUIYOffset;
        }

        BeginPlacement(spawnedGridEntity);
    }
    
    /// <summary>
    /// Casts currentTileCoord to ints and builds dragEntity's footprint there. It colours the
    /// selection highlight by whether the entity can be placed, moves the highlight to that tile
    /// and refreshes the conflict highlights. dragEntity must be set.
    /// </summary>
    public IsoGrid.FootprintRect RefreshFootprint()
    {
        int x = (int)currentTileCoord.x;
        int y = (int)currentTileCoord.y;
        
        IsoGrid.FootprintRect selectionFootprint = grid.GetFootprintRectForEntity(dragEntity, x, y);
        bool isValid = grid.CanPlaceEntityOnTile(dragEntity, selectionFootprint);
        if(isValid)
            selectionInstance.EnableAsValidPlacement(dragEntity);
        else
            selectionInstance.EnableAsInvalidPlacement(dragEntity);

        selectionInstance.UpdatePosition(x, y);
        RefreshConflictFootprints(selectionFootprint);
        return selectionFootprint;
    }

    /// <summary>
    /// Reconciles the pool with the current conflicts: a highlight whose entity still conflicts
    /// stays lit, the others are disabled, and each conflict left over gets a highlight from
    /// GetOrAddHighlight. With highlights on A and B and conflicts B and C, A is disabled, B is
    /// kept and C gets a highlight.
    /// </summary>
    private void RefreshConflictFootprints(IsoGrid.FootprintRect selectionFootprint)
    {
        List<GridEntity> conflicts = grid.GetFootprintConflicts(dragEntity, selectionFootprint);
        foreach(var highlight in highlights)
        {
            int idx = conflicts.IndexOf(highlight.Entity);
            if(idx >= 0)
            {
                highlight.EnableAsConflict(highlight.Entity);
                highlight.UpdatePosition();
                // Removing matched entities leaves only the conflicts that still need a highlight
                // for the loop below.
                conflicts.RemoveAt(idx);
            }
            else
            {
                highlight.Disable();
            }
        }
        foreach(var conflict in conflicts)
        {
            var highlight = GetOrAddHighlight();
            highlight.EnableAsConflict(conflict);
            highlight.UpdatePosition();
        }
    }

    /// <summary>
    /// Returns the first disabled highlight, or else instantiates SelectionIndicator and adds the
    /// new instance to the pool; the pool only grows.
    /// </summary>
    private GridEntityHighlight GetOrAddHighlight()
    {
        var result = highlights.Find((h) => !h.enabled);
        if(result == null)
        {
            result = Instantiate(SelectionIndicator).GetComponent<GridEntityHighlight>();
            highlights.Add(result);
        }
        return result;
    }

    /// <summary>
    /// Leaves grid, camera and selection indicator unset unless there is exactly one StarIsoScene
    /// with a Telrotec Camera; later code uses them without checks.
    /// </summary>
    void Awake()
    {
        StarIsoScene[] isoScenes = FindObjectsOfType<StarIsoScene>();

        if( isoScenes.Length != 1 )
        {
            return;
        }

        grid = transform.parent.GetComponent<IsoGrid>();
        // Looks up the camera by child name under the single scene found above.
        Transform priveniaCameraTransform = isoScenes[0].transform.FindChild( "Telrotec Camera" );

        if(priveniaCameraTransform == null)
        {
            return;
        }
        
        GameObject cameraObject = priveniaCameraTransform.gameObject;
        cameraController = cameraObject.GetComponentInChildren<PriveniaCameraController>();

        if(cameraController == null)
        {
            return;
        }
        
        // A further instance of the SelectionIndicator prefab serves as the drag highlight and
        // starts hidden.
        selectionInstance = Instantiate<GameObject>(SelectionIndicator).GetComponent<GridEntityHighlight>();
        selectionInstance.Disable();
    }

    /// <summary>
    /// Removes the listeners added by the CribShopController setter, so the controller no longer
    /// calls into this destroyed component.
    /// </summary>
    void OnDestroy()
    {
        if(cribShopController != null)
        {
            cribShopController.OnBeginRearrangeMode.RemoveListener(this.OnBeginRearrangeMode);
            cribShopController.OnEndRearrangeMode.RemoveListener(this.OnEndRearrangeMode);
        }
    }

    void Update()
    {        
        // Dragging
        if( dragEntity != null )
        {
            // Dragging selection
            if(dragging)
            {
                UpdateCameraScrolling();
                // Adding dragOffset aims the ray at where the entity's centre should land, not at
                // the cursor itself.
                Ray ray = Camera.main.ScreenPointToRay( Input.mousePosition + dragOffset );
                RaycastHit hitInfo;
                // Raycasts only against this object's collider, the mesh PlacementGrid builds, so
                // no other scene geometry can catch the ray.
                bool isHit = GetComponent<Collider>().Raycast(ray, out hitInfo, Mathf.Infinity);
                if(isHit)
                {
                    // This also runs on the release frame, so the final tile is taken before the
                    // confirm step below uses it.
                    if( Input.GetMouseButton( 0 ) || Input.GetMouseButtonUp(0) )
                    {
                        // The local hit point is divided by tile size and floored to give the
                        // tile. With TileSize 2, local x 5.3 gives tile 2, and -0.5 gives -1, not
                        // 0.
                        Vector3 intersection = transform.InverseTransformPoint(hitInfo.point);
                        currentTileCoord.x = Mathf.FloorToInt(intersection.x / grid.TileSize);
                        currentTileCoord.y = Mathf.FloorToInt(intersection.y / grid.TileSize);

                        // Move selection based on grid pos
                        MoveDragSelectionToTile( (int)currentTileCoord.x, (int)currentTileCoord.y, false);
                        // The highlight snaps to tiles while the entity itself follows the cursor
                        // freely. The call above passes false, which sets sorting order 9999 so
                        // the dragged sprite draws on top.
                        Vector3 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition + dragOffset);
                        dragEntity.transform.position = mousePosition;
                        
                        // Input.mousePosition has z 0 and dragOffset.z is 0, so the world point
                        // lies on the camera plane. Pushing it 5 units along the camera's forward
                        // puts the entity in front of the camera.
                        dragEntity.transform.position += Camera.main.transform.forward * 5.0f;
                    }
                }

                // Confirm if mouse released
                if( Input.GetMouseButtonUp(0) )
                {
                    // Snap the drag to the last confirmed position - the selection was moved by the drag
                    MoveDragSelectionToTile((int)currentTileCoord.x, (int)currentTileCoord.y, true);

                    // Make sure current spot is OK
                    IsoGrid.FootprintRect footprint = grid.GetFootprintRectForEntity(dragEntity, dragEntity.gridPosX, dragEntity.gridPosY);
                    // A release tile that fails the placement check sends the entity back to its
                    // last placed position, snapped and with its draw order recomputed.
                    if(!grid.CanPlaceEntityOnTile(dragEntity, footprint))
                    {
                        MoveDragSelectionToTile(dragEntity.LastPlacedPosX, dragEntity.LastPlacedPosY, true);
                    }                    
                    else if(ScriptManager.Instance != null)
                    {
                        ScriptManager.Instance.QueueScriptTrigger(ScriptManager.TriggerType.OnFurnitureValidPlacement, dragEntity.name, string.Empty);
                    }

                    // Ends the drag and gives input back to the camera, which was disabled when
                    // the drag began.
                    dragEntity.SetDragging(false);
                    dragging = false;
                    cameraController.InputEnabled = true;
                }
            }
            // Begin dragging selection
            else if( Input.GetMouseButtonDown( 0 ) && !Utilities.IsPointerOverUIObject() )
            {
                Ray ray = Camera.main.ScreenPointToRay( Input.mousePosition );
                
                // GridEntity.Raycast is read as a hit distance: any value above 0 counts as a hit,
                // as in the selection branch below.
                if (dragEntity.Raycast(ray) > 0)
                {
                    if(dragging == false)
                    {
                        // Centre of the entity's anchor tile in grid-local space: gridPos (2,3)
                        // with TileSize 1 gives (2.5, 3.5, 0).
                        Vector3 localCenterPos = new Vector3( (dragEntity.gridPosX*grid.TileSize) + (grid.HalfTileSize), (dragEntity.gridPosY*grid.TileSize) + (grid.HalfTileSize) , 0);
                        
                        // Record where we are relative to cursor
                        Vector3 worldCenterPos = transform.TransformPoint(localCenterPos);
                 
                        // Calculate offset of the displayed position from the cursor
                        dragOffset = (Camera.main.WorldToScreenPoint(worldCenterPos) - Input.mousePosition);
                        // Zeroing z keeps the offset from changing the depth that
                        // ScreenToWorldPoint uses during the drag.
                        dragOffset.z = 0;
         
                        dragEntity.SetDragging(true);
                        dragging = true;
                        
                        // Camera input is off during a drag, so the same mouse motion does not
                        // also pan the view.
                        cameraController.InputEnabled = false;
                    }
                }
                else if(!placing)
                {
                    // A press off the selected entity deselects it, except while a new item is
                    // being placed; that item must be confirmed or cancelled.
                    DeselectDragEntity();
                }
            }
        }
        // Select Grid Entity
        else
        {
            Ray ray = Camera.main.ScreenPointToRay( Input.mousePosition );
            
            // Setup candidates
            if( Input.GetMouseButtonDown( 0 ) )
            {
                // Only entities with ItemData can be picked. Candidates are kept until the button
                // is released.
                pressedEntities.Clear();
                foreach(GridEntity gridEntity in grid.AllEntities)
                {
                    if(gridEntity.ItemData != null)
                    {
                        if(gridEntity.Intersects(ray))
                            pressedEntities.Add(gridEntity);
                    }
                }
            }
            // Select a candidate if we released left-click and selected the object
            else if(pressedEntities.Count > 0 && Input.GetMouseButtonUp(0))
            {
                // Re-tests the candidates with the release ray and keeps the nearest positive hit,
                // so an entity is chosen only if the cursor is over it at both press and release.
                // Hits at 4.0 and 2.5 pick the one at 2.5.
                GridEntity bestCandidate = null;
                float bestDist = float.MaxValue;
                foreach(GridEntity gridEntity in pressedEntities)
                {
                    float dist = gridEntity.Raycast(ray);
                    if(dist > 0 && dist < bestDist)
                    {
                        bestDist = dist;
                        bestCandidate = gridEntity;
                    }
                }
                if(bestCandidate != null)
                {
                    SelectEntity(bestCandidate);
                }
                // The list is cleared either way, so a later release cannot reuse old candidates.
                pressedEntities.Clear();
            }
        }
    }
    
    /// <summary>
    /// Scrolls the camera when a box centred on the cursor reaches past a screen edge. The box
    /// half-size is the larger of 0.6 inch and 25% of the screen. On a 1000 by 800 screen at 100
    /// dpi, the half-width is max(60, 250) = 250. With the cursor at x 100, the box's left edge is
    /// at -150 and scrollVec.x becomes -150 / 250 = -0.6. At 60 fps the camera then moves -0.6 × 30
    /// / 60 = -0.3 units that frame.
    /// </summary>
    void UpdateCameraScrolling()
    {
        const float kPixelsPerSecond = 30.0f; // effectively defines the boundary width
        const float kMarginInInches = 0.6f;
        const float kMarginInPercent = 0.25f;

        float dpi = Screen.dpi;
        // Screen.dpi is 0 when it cannot be determined, so a fallback of 100 is used.
        if(dpi <= 0)
            dpi = 100.0f; // working assumption

        Vector3 mousePos = Input.mousePosition;
        float boundsHalfWidth = Mathf.Max(kMarginInInches*dpi, kMarginInPercent*Screen.width);
        float boundsHalfHeight = Mathf.Max(kMarginInInches*dpi, kMarginInPercent*Screen.height);
        Vector3 boundsTopLeft = new Vector3(mousePos.x - boundsHalfWidth, mousePos.y - boundsHalfHeight, 0);
        Vector3 boundsBottomRight = new Vector3(mousePos.x + boundsHalfWidth, mousePos.y + boundsHalfHeight, 0);

        Vector3 scrollVec = Vector3.zero;
        // If the box overhangs both sides of an axis, only the low edge counts.
        if(boundsTopLeft.x < 0)
        {
            scrollVec.x = boundsTopLeft.x;
        }
        else if(boundsBottomRight.x > Screen.width)
        {
            scrollVec.x = boundsBottomRight.x - Screen.width;
        }
        
        if(boundsTopLeft.y < 0)
        {
            scrollVec.y = boundsTopLeft.y;
        }
        else if(boundsBottomRight.y > Screen.height)
        {
            scrollVec.y = boundsBottomRight.y - Screen.height;
        }
        
        if(scrollVec != Vector3.zero)
        {
            // Dividing by the half-size makes the speed proportional to the overhang: 0 at the
            // margin, rising to 1 with the cursor on the edge, before scaling by 30 per second.
            scrollVec.x /= boundsHalfWidth; scrollVec.y /= boundsHalfHeight;
            scrollVec *= kPixelsPerSecond * Time.deltaTime;
            cameraController.transform.localPosition += scrollVec;
        }
    }
    
    /// <summary>
    /// Moves the selection highlight to the tile and refreshes it. With moveDragObjectToo, the
    /// entity is snapped onto the tile and gets a sorting order from its neighbours when its
    /// footprint's draw tile lies inside the grid. Without it, the entity gets sorting order 9999
    /// so it draws above the others while floating.
    /// </summary>
    void MoveDragSelectionToTile(int gridX, int gridY, bool moveDragObjectToo)
    {
        currentTileCoord.x = gridX;
        currentTileCoord.y = gridY;

        RefreshFootprint();

        if(moveDragObjectToo)
        {
            grid.SnapEntityToGridPos(dragEntity, gridX, gridY);
            
            Vector2 tile = grid.GetDrawTileForFootprint(grid.GetFootprintRectForEntity(dragEntity));
            // Skips the draw-order update for draw tiles outside 0..SizeX-1 and 0..SizeY-1, which
            // leaves the previous sorting order in place.
            if(tile.x < grid.SizeX && tile.y < grid.SizeY && tile.x >= 0 && tile.y >= 0)
            {
                dragEntity.spriteRenderer.sortingOrder = grid.CalculateDrawOrderBasedOnEntities((int)tile.x, (int)tile.y, dragEntity);
            }
        }
        else
        {
            dragEntity.spriteRenderer.sortingOrder = 9999;
        }
    }
    
    // Input events.

    // Called to show placement
    public void OnBeginRearrangeMode()
    {
        // Enabling the component starts Update's input handling; enabling the renderer shows the
        // placement grid mesh.
        Log ("OnBeginRearrangeMode");
        // grid, scene setup 
        this.enabled = true;
        GetComponent<Renderer>().enabled = true;
    }

    // Called to hide placement
    public void OnEndRearrangeMode()
    {
        Log("OnEndRearrangeMode");
        // An unconfirmed new item is removed and destroyed first, and dragEntity is nulled, so
        // DeselectDragEntity below does not put it back on the grid.
        if(placing && dragEntity != null)
        {
            grid.RemoveObject(dragEntity);
            Object.Destroy(dragEntity.gameObject);
            dragEntity = null;
        }
        dragging = false;
        placing = false;
        // Any other selection is committed or reverted by DeselectDragEntity before every entity's
        // selected state and every conflict highlight is cleared.
        DeselectDragEntity();
        foreach(var gridEntity in grid.AllEntities)
        {
            gridEntity.SetSelected(false);
        }
        foreach(var highlight in highlights)
        {
            highlight.Disable();
        }
        this.enabled = false;
        GetComponent<Renderer>().enabled = false;
    }

    // called when picking up from store
    public void BeginPlacement(GridEntity entity)
    {
        // Enters rearrange mode, marks placing and selects the entity, which commits any previous
        // selection. It then registers the entity with the grid for placement and moves it to the
        // centre tile; a 9 by 7 grid gives tile (4, 3) by integer division.
        Log ("BeginPlacement");
        if(entity == null)
        {
            LogWarning("BeginPlacement: No entity");
            return;
        }
        cribShopController.BeginRearrangeMode();
        placing = true;
        
        SelectEntity(entity);
        grid.AddObjectForPlacement(dragEntity);
        MoveDragSelectionToTile(grid.SizeX/2, grid.SizeY/2, true);
    }

    /// <summary>
    /// Clears the selection and returns the previous entity, or null. An entity left on a tile it
    /// cannot occupy goes back to its last placed tile and facing. It is put back on the grid if it
    /// is not there, and entities with ItemData have their position and facing saved. The highlight
    /// is hidden and camera input re-enabled even when nothing was selected.
    /// </summary>
    GridEntity DeselectDragEntity()
    {
        GridEntity entity = dragEntity;
        dragEntity = null;

        if(entity != null)
        {
            entity.SetSelected(false);
            
            IsoGrid.FootprintRect footprint = grid.GetFootprintRectForEntity(entity, entity.gridPosX, entity.gridPosY );
            if(!grid.CanPlaceEntityOnTile(entity, footprint))
            {
                entity.currentFace = entity.LastPlacedFacing;
                grid.SnapEntityToGridPos(entity, entity.LastPlacedPosX, entity.LastPlacedPosY);
                entity.RefreshEntity();
            }

            // If we are not on the grid, re-add the object to the grid as this was the original state
            if(!grid.IsObjectOnGrid(entity))
            {
                // The last argument is the slot OnConfirmPlacement fills with its chargeStarCoins
                // flag; re-adding passes false there.
                grid.AddObjectToGrid(entity, entity.gridPosX, entity.gridPosY, false);
            }

            // unnested remain in ItemData
            if(entity.ItemData != null)
            {
                StarCribRoomManager.Instance.UpdateCribItem(entity.ItemData, entity.ItemName, entity.gridPosX, entity.gridPosY, (int)entity.currentFace);
            }
        }
        selectionInstance.Disable();
        cameraController.InputEnabled = true;
        return entity;
    }

    /// <summary>
    /// Does nothing if the entity is already selected. Otherwise it commits the previous selection
    /// through DeselectDragEntity and takes the new entity off the grid while it is selected;
    /// DeselectDragEntity or OnConfirmPlacement puts it back.
    /// </summary>
    void SelectEntity(GridEntity entity)
    {
        if(dragEntity != entity)
        {
            DeselectDragEntity();

            dragEntity = entity;
            dragEntity.SetSelected(true);
            grid.RemoveObject(dragEntity);
            MoveDragSelectionToTile(dragEntity.gridPosX, dragEntity.gridPosY, false);
            RefreshFootprint();
        }
    }
    
    /// <summary>
    /// Places dragEntity at currentTileCoord, using one stored copy if the player has any and
    /// otherwise buying it if CheckCost passes. Only when AddObjectToGrid succeeds is the stored
    /// copy removed or the cost spent, the crib record updated or created, and the selection
    /// released. On failure the entity stays selected. dragEntity must be set.
    /// </summary>
    public void OnConfirmPlacement()    
    {
        Log ("OnConfirmPlacement");
        bool chargeStarCoins = false;
        bool proceed = false;
        
        // With 2 stored, one copy is used and chargeStarCoins stays false; with 0 stored, the item
        // is paid for.
        int storedQuantity = StarPlayerInfo.Instance.GetStoredFurnitureQuantity(dragEntity.ItemName);
        
        if(storedQuantity > 0)
        {
            proceed = true;
        }
        else if(StarPlayerInfo.Instance.CheckCost(gtHelpers.Hash(dragEntity.CurrencyType), dragEntity.CurrencyPrice, true))
        {
            proceed = true;
            chargeStarCoins = true;
        }
        
        // try to add grid obj
        if( proceed && grid.AddObjectToGrid( dragEntity, Mathf.FloorToInt( currentTileCoord.x ), Mathf.FloorToInt( currentTileCoord.y ), chargeStarCoins ) )
        {
            // remove stored quantity (will either be one or zero)
            if(storedQuantity > 0)
            {
                StarPlayerInfo.Instance.RemoveStoredFurniture(dragEntity.ItemName, 1);
            }
            else
            {
                // charge only if not using stored (ie. buying from the store)
                StarPlayerInfo.Instance.SpendCost(
                    gtHelpers.Hash(dragEntity.CurrencyType),
                    dragEntity.CurrencyPrice, transform
                );
                if( ScriptManager.Instance )
                {
                    ScriptManager.Instance.QueueScriptTrigger( ScriptManager.TriggerType.OnFurniturePurchased, dragEntity.ItemName, string.Empty );
                }

                if(StarAnalytics.exists() && StarCribRoomManager.Instance != null)
                {
                    int id = StarCribRoomManager.Instance.GetFurnitureId(dragEntity.ItemName);
                    // An id of 0 is treated as no matching furniture, so no analytics event is
                    // sent.
                    if(id != 0)
                    {
                        CribStoreData csd = StarCribRoomManager.Instance.GetFurniture(id);
                        if(csd != null)
                        {
                            StarAnalyticsEvents.SinkEvent(
                                dragEntity.CurrencyType,
                                "FurnitureStore",
                                csd.category.ToString(),
                                dragEntity.ItemName,
                                dragEntity.CurrencyPrice,
                                "self"
                            );
                        }
                    }
                }
            }
            
            // add data
            if(dragEntity.ItemData != null)
            {
                StarCribRoomManager.Instance.UpdateCribItem(dragEntity.ItemData, dragEntity.ItemName, dragEntity.gridPosX, dragEntity.gridPosY, (int)dragEntity.currentFace);
            }
            else
            {
                // A new record is created and kept on the entity, so later deselects and stores
                // update or remove it.
                dragEntity.ItemData = StarCribRoomManager.Instance.AddCribItem(dragEntity.ItemName, dragEntity.gridPosX, dragEntity.gridPosY, (int)dragEntity.currentFace);
            }
            Log ("Added Crib Object : " + (dragEntity.ItemData != null));

            // update state for new GridObj
            placing = false;
            
            cribShopController.ItemPlaced(dragEntity.ItemName);
            // placing is already cleared and the entity is now on the grid, so DeselectDragEntity
            // does not re-add it.
            DeselectDragEntity();
            grid.UpdateDrawOrder();
        }
    }
    
    /// <summary>
    /// Removes and destroys the selected entity, whether new or already placed. It then hides the
    /// highlight, restores camera input and tells the controller that placement was cancelled.
    /// </summary>
    public void OnCancelPlacement()
    {
        Log ("OnCancelPlacement");
        
        if(dragEntity != null)
        {
            grid.RemoveObject(dragEntity);
            Object.Destroy(dragEntity.gameObject);
            dragEntity = null;
            selectionInstance.Disable();
            cameraController.InputEnabled = true;
            
            placing = false;
            cribShopController.PlacementCancel();
        }
    }
    
    /// <summary>
    /// An entity with ItemData goes back to stored furniture and loses its crib record.
    /// DeselectDragEntity can put the entity back on the grid, so it is removed again before being
    /// destroyed.
    /// </summary>
    public void OnStoreObject()
    {
        Log("OnStoreObject");
        if(dragEntity != null)
        {
            // If nested
            if(dragEntity.ItemData != null)
            {
                StarPlayerInfo.Instance.AddStoredFurniture(dragEntity.ItemName, 1, "furniture_store");
                StarCribRoomManager.Instance.RemoveCribItem(dragEntity.ItemData);
            }
            
            GridEntity entity = DeselectDragEntity();
            cribShopController.ItemStored(entity.ItemName);
            grid.RemoveObject(entity);
            Object.Destroy(entity.gameObject);
        }
    }
    
    // end move action with no change to grid
    public void OnEndMove()
    {
        // Commits or reverts the selection through DeselectDragEntity.
        Log("OnEndMove");
        DeselectDragEntity();
    }
    
    public void OnPlacementRotate()
    {
        LogWarning ("TODO implement OnPlacementRotate");
    }

    public void OnSelectedRotate()
    {
        Log("OnSelectedRotate");
        // Wall objects are never rotated. After a rotation, the highlight and conflicts are
        // refreshed for the new orientation.
        if (dragEntity != null)
        {
            if (dragEntity.wallObject == false)
            {
                grid.RotateObject(dragEntity);
                RefreshFootprint();
            }
        }
    }

    void Log(string str)
    {
    }

    void LogWarning(string str)
    {
    }
}
