/*
 * Builds a flat tile mesh sized from the parent IsoGrid and hands it to both the MeshFilter and
 * the MeshCollider, so the grid is drawn and can be hit by raycasts. Start finds the IsoGrid on
 * the parent transform and subscribes BuildMesh to its grid-changed delegate. Each time that
 * delegate fires, the mesh is rebuilt from the grid's current size and tile size.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent (typeof (MeshFilter))]
[RequireComponent (typeof (MeshCollider))]
[RequireComponent (typeof (MeshRenderer))]
public class PlacementGrid : MonoBehaviour {
    
    private IsoGrid m_grid;

    private void Awake() {
    }

    // Use this for initialization
    void Start () {
        // The parent must carry an IsoGrid; nothing here checks for it.
        m_grid = transform.parent.GetComponent<IsoGrid>();
        m_grid.gridChangedDelegate += BuildMesh;
    }
    
    // Update is called once per frame
    void Update () {
    }
    
    public void BuildMesh () {
        int sizeX = m_grid.SizeX;
        int sizeY = m_grid.SizeY;
        float tileSize = m_grid.TileSize;
        int numTiles = sizeX * sizeY;
        int numTris = numTiles * 2;
        int xVertCount = sizeX + 1;
        int zVertCount = sizeY + 1;
        // There is one vertex per grid corner: a 3 by 2 tile grid gives 4 by 3 = 12 vertices, 12
        // triangles and 36 indices.
        int numVerts = xVertCount * zVertCount;
        
        Vector3[] vertices = new Vector3[numVerts];
        Vector3[] normals = new Vector3[numVerts];
        Vector2[] uv = new Vector2[numVerts];

        for(int zv = 0; zv < zVertCount; zv++)
        {
            for(int xv = 0; xv < xVertCount; xv++)
            {
                int vertIdx = zv * xVertCount + xv;
                // Vertices lie in the local XY plane at z 0, so PlacementGridInput reads tiles
                // from a hit point's local x and y. UVs count whole tiles.
                vertices[vertIdx] = new Vector3(xv * tileSize, zv * tileSize, 0);
                normals[vertIdx] = Vector3.up;
                uv[vertIdx] = new Vector2(xv, zv);
            }
        }
        
        // 6 indices per tile for two triangles
        int[] tris = new int[(numTris * 3)];

        for(int yt = 0; yt < sizeY; ++yt)
        {
            for(int xt = 0; xt < sizeX; ++xt)
            {
                int triIdx = yt * sizeX + xt;
                int triangleIdx = triIdx * 6;
                // With sizeX 3 (xVertCount 4), tile (1,1) has base 5 and gives the triangles 5, 9,
                // 10 and 5, 10, 6.
                int vertIdxBase = (yt * xVertCount) + xt; // the index of the first two vertices of this square
                
                tris[triangleIdx ] = vertIdxBase;
                tris[triangleIdx+1 ] = vertIdxBase + xVertCount;
                tris[triangleIdx+2 ] = vertIdxBase + xVertCount + 1;
                tris[triangleIdx+3 ] = vertIdxBase;
                tris[triangleIdx+4 ] = vertIdxBase + xVertCount + 1;
                tris[triangleIdx+5 ] = vertIdxBase + 1;
            }
        }
        
        Mesh mesh = new Mesh();
        mesh.vertices = vertices;
        mesh.triangles = tris;
        mesh.normals = normals;
        mesh.uv = uv;

        MeshFilter meshFilter = GetComponent<MeshFilter>();

        MeshCollider meshCollider = GetComponent<MeshCollider>();

        // The collider shares the drawn mesh, so input raycasts hit exactly the surface the player
        // sees.
        meshFilter.mesh = mesh;
        meshCollider.sharedMesh = mesh;
    }
    
}
