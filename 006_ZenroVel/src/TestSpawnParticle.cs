/*
 * Each call to Spawn places an unrotated copy of VfxSystem at a random point inside the bounds of
 * areaSpawning.
 */
using UnityEngine;
using pellaNo.Utilities;

public class TestSpawnParticle : MonoBehaviour
{
	public GameObject VfxSystem;
	public Collider areaSpawning;

	public void Spawn()
	{
		var spawnPoint = areaSpawning.bounds.GetRandomPointInBounds();
		Object.Instantiate(VfxSystem, spawnPoint, Quaternion.identity);
	}
}
