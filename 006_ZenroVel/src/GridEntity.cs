/*
 * Keeps one piece of furniture on the isometric grid in step with its sprite, its grid cell and
 * its on-screen controls. Awake and Start find the scene's IsoGrid and the PlacementGridInput
 * under it. Selection and drag changes pick one of two control prefabs taken from the grid; their
 * buttons forward back to that PlacementGridInput, and each change also queues a script trigger
 * keyed by the GameObject's name. Facing is an index into four sprite slots. When hFlipAllowed is
 * set, an empty slot can be shown by mirroring its east/west partner, and both IsValidFacing and
 * RefreshFace rely on that pairing.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;

/// <summary>
/// ExecuteInEditMode makes Awake and Start run in the editor as well, so RefreshEntity also applies
/// the facing sprite outside Play mode.
/// </summary>
[ExecuteInEditMode]
public class GridEntity : MonoBehaviour {

    #region Internal structures
    //################################################
    // EntityFootprint
    //################################################

    [Serializable]
    public class EntityFootprint {
        /// <summary>
        /// Size in grid cells along the grid's x and y directions; GridEntityHighlight builds one
        /// quad per cell from width × height.
        /// </summary>
        public int width;
        public int height;

        public TileData.FurnitureLayer[] layers = new TileData.FurnitureLayer[]{ TileData.FurnitureLayer.GROUND };

        public EntityFootprint(int _width, int _height) {
            width = _width;
            height = _height;
        }

        /// <summary>
        /// True only when layers is non-empty and every entry is GROUND; an empty array counts as
        /// not floor-only.
        /// </summary>
        public bool IsFloorOnly() {
            if(layers.Length < 1) {
                return false;
            }
            foreach(TileData.FurnitureLayer layer in layers) {
                if(layer != TileData.FurnitureLayer.GROUND) {
                    return false;
                }
            }
            return true;
        }
    }
    #endregion

    #region Public Declarations
    //################################################
    // Public
    //################################################
    public string imageName = "toilet_001a";
    /// <summary>
    /// Sprites indexed by FaceIndex (SW, NW, NE, SE). A null slot means that facing has no art of
    /// its own and may fall back to its mirrored partner.
    /// </summary>
    public Sprite[] faces = new Sprite[4];
    [Tooltip("The footprint of the object (When in default position, either SW or NE)")]
    public EntityFootprint footprint = new EntityFootprint(1, 1);

    public string defaultImage;
    public FaceIndex currentFace = FaceIndex.kSWFace;
    public bool hFlipAllowed = false;
    public bool wallObject = false;
    /// <summary>
    /// -1 on either axis means no cell is assigned, and AttachToGridAtCurrentLocation then does
    /// nothing.
    /// </summary>
    public int gridPosX = -1;
    public int gridPosY = -1;
    #endregion

    #region Runtime Data
    //################################################
    // Runtime
    //################################################

    public IsoGrid grid { get; set; }
    public PlacementGridInput gridInput { get; set; }
    public SpriteRenderer spriteRenderer { get; set; }

    //################################################
    // Last-placed state
    //################################################

    private int lastPlacedPosX = -1;
    /// <summary>
    /// The LastPlaced values record where and how the entity was last placed; -1 coordinates mean
    /// it was never placed, which IsPlaced tests.
    /// </summary>
    public int LastPlacedPosX { get { return lastPlacedPosX; } set { lastPlacedPosX = value; } }

    private int lastPlacedPosY = -1;
    public int LastPlacedPosY { get { return lastPlacedPosY; } set { lastPlacedPosY = value; } }

    private FaceIndex lastPlacedFacing;
    public FaceIndex LastPlacedFacing { get { return lastPlacedFacing; } set { lastPlacedFacing = value; } }

    public bool IsPlaced { get {
            // Requires all of these: a grid reference, registration on that grid, and both
            // last-placed coordinates set. An object that is on the grid but was never recorded as
            // placed reports false.
            return (grid != null) && grid.IsObjectOnGrid(this) && LastPlacedPosX != -1 && LastPlacedPosY != -1;
        }
    }

    public string CurrencyType { get; set; }
    public int CurrencyPrice { get; set; }
    public string ItemName { get; set; }
    /// <summary>
    /// Whether this is null decides which control prefab EnableUI shows.
    /// </summary>
    public StarCribItemData ItemData { get; set; }

    /// <summary>
    /// Local height at which both control prefabs are placed above the entity.
    /// </summary>
    public float UIYOffset { get; set; }

    //################################################
    // Object States
    //################################################

    private GameObject selectionUI;
    private GameObject placementUI;

    #endregion
    private Collider collider;

    //Unity Callbacks
    private void Awake() {
        collider = GetComponentInChildren<Collider>();
        // Start repeats this lookup, and the lookup only fills references that are still null.
        GetGridRefs();

        spriteRenderer = GetComponent<SpriteRenderer>();
        // Seeds the last-placed facing with the serialized starting facing.
        lastPlacedFacing = currentFace;
    }

    private void Start() {
        RefreshEntity();

        GetGridRefs();
    }

    /// <summary>
    /// Fills grid and gridInput only when they are null, so references assigned from outside are
    /// kept. gridInput is searched under the grid's hierarchy and stays null if no grid was found.
    /// </summary>
    private void GetGridRefs() {
        if(grid == null) {
            grid = FindObjectOfType<IsoGrid>();
        }
        if(gridInput == null && grid != null) {
            gridInput = grid.GetComponentInChildren<PlacementGridInput>();
        }
    }

    /// <summary>
    /// Tests the ray against the Collider on this GameObject itself. It returns the hit distance,
    /// or -1 when there is no collider or no hit.
    /// </summary>
    public float Raycast(Ray ray) {
        Collider collider = GetComponent<Collider>();
        RaycastHit hit;
        if(collider != null && collider.Raycast(ray, out hit, Mathf.Infinity)) {
            return hit.distance;
        }
        return -1;
    }

    public bool Intersects(Ray ray) {
        // A hit at distance exactly 0 counts as no intersection, as does the -1 miss value.
        return Raycast(ray) > 0;
    }

    /// <summary>
    /// Matches only the anchor cell (gridPosX, gridPosY); other cells covered by a larger footprint
    /// don't match.
    /// </summary>
    public bool ContainsGridCoord(Vector2 gridCoord) {
        return (gridPosX == gridCoord.x && gridPosY == gridCoord.y);
    }

    //################################################
    // Entity States
    //################################################

    public void SetSelected(bool selected) {
        LogWarning("SetSelected " + selected);

        EnableUI(selected);

        if(selected) {
            if(ScriptManager.Instance != null) {
                //We need the name to get back to the object
                ScriptManager.Instance.QueueScriptTrigger(ScriptManager.TriggerType.OnFurnitureSelected, name);
            }
        }
        else
        {
            if(ScriptManager.Instance != null) {
                //We need the name to get back to the object
                ScriptManager.Instance.QueueScriptTrigger(ScriptManager.TriggerType.OnFurnitureDeselected, name);
            }
        }
    }

    public void SetDragging(bool dragging) {
        LogWarning("SetDragging " + dragging);
        // Controls are hidden for the whole drag and rebuilt when it ends, so the buttons are
        // recreated with fresh values such as CanRotate.
        EnableUI(!dragging);
        if(dragging) {
            if(ScriptManager.Instance != null) {
                //We need the name to get back to the object
                ScriptManager.Instance.QueueScriptTrigger(ScriptManager.TriggerType.OnFurnitureDragStart, name);
            }
        }
        else {
            if(ScriptManager.Instance != null) {
                ScriptManager.Instance.QueueScriptTrigger(ScriptManager.TriggerType.OnFurnitureDragEnd, name);
            }
        }
    }

    //################################################
    // UI States
    //################################################
    private void EnableUI(bool enable) {
        // At most one UI exists at a time: the placement UI for entities without ItemData, or the
        // selection UI for those with it. enable = false removes both.
        bool isObject = ItemData != null;
        EnablePlacementUI(!isObject && enable);
        EnableSelectionUI(isObject && enable);
    }

    private void EnablePlacementUI(bool enabled) {
        Log("EnablePlacementUI " + enabled);
        // The UI is built only when none exists, so repeated calls don't stack listeners. This
        // needs grid to be set and StarPlayerInfo.Instance to exist.
        if(enabled && placementUI == null) {
            placementUI = GameObject.Instantiate(grid.ObjectPlacementPrefab);
            placementUI.transform.SetParent(transform);
            placementUI.transform.localPosition = new Vector3(0, UIYOffset, 0);
            placementUI.transform.localRotation = Quaternion.identity;

            ObjectPlacementController controller = placementUI.GetComponent<ObjectPlacementController>();
            controller.Currency = CurrencyType;
            controller.Price = CurrencyPrice;
            controller.OwnedQuantity = StarPlayerInfo.Instance.GetStoredFurnitureQuantity(ItemName);

            // Both confirm buttons lead to the same handler, and only one of them is left visible
            // below.
            controller.confirmButton.onClick.AddListener(OnPlacementConfirmButtonClick);
            controller.confirmOwnButton.onClick.AddListener(OnPlacementConfirmButtonClick);
            controller.rotateButton.onClick.AddListener(OnPlacementRotateButtonClick);
            controller.cancelButton.onClick.AddListener(OnPlacementCancelButtonClick);

            controller.CanRotate = CanRotate();

            // If the player already owns at least one of this item by ItemName, the owned-confirm
            // button stays and the priced one is hidden; otherwise the reverse.
            if(controller.OwnedQuantity > 0) {
                controller.confirmButton.gameObject.SetActive(false);
            }
            else {
                controller.confirmOwnButton.gameObject.SetActive(false);
            }
        }
        else if(!enabled && placementUI != null) {
            // Destroying the prefab also discards its listeners. Clearing the field makes the next
            // enable build a fresh one.
            GameObject.Destroy(placementUI);
            placementUI = null;
        }
    }

    private void EnableSelectionUI(bool enabled) {
        Log("EnableSelectionUI " + enabled);
        // Same lifecycle as the placement UI, using the grid's selection prefab with its store,
        // rotate and move buttons.
        if(enabled && selectionUI == null) {
            selectionUI = GameObject.Instantiate(grid.ObjectSelectionPrefab);
            selectionUI.transform.SetParent(transform);
            selectionUI.transform.localPosition = new Vector3(0, UIYOffset, 0);
            selectionUI.transform.localRotation = Quaternion.identity;

            ObjectSelectionController controller = selectionUI.GetComponent<ObjectSelectionController>();
            controller.storeButton.onClick.AddListener(OnStoreButtonClick);
            controller.rotateButton.onClick.AddListener(OnRotateButtonClick);
            controller.moveButton.onClick.AddListener(OnMoveButtonClick);

            controller.CanRotate = CanRotate();
        }
        else if(!enabled && selectionUI != null) {
            GameObject.Destroy(selectionUI);
            selectionUI = null;
        }
    }

    /// <summary>
    /// The button handlers forward to PlacementGridInput and need gridInput to be set. Both rotate
    /// buttons call the same OnSelectedRotate.
    /// </summary>
    private void OnStoreButtonClick() {
        Log("OnStoreButtonClick");
        gridInput.OnStoreObject();
    }

    private void OnRotateButtonClick() {
        Log("OnRotateButtonClick");
        gridInput.OnSelectedRotate();
    }

    private void OnSellButtonClick() {
        Log("OnSellButtonClick");
    }

    private void OnMoveButtonClick() {
        Log("OnMoveButtonClick");
        gridInput.OnEndMove();
    }

    private void OnPlacementConfirmButtonClick() {
        Log("OnPlacementConfirmButtonClick");
        gridInput.OnConfirmPlacement();
    }

    private void OnPlacementRotateButtonClick() {
        Log("OnPlacementRotateButtonClick");
        gridInput.OnSelectedRotate();
    }

    private void OnPlacementCancelButtonClick() {
        Log("OnPlacementCancelButtonClick");
        gridInput.OnCancelPlacement();
    }


    //################################################
    // Entity Facing
    //################################################
    public enum FaceIndex {
        /// <summary>
        /// Faces run SW, NW, NE, SE in that order. GetNextValidFacing steps through them by adding
        /// 1 and wraps at kNumFaces, which is a count, not a facing.
        /// </summary>
        kSWFace = 0,
        kNWFace = 1,
        kNEFace = 2,
        kSEFace = 3,

        kNumFaces = 4,
    }

    /// <summary>
    /// A facing is valid if it has its own sprite or, when hFlipAllowed, its east/west mirror
    /// partner has one (NE↔NW, SE↔SW). Example: with only faces[SW] set and hFlipAllowed true, SE
    /// is valid but NE and NW are not.
    /// </summary>
    public bool IsValidFacing(FaceIndex facing) {
        Sprite sprite = faces[(int)facing];
        if(sprite == null) {
            if(!hFlipAllowed) {
                return false;
            }
            FaceIndex flipFace;
            switch(facing) {
                case FaceIndex.kNEFace:
                flipFace = FaceIndex.kNWFace;
                break;
                case FaceIndex.kNWFace:
                flipFace = FaceIndex.kNEFace;
                break;
                case FaceIndex.kSEFace:
                flipFace = FaceIndex.kSWFace;
                break;
                case FaceIndex.kSWFace:
                flipFace = FaceIndex.kSEFace;
                break;
                default:
                return false;
            }
            sprite = faces[(int)flipFace];
            if(sprite == null) {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// True when stepping forward finds some facing other than the current one; with no valid
    /// alternative, the search comes back to currentFace.
    /// </summary>
    public bool CanRotate() {
        return currentFace != GetNextValidFacing(true);
    }

    /// <summary>
    /// Walks forward from currentFace, wrapping SE → SW, and stops at the first valid facing or at
    /// currentFace itself, so it ends within four steps. Example: currentFace SW, only faces[SW]
    /// set, hFlipAllowed true: NW and NE fail, and SE passes via its SW partner, so SE is returned.
    /// </summary>
    public FaceIndex GetNextValidFacing(bool clockwise = true) {
        FaceIndex result = currentFace;
        bool found = false;

        do {
            result++;
            if(result >= FaceIndex.kNumFaces) {
                result = FaceIndex.kSWFace;
            }
            if(IsValidFacing(result) || result == currentFace) {
                found = true;
            }
        } while(!found);
        return result;
    }

    public void RefreshEntity() {
        RefreshFace();
    }

    /// <summary>
    /// Uses currentFace's own slot first, or else its mirror partner shown flipped. If both are
    /// empty, it uses faces[SW] if set, or otherwise faces[NW] only when that sprite's name
    /// contains "_nx_". With neither, the renderer is left unchanged.
    /// </summary>
    private void RefreshFace() {
        SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();
        Sprite sprite = faces[(int)currentFace];
        bool shouldFlip = false;
        if(sprite == null) {
            FaceIndex sameFace;
            switch(currentFace) {
                case FaceIndex.kNEFace:
                sameFace = FaceIndex.kNWFace;
                break;
                case FaceIndex.kNWFace:
                sameFace = FaceIndex.kNEFace;
                break;
                case FaceIndex.kSEFace:
                sameFace = FaceIndex.kSWFace;
                break;
                case FaceIndex.kSWFace:
                sameFace = FaceIndex.kSEFace;
                break;
                default:
                return;
            }
            sprite = faces[(int)sameFace];
            if(sprite == null) {
                Sprite spriteSW = faces[(int)FaceIndex.kSWFace];
                Sprite spriteNW = faces[(int)FaceIndex.kNWFace];
                if(spriteSW != null) {
                    if(spriteSW.name.Contains("_sx_")) {
                        sprite = spriteSW;
                    }
                }
                else if(spriteNW != null && spriteNW.name.Contains("_nx_")) {
                    sprite = spriteNW;
                }
                if(sprite == null) {
                    //Fallback for "default" objects.
                    sprite = spriteSW;
                }
            }
            else {
                // A mirror-partner sprite was found, so it must be drawn horizontally flipped.
                shouldFlip = true;
            }
            if(sprite == null) {
                return;
            }
        }
        spriteRenderer.sprite = sprite;
        // Fix flipping for objects outside of a sorting context (during dragging)
        if(hFlipAllowed && !sprite.name.Contains("_sx_") && !sprite.name.Contains("_nx_")) {
            // Sprites named with "_sx_" or "_nx_" keep their current scale. Others get x scale -1
            // when a mirrored partner is shown and 1 otherwise. Example: currentFace NE with
            // faces[NE] null and faces[NW] set shows the NW sprite at x scale -1.
            spriteRenderer.transform.localScale = new Vector3(shouldFlip ? -1 : 1, 1.0f, 1.0f);
        }
    }

    /// <summary>
    /// Re-registers the entity at (gridPosX, gridPosY), removing any existing registration first
    /// and stopping if that removal fails. With no grid or unset coordinates nothing happens, and a
    /// failed AddObjectToGrid is not reported to the caller.
    /// </summary>
    public void AttachToGridAtCurrentLocation() {
        if(gridPosX == -1 || gridPosY == -1) {
            return;
        }

        if(grid != null) {
            //Likely we're already connected, remove first.

            if(grid.IsObjectOnGrid(this)) {
                if(!grid.RemoveObject(this)) {
                    return;
                }
            }

            if(!grid.AddObjectToGrid(this, gridPosX, gridPosY)) {
                return;
            }
        }
    }

    public int GetOpenSeatSlot(int startSlot = 0) {
        // Returns -1 for NE or NW facings and slot 0 for SW or SE, whatever startSlot is.
        if(currentFace == FaceIndex.kNEFace || currentFace == FaceIndex.kNWFace) {
            return -1;
        }
        return 0;
    }

    public Vector3 GetSeatWorldPos(int slot) {
        // The seat is the anchor tile's world position; the added offset is zero, and slot does
        // not change the result.
        Vector3 baseWorldPos = grid.GetTileWorldPosition(gridPosX, gridPosY);
        Vector3 seatWorldPos = Vector3.zero;
        return baseWorldPos + seatWorldPos;
    }


    /// <summary>
    /// Log and LogWarning have empty bodies, so their messages go nowhere.
    /// </summary>
    private void Log(string str) {
    }
    private void LogWarning(string str) {
    }
}
