using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pool of inactive GameObject clones; an object counts as free while it is inactive in the
/// hierarchy.
/// </summary>
public class gtObjectPooler {
	List<GameObject> pooledObjects;
	GameObject poolObject;
	bool canGrow;

	// lazy flag will spawn all of the objects on awake if set to false
	public gtObjectPooler(int capacity, GameObject poolObject, bool canGrow = true, bool lazy = true) {
		this.poolObject = poolObject;
		this.canGrow = canGrow;
		this.pooledObjects = new List<GameObject>(capacity);
		if (!lazy) {
			// The loop runs capacity times, so an eager pool holds exactly capacity objects
			// and the list capacity does not grow.
			for (int i = 0; i < capacity; ++i) {
				this.CreateNewPooledObject();
			}
		}
	}

	public int Capacity {
		get { return pooledObjects.Capacity; }
	}

	public GameObject GetPooledObject() {
		for (int i = 0; i < pooledObjects.Count; ++i) {
			if (!pooledObjects[i].activeInHierarchy) {
				return pooledObjects[i];
			}
		}

		// if we reach here, besides unnecessary GC calls as we're allocating more memory
		// for each request, we're still iterating over the entire list ( which approaches capacity as we need more objects )
		if (pooledObjects.Count < pooledObjects.Capacity || canGrow) {
			return this.CreateNewPooledObject();
		}

		// Returns null once a non-growing pool is full and every object is active.
		return null;
	}

	public int ObjectsInUse() {
		int count = 0;
		for (int i = 0; i < pooledObjects.Count; ++i) {
			if (pooledObjects[i].activeInHierarchy) {
				count++;
			}
		}
		return count;
	}

	GameObject CreateNewPooledObject() {
		// New clones start inactive, so they count as free until the caller activates them.
		GameObject obj = GameObject.Instantiate(poolObject);
		obj.SetActive(false);
		pooledObjects.Add(obj);
		return obj;
	}
}
