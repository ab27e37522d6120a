using UnityEngine;

[ExecuteInEditMode]
public class GridEditorTile : MonoBehaviour {
	public TileData tileData;
	public int testerprop = 1;

	// Use this for initialization
	void Start () {
		UpdateTile();
	}
	
	// Update is called once per frame
	void Update () {

	}
	
	/// <summary>
	/// Precedence: unplaceable, then unpassable or blocked, then occupied, then walls (several
	/// walls use the corner colour), then generic.
	/// </summary>
	public void UpdateTile() {
		GridEditor parentGrid = GetComponentInParent<GridEditor>();
		if(parentGrid == null) {
			return;
		}
		
		// Makes a new material on every call, so each tile gets its own colour.
		Material mat = new Material(Shader.Find("Unlit/Transparent Color"));
		Color col;
		
		
		col = parentGrid.GenericTileColor;
		
		//check if we override that with a configurable color
		if(tileData != null) {
			
			int numWalls = 0;
			if(tileData.wallNE == true) {
				col = parentGrid.WallNETileColor;
				numWalls++;
			}
			if(tileData.wallNW == true) {
				col =  parentGrid.WallNWTileColor;
				numWalls++;
			}
			if(tileData.wallSE == true) {
				col = parentGrid.WallSETileColor;
				numWalls++;
			}
			if(tileData.wallSW == true) {
				col = parentGrid.WallSWTileColor;
				numWalls++;
			}
			//we override the wall colors if there are multiple walls
			if(numWalls > 1) {
				col = parentGrid.WallCornerTileColor;
			}

			//This only worries about placement layer
			TileData.FurnitureLayer[] relevantLayers = new TileData.FurnitureLayer[1] {TileData.FurnitureLayer.GROUND};

			if(tileData.allowPlacement == false) {
				col = parentGrid.UnplaceableTileColor;
			}
			else if(tileData.blockMovement == true || tileData.GetPassable() == false) {
				col = parentGrid.UnpassableTileColor;
			}
			else if(tileData.GetOccupied(relevantLayers) == true) {
				col = parentGrid.OccupiedTileColor;
			}

			//update the text if it exists
			TextMesh tileText = this.gameObject.GetComponentInChildren<TextMesh>();
			if(tileText != null) {
				tileText.text = "<color=green>" + tileData.x + "</color>" + "," + "<color=red>" + tileData.y + "</color>";
				// Keeps the coordinate label out of the hierarchy and out of saved data.
				tileText.gameObject.hideFlags = HideFlags.HideAndDontSave;
			}
		}
		
		mat.color = col;		
		this.GetComponent<Renderer>().material = mat;	
	}
}
