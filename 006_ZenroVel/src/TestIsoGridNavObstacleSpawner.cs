/*
 * Mirrors an IsoGrid's blocked tiles with NavMesh obstacles. Awake places one disabled obstacle
 * prefab instance on each tile, records the tile's coordinates and draw order on any
 * GridObstacleCollider, and hands that array to the grid. Start and each GridUpdated event then
 * enable the obstacles on impassable tiles and disable the rest.
 */
using UnityEngine;

public class TestIsoGridNavObstacleSpawner : MonoBehaviour
{
	[SerializeField]
	private IsoGrid Grid;
	[SerializeField]
	private GameObject obstaclePrefab;
	NavMeshObstacle[,] obstacles;
    GridObstacleCollider[,] gridObstacle;

	void Awake()
	{
        Grid.GridUpdated += OnObjectAddedToGrid;

        obstacles = new NavMeshObstacle[Grid.SizeX, Grid.SizeY];
        gridObstacle = new GridObstacleCollider[Grid.SizeX, Grid.SizeY];

        var obstacleContainer = new GameObject("Obstacle Container");
        obstacleContainer.transform.SetParent(transform);

        for (var i = 0; i < obstacles.GetLength(0); ++i) { 
			for (var l = 0; l < obstacles.GetLength(1); ++l)
			{
				var obj = (GameObject)Instantiate(obstaclePrefab, Grid.GetTileWorldPosition(i, l), Grid.transform.rotation);
                var obstacleCollider = obj.GetComponent<GridObstacleCollider>();
                obstacles[i, l] = obj.GetComponent<NavMeshObstacle>();
                obstacles[i, l].enabled = false;
                obstacles[i, l].transform.SetParent(obstacleContainer.transform);
                if (obstacleCollider != null)
                {
                    obstacleCollider.gridPosX = i;
                    obstacleCollider.gridPosY = l;
                    obstacleCollider.drawingOrder = Grid.CalculateDrawOrderForTile(i, l);
                    gridObstacle[i, l] = obstacleCollider;
                }
            }
		}
        // Entries stay null for instances that have no GridObstacleCollider.
        Grid.obstacles = gridObstacle;
    }

	void Start()
	{
        UpdateGridObstacles();
	}

	private void OnObjectAddedToGrid()
	{
		UpdateGridObstacles();
	}

	private void UpdateGridObstacles()
	{
		for (var x = 0; x < Grid.SizeX; ++x)
		{
			for (var y = 0; y < Grid.SizeY; ++y)
			{
				var tile = Grid.GetTileData(x, y);

				// Every tile is checked again on each update, so a tile that becomes passable
				// frees its obstacle.
				obstacles[x, y].enabled = !(tile.GetPassable());
			}
		}
	}
}
