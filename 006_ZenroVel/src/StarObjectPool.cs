/*
 * Keeps named pools of instantiated Unity objects so they can be reused instead of instantiated
 * again. Awake sets up a single shared instance in s_OPInstance. Callers take an object with
 * GetObjectFromObjectPool and hand it back with FreeObjectFromObjectPool using the same pool name.
 * Loading a level drops every pool.
 */
using UnityEngine;
using System.Collections.Generic;

public class StarObjectPool : MonoBehaviour
{
	private Dictionary<string, Pool> objectPool = new Dictionary<string, Pool>();
	protected static StarObjectPool s_OPInstance = null;
	
	public static StarObjectPool Instance
	{
		get
		{
			return s_OPInstance;
		}
	}

	public class Pool
	{
		public class PooledObject
		{
			public bool isAllocated = false;
			public object pooledObject;
			
			public void Allocate()
			{
				isAllocated = true;
			}
			
			public void Free()
			{
				isAllocated = false;
			}
		}

		private List<PooledObject> objectPool = new List<PooledObject>();

		/// <summary>
		/// Returns the first unallocated entry found by linear scan, or instantiates the prefab
		/// when none is free. A free entry is returned whatever prefab is passed, so each pool name
		/// should be used with one prefab.
		/// </summary>
		public PooledObject GetAvailableObject<T>(T prefab) where T : Object
		{
			for (int i = 0; i < objectPool.Count; ++i)
			{
				if (objectPool[i].isAllocated == false)
				{
					objectPool[i].Allocate();
					return objectPool[i];
				}
			}
			
			//No available object found in pool
			PooledObject newPooledObject = new PooledObject();
			newPooledObject.pooledObject = Instantiate(prefab);
			newPooledObject.Allocate();
			objectPool.Add(newPooledObject);
			return newPooledObject;
		}
		
		public void FreeObject(object obj)
		{
			for (int i = 0; i < objectPool.Count; ++i)
			{
				// Matching is by reference, and an object not in this pool is ignored.
				if (object.ReferenceEquals(objectPool[i].pooledObject, obj))
				{
					objectPool[i].Free();
					return;
				}
			}
		}

		public void Destroy()
		{
			// Only the list of references is cleared; the instantiated objects themselves are not
			// destroyed here.
			objectPool.Clear();
		}
	}
	
	public void Awake()
	{
		if (s_OPInstance != null)
		{
			// A later copy on a different GameObject destroys its whole GameObject, leaving the
			// first instance in place.
			if (s_OPInstance.gameObject != gameObject)
			{
				DestroyImmediate( gameObject );
			}
		}
		else
		{
			s_OPInstance = this;
		}
	}
	
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	public T GetObjectFromObjectPool<T>(T prefab, string poolName) where T : Object
	{
		if (!objectPool.ContainsKey(poolName))
			objectPool.Add(poolName, new Pool());
        // A missing pool is created on first request.
        return (T) objectPool[poolName].GetAvailableObject<T>(prefab).pooledObject;
	}
	
	public void FreeObjectFromObjectPool<T>(T obj, string poolName) where T : Object
	{
		if (objectPool.ContainsKey(poolName))
			objectPool[poolName].FreeObject(obj);
	}
	
	public void ResetPools()
	{
		foreach (Pool pool in objectPool.Values)
		{
			pool.Destroy();
		}
		objectPool.Clear();
	}
	
	void OnLevelWasLoaded()
	{
		ResetPools();
	}
}
