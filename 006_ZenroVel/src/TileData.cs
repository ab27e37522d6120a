/*
 * Holds one grid tile's serializable state: occupancy per furniture layer, wall flags on four
 * sides, and whether placement and movement are allowed. A tile with allowPlacement false reports
 * itself occupied on every query. ForceUpgradeData rebuilds the layer array from the older
 * occupied and passable fields.
 */
using UnityEngine;

[System.Serializable]
public class TileLayerData
{
    public bool occupied;
}

[System.Serializable]
public class TileData : ISerializationCallbackReceiver
{
    /// <summary>
    /// Non-negative values index the layers array, which NUM_LAYERS (6) sizes; FLOATING is -1 and
    /// is never stored.
    /// </summary>
    public enum FurnitureLayer
    {
        FLOATING = -1,
        FLOOR = 0,
        GROUND,
        WALL_NE,
        WALL_NW,
        WALL_SE,
        WALL_SW,
        NUM_LAYERS
    }
    
    public bool occupied;

    public bool HasWall()
    {
        return wallNE || wallNW || wallSE || wallSW;
    }

    private void SetOccupied(FurnitureLayer layer, bool occupied)
    {
        if((int)layer > -1)
            layers[(int)layer].occupied = occupied;
    }
    
    public void SetOccupied(FurnitureLayer[] _layers, bool occupied)
    {
        foreach(var layer in _layers)
        {
            SetOccupied(layer, occupied);
        }
    }

    /// <summary>
    /// A tile closed to placement counts as occupied on any layer, FLOATING included.
    /// </summary>
    private bool GetOccupied(FurnitureLayer layer)
    {
        if(!allowPlacement)
        {
            return true;
        }
        
        if((int)layer > -1)
            return layers[(int)layer].occupied;

        return false;
    }

    /// <summary>
    /// True if any listed layer is occupied; an empty array gives false unless placement is
    /// disallowed.
    /// </summary>
    public bool GetOccupied(FurnitureLayer[] _layers)
    {
        if(!allowPlacement)
        {
            return true;
        }
        
        foreach(var layer in _layers)
        {
            if(GetOccupied(layer))
                return true;
        }
        return false;
    }
    
    /// <summary>
    /// A tile is walkable only if movement is not blocked, the layer array exists and is non-empty,
    /// and the GROUND layer is free.
    /// </summary>
    public bool GetPassable()
    {
        if(blockMovement)
        {
            return false;
        }

        if(layers == null || layers.Length == 0)
        {
            return false;
        }
    	return !layers[(int)FurnitureLayer.GROUND].occupied;
    }

    public TileLayerData[] layers;
    public bool allowPlacement;
    public bool wallNE;
    public bool wallNW;
    public bool wallSE;
    public bool wallSW;

    public int x;
    public int y;

    public bool passable = true;
    public bool blockMovement = true;
    /// <summary>
    /// Resets every layer to unoccupied and derives the new flags. occupied true gives
    /// allowPlacement false and clears all four walls; passable false gives blockMovement true.
    /// </summary>
    public void ForceUpgradeData()
    {
        layers = new TileLayerData[(int)FurnitureLayer.NUM_LAYERS];
        for(int i = 0; i < layers.Length; ++i)
        {
            layers[i] = new TileLayerData();
        }
        allowPlacement = !this.occupied;
        blockMovement = !this.passable;
        
        if(!allowPlacement)
        {
            wallNE = wallNW = wallSE = wallSW = false;
        }
    }

    public void OnAfterDeserialize()
    {
    }

    public void OnBeforeSerialize()
    {
    }
}
