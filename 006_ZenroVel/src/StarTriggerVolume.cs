/*
 * Raises script triggers when tracked GameObjects move into or out of a box around this transform.
 * Objects are registered with an id through StartCheckingObject. Each frame while playing, Update
 * tests their positions with Contains and, on a change, queues OnVolumeEntered or OnVolumeExit
 * with "id|volumeName". The script also runs in the editor, where Update does nothing and the
 * MeshRenderer stays visible.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class StarTriggerVolume : MonoBehaviour
{
    public BoxCollider volume;
	public float GridX;
	public float GridY;
	public float TileSizeX;
	public float TileSizeY;
	
	private float prevGridX;
	private float prevGridY;
	private float prevSizeX;
	private float prevSizeY;

	private IsoGrid grid;

	private class ObjectTrackerNode
	{
		public ObjectTrackerNode(GameObject gameObject, string objectID)
		{
			obj = gameObject;
			id = objectID;
			inVolume = false;
		}
		public GameObject obj;
		public string id;
		public bool inVolume;
	}
	private List<ObjectTrackerNode> ObjectsToCheck = new List<ObjectTrackerNode>();

	void Awake()
	{
		if (Application.isPlaying)
		{
			MeshRenderer mr = gameObject.GetComponent<MeshRenderer>();
			if (mr != null)
			{
				mr.enabled = false;
			}
		}
    }

    // Use this for initialization
    void Start()
    {
		grid = GetComponentInParent<IsoGrid>();

        prevGridX = GridX;
        prevGridY = GridY;
        prevSizeX = TileSizeX;
        prevSizeY = TileSizeY;
    }

    void OnDestroy()
    {
    }

	void Update()
	{
		if (!Application.isPlaying) return;
		foreach (ObjectTrackerNode node in ObjectsToCheck)
		{
			bool inVolume = Contains(node.obj.transform.position);
			// Nodes start outside, so an object already inside when it is registered queues an
			// enter on the first frame. The new state is stored even when ScriptManager has no
			// instance, so that transition is not raised later.
			if (!node.inVolume && inVolume)
			{
				if (ScriptManager.Instance != null)
				{
					ScriptManager.Instance.QueueScriptTrigger(ScriptManager.TriggerType.OnVolumeEntered, node.id + "|" + this.gameObject.name);
				}
			}
			else if (node.inVolume && !inVolume)
			{
				if (ScriptManager.Instance != null)
				{
					ScriptManager.Instance.QueueScriptTrigger(ScriptManager.TriggerType.OnVolumeExit, node.id + "|" + this.gameObject.name);
				}
			}
			node.inVolume = inVolume;
		}
	}

	public bool Contains(Vector3 point)
	{
		// The local space includes scale and rotation, and z is not tested. With scale (4, 2) at
		// the origin, (1.5, 0.9) maps to (0.375, 0.45), which is inside.
		Vector3 localPoint = this.transform.InverseTransformPoint(point);
		if (localPoint.x < -0.5f || localPoint.x > 0.5f) return false;
		if (localPoint.y < -0.5f || localPoint.y > 0.5f) return false;
		return true;
	}

	public void StartCheckingObject(GameObject gameObject, string objectID)
	{
		// Null objects and objects already tracked are ignored, so the first id is kept.
		if (gameObject == null) return;
		foreach (ObjectTrackerNode node in ObjectsToCheck)
		{
			if (node.obj == gameObject) return;
		}
		ObjectsToCheck.Add(new ObjectTrackerNode(gameObject, objectID));
	}
	public void StopCheckingObject(GameObject gameObject)
	{
		foreach (ObjectTrackerNode node in ObjectsToCheck)
		{
			if (node.obj == gameObject)
			{
				// Returning right after Remove stops the foreach before it moves on over the
				// changed list.
				ObjectsToCheck.Remove(node);
				return;
			}
		}
	}
	public void StopCheckingAllObjects()
	{
		ObjectsToCheck.Clear();
	}
}
