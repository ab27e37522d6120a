/*
 * Turns a grid cell into a world position and passes it to the base controller's move request.
 */
using UnityEngine;

public class NpcCharacterController : BaseCharacterController
{

    public MeshCollider areaCollider;
    public IsoGrid grid;
    private float nextMoveTime;
    private float currentTime;

    void Update()
    {
    }

    public void MoveToGridLocation(int gridX, int gridY)
    {
        float tileSize = grid.TileSize;
        float halfTileSize = tileSize * 0.5f;
        // The point is the cell's centre in the grid's local space. For example, cell (2, 3) with
        // tile size 1 gives (2.5, 3.5, 0), which is then converted to world space.
        Vector3 pos = grid.transform.TransformPoint(
            (float)gridX * tileSize + halfTileSize, (float)gridY * tileSize + halfTileSize, 0f);

        base.RaiseMoveToPosition(pos);
    }
}
