/*
 * Editor-only overlay for a parent IsoGrid. RefreshGrid walks every cell, finds or spawns a child
 * tile named after its coordinates, and places it in local space. It then hands the tile that
 * cell's TileData so GridEditorTile can recolor it using the colors below. Awake destroys the
 * whole object in play mode, so none of this exists at runtime.
 */
using UnityEngine;

[System.AttributeUsage(System.AttributeTargets.Property)]
public class ExposePropertyAttribute : System.Attribute {
	public ExposePropertyAttribute() {
	}	
}

public class GridEditor : MonoBehaviour {
	/// <summary>
	/// GridEditorTile.UpdateTile reads these colors. Alpha 0.5 keeps tiles see-through, while the
	/// zero alpha on the unplaceable color makes those tiles invisible.
	/// </summary>
	public Color UnpassableTileColor = new Color(0.1f,0.1f,0.1f, 0.5f);
	public Color UnplaceableTileColor = new Color(1f,1f,1f, 0.00f);
	public Color GenericTileColor = new Color(1f,1f,1f, 0.5f);
	public Color OccupiedTileColor = new Color(1f,0f,1f, 0.5f);
	public Color WallNETileColor = new Color(0f,1f,1f, 0.5f);
	public Color WallNWTileColor = new Color(0f,1f,0f, 0.5f);
	public Color WallSETileColor = new Color(0.5f,0.5f,0f, 0.5f);
	public Color WallSWTileColor = new Color(1f,0f,0f, 0.5f);
	public Color WallCornerTileColor = new Color(1f,0.92f,0.016f,0.5f);

	// Use this for initialization
	void Start () {
	}
	
	void Awake () {
		//don't include this script at runtime
		if(Application.isPlaying) {
			Destroy(this.gameObject);
		}

	
	}
	
	// Update is called once per frame
	void Update () {

	}
		
	public void RefreshGrid() {
		IsoGrid parentGrid = GetComponentInParent<IsoGrid>();
		float tileSize = parentGrid.TileSize;
		float halfSize = tileSize / 2.0f;

		for(int y = 0; y < parentGrid.SizeY; y++) {
			for(int x = 0; x < parentGrid.SizeX; x++) {
				// The name puts the row first, as in "tile3_7", so a later refresh finds and
				// reuses the same child instead of spawning a duplicate.
				string tileName = "tile"+y+"_"+x;
				Transform childTile = transform.Find(tileName);
				GameObject tileObject = null;
				if(childTile != null) {
					tileObject = childTile.gameObject;
				}

				//if we didnt make that then we have to sawn one
				if(tileObject == null) {
					tileObject = GameObject.Instantiate(parentGrid.EditorTilePrefab);
					tileObject.name = tileName;
					tileObject.transform.SetParent(transform);
					// Spawned tiles are left out of saved scenes and builds, so they only exist by
					// refreshing.
					tileObject.hideFlags = HideFlags.DontSaveInEditor | HideFlags.DontSaveInBuild;
				}

				// Tiles sit at the centre of their cell: with TileSize 2, cell (1,0) lands at
				// (3,1,0).
				tileObject.transform.localPosition = new Vector3(x*parentGrid.TileSize + halfSize, y*parentGrid.TileSize + halfSize, 0);
				tileObject.transform.localRotation = Quaternion.identity;
				tileObject.transform.localScale = new Vector3(tileSize, tileSize, 1.0f);

				//update the underlying tile data and other shite
				GridEditorTile tile = tileObject.GetComponent<GridEditorTile>();
				// A tile without GridEditorTile ends the whole refresh, so the cells after it keep
				// their old layout and data.
				if(tile == null) {
					return;
				}
				tile.tileData = parentGrid.GetTileData(x,y);
				tile.UpdateTile();		

			}
		}
	}
}
