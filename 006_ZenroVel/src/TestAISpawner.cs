/*
 * Spawns AI characters under SpawnParent, either at a random point inside spawnArea's bounds or at
 * a jittered tile centre of an IsoGrid. Awake loads the female and male character prefabs and the
 * clothing colour set from Resources. It swaps each prefab for StarNPCPrefabManager's updated
 * version when one exists, so Awake must run before any spawn call. SpawnAt also gives the grid to
 * the NPC controller and passes customization data to both the front and back spines.
 */
using UnityEngine;
using pellaNo.Utilities;


public class TestAISpawner : MonoBehaviour
{
	[SerializeField]
	private MeshCollider spawnArea;
	[SerializeField]
	private IsoGrid grid;
	[SerializeField]
	private GameObject SpawnParent;

	private DefinedColors definedColors;
	private GameObject girlAiPrefab;
	private GameObject guyAiPrefab;
	/// <summary>
	/// The largest random offset, in world units, added to x and z of each SpawnAt position.
	/// </summary>
	private float randomSpawnOffset = 0.1f;
	/// <summary>
	/// Number used in the next name Spawn gives; only Spawn advances it.
	/// </summary>
	private int mNPCNumber = 1;

	void Awake()
	{
		definedColors = Resources.Load<DefinedColors>("Clothing/DefinedColors");
		girlAiPrefab = Resources.Load<GameObject>("Prefabs/Characters/AICharacter");
		GameObject tempGirl = StarGameManager.Instance.GetComponent<StarNPCPrefabManager>().GetUpdatedPrefab(girlAiPrefab.name);
		if (tempGirl != null)
		{
			girlAiPrefab = tempGirl;
		}

		guyAiPrefab = Resources.Load<GameObject>("Prefabs/Characters/MaleAICharacter");
		GameObject tempGuy = StarGameManager.Instance.GetComponent<StarNPCPrefabManager>().GetUpdatedPrefab(guyAiPrefab.name);
		if (tempGuy != null)
		{
			guyAiPrefab = tempGuy;
		}
	}
	public void Spawn()
	{
		var newAi = (GameObject)Instantiate(girlAiPrefab, spawnArea.bounds.GetRandomPointInBounds(), Quaternion.identity);
		var controller = newAi.GetComponentInChildren<SimpleAiCharacterController>();
		newAi.transform.parent = SpawnParent.transform;
		// Scale is reset after reparenting, so the character takes its scale from SpawnParent.
		newAi.transform.localScale = new Vector3(1, 1, 1);
		controller.areaCollider = spawnArea;
		// Setting a component's name renames its GameObject, giving "NPC1", "NPC2" and so on.
		newAi.GetComponent<StarCharacterMover>().name = "NPC" + mNPCNumber;
		++mNPCNumber;
	}

	public GameObject Spawn_Player(string name, bool isBoy = false)
	{
		var newAi = (GameObject)Instantiate((isBoy) ? guyAiPrefab : girlAiPrefab, spawnArea.bounds.GetRandomPointInBounds(), Quaternion.identity);
		var controller = newAi.GetComponentInChildren<SimpleAiCharacterController>();
		newAi.transform.parent = SpawnParent.transform;
		newAi.transform.localScale = new Vector3(1, 1, 1);
		controller.areaCollider = spawnArea;
		newAi.GetComponentInChildren<StarCharacterMover>().name = name;

		return newAi;
	}

	public void SetColorRegion(StarSpineComponent spine, string name, Color color)
	{
		spine.ChangeColorRegion(name, color, false);
		// The back spine is the StarSpineComponent under the front spine's first child, so both
		// views get the same colour.
		spine.gameObject.transform.GetChild(0).GetComponentInChildren<StarSpineComponent>().ChangeColorRegion(name, color, false);
	}

	public GameObject SpawnAt(int gridX, int gridY, GameObject prefab, CustomizationData cData = null, string aiName = "", bool enableBackSpine = true)
	{
		float halfTileSize = grid.TileSize * 0.5f;
		// Converts the tile's centre from grid-local space to world space: TileSize 2 and tile (3,
		// 1) give local (7, 3, 0).
		Vector3 spawnPos = grid.transform.TransformPoint(gridX * grid.TileSize + halfTileSize, gridY * grid.TileSize + halfTileSize, 0f);
		spawnPos = new Vector3(spawnPos.x + Random.Range(-randomSpawnOffset, randomSpawnOffset), spawnPos.y, spawnPos.z + Random.Range(-randomSpawnOffset, randomSpawnOffset));

		var newAi = (GameObject)Instantiate(prefab, spawnPos, Quaternion.identity);

		if (!string.IsNullOrEmpty(aiName))
			newAi.name = aiName;

		var controller = newAi.GetComponentInChildren<NpcCharacterController>();
		newAi.transform.parent = SpawnParent.transform;
		newAi.transform.localScale = new Vector3(1, 1, 1);
		controller.grid = grid;
		controller.areaCollider = spawnArea;

		// Characters are a child character and a parent character
		var spine = newAi.GetComponentInChildren<StarSpineComponent>();
		var backSpine = spine.gameObject.transform.GetChild(0).GetComponent<StarSpineComponent>();
		if (!enableBackSpine)
		{
			backSpine.gameObject.SetActive(false);
		}


		if (cData != null)
		{
			foreach (var custom in cData.Customizations)
			{
				// Forces every customization in the passed data to full opacity, which changes the
				// caller's object.
				custom.opacity = 1;
			}

			if (definedColors != null)
			{
				// Both spines share the same CustomizationData instance; the colour set is
				// attached only when it loaded.
				spine.definedColors = definedColors;
				spine.storedCustData = cData;

				backSpine.definedColors = definedColors;
				backSpine.storedCustData = cData;
			}
			else
			{
				spine.storedCustData = cData;
				backSpine.storedCustData = cData;
			}
		}
		return newAi;
	}
}
