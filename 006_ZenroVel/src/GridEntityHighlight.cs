/*
 * Draws a flat, coloured quad for each footprint cell under a GridEntity to show whether it can be
 * placed there. Each Enable method binds an entity, reparents the highlight under the entity's
 * PlacementGridInput, rebuilds the mesh and sets the colour. UpdatePosition then follows the
 * entity's cell and facing, rebuilding the mesh only when the footprint object changes. Conflict
 * mode also tints the entity's own renderer material, which Disable resets to white.
 */
using UnityEngine;

[RequireComponent(typeof(MeshRenderer))]
[RequireComponent(typeof(MeshFilter))]
public class GridEntityHighlight : MonoBehaviour {

    /// <summary>
    /// Set only through SetEntity and kept after Disable, so re-enabling with the same entity skips
    /// SetEntity's rebind and rebuild.
    /// </summary>
    public GridEntity Entity { get; private set; }
    private Mesh mesh;
    private MeshRenderer meshRenderer;
    private Material material;

    private Material entityMaterial;

    public float testX;
    public float testY;
    public float testZ;

    public Color ValidPlacementColor = Color.green;
    public Color InvalidPlacementColor = Color.red;
    public Color ConflictColor = Color.red;
    public Color ConflictEntityColor = Color.red;
    /// <summary>
    /// Compared by reference, so editing the width or height of the same footprint object doesn't
    /// trigger a rebuild.
    /// </summary>
    private GridEntity.EntityFootprint lastFootprint;
    private GridEntity.FaceIndex lastFacing;
    private bool isConflict;

    public void EnableAsValidPlacement(GridEntity gridEntity) {
        isConflict = false;
        enabled = true;
        gameObject.SetActive(true);
        SetEntity(gridEntity);
        SetColor(ValidPlacementColor);
    }

    public void EnableAsInvalidPlacement(GridEntity gridEntity) {
        isConflict = false;
        enabled = true;
        gameObject.SetActive(true);
        SetEntity(gridEntity);
        SetColor(InvalidPlacementColor);
    }

    public void EnableAsConflict(GridEntity gridEntity) {
        isConflict = true;
        enabled = true;
        gameObject.SetActive(true);
        SetEntity(gridEntity);
        SetColor(ConflictColor);
        SetEntityColor(ConflictEntityColor);
    }

    /// <summary>
    /// The entity tint is reset to white even if it was never changed.
    /// </summary>
    public void Disable() {
        enabled = false;
        gameObject.SetActive(false);
        SetEntityColor(Color.white);
    }

    public void UpdatePosition() {
        UpdatePosition(Entity.gridPosX, Entity.gridPosY);
    }

    public void UpdatePosition(int posX, int posY) {
        if(lastFootprint != Entity.footprint) {
            lastFootprint = Entity.footprint;
            BuildMesh();
        }

        // Places the highlight at the cell's world position, nudged 0.1 along its own forward
        // axis; the camera rotation copied in SetEntity sets which way that points.
        transform.position = Entity.grid.GetWorldGridPos(posX, posY) + transform.forward * 0.1f;

        // NW and SE facings mirror the footprint mesh on local x; SW and NE show it unmirrored.
        if(Entity.currentFace == GridEntity.FaceIndex.kNWFace || Entity.currentFace == GridEntity.FaceIndex.kSEFace) {
            transform.localScale = new Vector3(-1, 1, 1);
        }
        else {
            transform.localScale = Vector3.one;
        }
    }

    private void Awake() {
        meshRenderer = GetComponent<MeshRenderer>();
        // intentional: ensure the renderer has it's own material
        material = meshRenderer.material;
        // Reading .material hands this renderer its own material instance, so colour changes don't
        // reach other objects sharing the asset.
        meshRenderer.material = material;
    }

    private void SetColor(Color c) {
        if(material != null) {
            material.color = c;
        }
    }

    private void SetEntityColor(Color c) {
        if(entityMaterial != null) {
            entityMaterial.color = c;
        }
    }

    private void SetEntity(GridEntity entity) {
        if(Entity != entity) {
            Entity = entity;

            // The same per-instance material step is applied to the entity's renderer, so the
            // conflict tint affects only this entity.
            Renderer entityRenderer = Entity.GetComponent<Renderer>();
            if(entityRenderer != null) {
                entityMaterial = entityRenderer.material;
                entityRenderer.material = entityMaterial;
            }

            // Needs Entity.gridInput to be set and Camera.main to exist. Copying the camera's
            // rotation makes the quads face it.
            transform.SetParent(Entity.gridInput.transform);
            transform.localPosition = Vector3.zero;
            transform.localScale = Vector3.one;
            transform.rotation = Camera.main.transform.rotation;

            // With lastFootprint cleared, the UpdatePosition call below records the new footprint.
            lastFootprint = null;
            BuildMesh();
            UpdatePosition();
        }
    }

    private void BuildMesh() {
        if(Entity == null || Entity.grid == null) {
            return;
        }
        if(mesh == null) {
            mesh = new Mesh();

            MeshFilter mf = GetComponent<MeshFilter>();
            mf.mesh = mesh;
        }


        // Builds one quad per cell: 4 vertices and 6 indices per tile, written at the running
        // offsets vertCount and indexCount.
        int gridW = Entity.footprint.width;
        int gridH = Entity.footprint.height;

        int numTiles = gridW * gridH;
        int _numVerts = numTiles * 2;
        Vector3[] verts = new Vector3[_numVerts * 4];
        Vector2[] uvs = new Vector2[_numVerts * 4];
        int[] indices = new int[_numVerts * 3]; //6 indices per tile

        //A little hacky, but this works better with "ExecuteInEditMode"
        Vector3 origin = transform.InverseTransformVector(Entity.grid.GetWorldGridPos(0, 0));
        Vector3 gridXInWorld = transform.InverseTransformVector(Entity.grid.GetWorldGridPos(1, 0));
        Vector3 gridYInWorld = transform.InverseTransformVector(Entity.grid.GetWorldGridPos(0, 1));

        // gridX and gridY are one-cell steps along the grid axes, expressed in the highlight's
        // local space.
        Vector3 gridX = gridXInWorld - origin;
        Vector3 gridY = gridYInWorld - origin;
        //flip z so the >60 deg angle is on top
        gridX.z = gridX.z * -1.0f;
        gridY.z = gridY.z * -1.0f;
        
        // The steps are projected onto the local XY plane and negated; half of each becomes a
        // tile's half-extent for the quad corners.
        Vector3 xAxis = -1.0f * Vector3.ProjectOnPlane(gridX, Vector3.forward);
        Vector3 yAxis = -1.0f * Vector3.ProjectOnPlane(gridY, Vector3.forward);

        Vector3 xTileOffset = xAxis * 0.5f;
        Vector3 yTileOffset = yAxis * 0.5f;

        int vertCount = 0;
        int indexCount = 0;
        for(int y = 0; y < gridH; y++) {
            for(int x = 0; x < gridW; x++) {
                Vector3 center = (gridX * x) + (gridY * y);

                center += Vector3.forward * 0.1f;

                // These shifts move the whole footprint using only xTileOffset.x. Example: a 1×1
                // footprint gets no shift (floor(1/2) = 0, and the width is odd). For width 2 and
                // height 3, x changes by -2 + 1 + 1 = 0 half-steps, and y rises by 1 + 0.5 + 0.5 =
                // 2 × xTileOffset.x.
                center.x += -(xTileOffset.x * Mathf.FloorToInt(gridH / 2.0f) * 2.0f); //diagonal left-ness
                center.x += (gridW - 1) * xTileOffset.x; //diagonal popped-out-ness

                if(gridW % 2 == 0) {
                    center.x += xTileOffset.x;
                }

                center.y += xTileOffset.x * Mathf.FloorToInt(gridH / 2.0f); //diagonal up-ness
                center.y += (gridW - 1) * xTileOffset.x * 0.5f; //diagonal popped-out-ness

                if(gridW % 2 == 0) {
                    center.y += xTileOffset.x * 0.5f;
                }

                MakeTileMesh(center, xTileOffset, yTileOffset, verts, uvs, vertCount, indices, indexCount);
                vertCount += 4;
                indexCount += 6;
            }
        }

        // Clearing first, then setting vertices before triangles, keeps every triangle index
        // within the vertex array the mesh holds at that moment.
        mesh.Clear(true);
        mesh.vertices = verts;
        mesh.triangles = indices;
        mesh.uv = uvs;
    }

    /// <summary>
    /// Writes one quad around origin with corners in the order (-x,-y), (-x,+y), (+x,+y), (+x,-y)
    /// and matching 0–1 UVs, split into triangles 0-1-2 and 2-3-0.
    /// </summary>
    private void MakeTileMesh(Vector3 origin, Vector3 xOffset, Vector3 yOffset, Vector3[] verts, Vector2[] uvs, int vertIndex, int[] indices, int indexIndex) {

        verts[vertIndex] = origin - xOffset - yOffset;
        verts[vertIndex + 1] = origin - xOffset + yOffset;
        verts[vertIndex + 2] = origin + xOffset + yOffset;
        verts[vertIndex + 3] = origin + xOffset - yOffset;

        uvs[vertIndex] = new Vector2(0, 0);
        uvs[vertIndex + 1] = new Vector2(0, 1);
        uvs[vertIndex + 2] = new Vector2(1, 1);
        uvs[vertIndex + 3] = new Vector2(1, 0);

        indices[indexIndex] = vertIndex;
        indices[indexIndex + 1] = vertIndex + 1;
        indices[indexIndex + 2] = vertIndex + 2;
        indices[indexIndex + 3] = vertIndex + 2;
        indices[indexIndex + 4] = vertIndex + 3;
        indices[indexIndex + 5] = vertIndex;
    }
}
