/*
 * Queues ScriptManager triggers when the main camera's view and this object's local unit quad
 * enclose one another. Each trigger fires once, on the frame its condition becomes true. The
 * component runs in edit mode, but Update only checks during play and while performCheck is set.
 * In play, Awake hides the MeshRenderer and disables the BoxCollider. Start caches Camera.main and
 * disables the component if there is none.
 */
using UnityEngine;

[ExecuteInEditMode]
public class StarCameraTriggerVolume : MonoBehaviour 
{
	public BoxCollider volume;
	[HideInInspector] // performs checks only when we want to.
	public bool performCheck;
	
	private bool containedCamera = false, wasContainedByCamera = false;
	private Camera sceneCamera;
	
	[HideInInspector]
	public bool PerformCheck
	{
		set
		{
			// Resetting both edge flags on a toggle means that re-enabling checks fires again if a
			// condition already holds.
			if (performCheck != value)
			{
				// want to clear these values as they're invalid next time through.
				wasContainedByCamera = false;
				containedCamera = false;
			}
			performCheck = value;
		}
	}
	
	void Awake()
	{
		if (Application.isPlaying)
		{	
			MeshRenderer mRenderer = gameObject.GetComponent<MeshRenderer>();
			if (mRenderer != null)
			{
				mRenderer.enabled = false;
			}
			
			if (volume != null)
			{
				volume.enabled = false;
			}
		}
	}
	
	void Start()
	{
		sceneCamera = Camera.main;
		
		if (sceneCamera == null)
		{
			enabled = false;
			return;
		}
	}
	
	void OnDestroy()
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (!Application.isPlaying || !performCheck)
		{
			return;
		}
		
		if (ContainsCamera())
		{
            // Edge detection: the trigger is queued only on a false-to-true change, not on every
            // frame inside.
            if (!containedCamera)
            {
                if (ScriptManager.Instance != null)
            {
    				ScriptManager.Instance.QueueScriptTrigger(ScriptManager.TriggerType.OnCameraContainedByVolume, name, string.Empty);
    			}
            }
        
			containedCamera = true;
		}
		else
		{
			containedCamera = false;
		}
		
		if (ContainedByCamera())
		{
            if (!wasContainedByCamera)
            {
                if (ScriptManager.Instance != null)
            {
    				ScriptManager.Instance.QueueScriptTrigger(ScriptManager.TriggerType.OnCameraContainsVolume, name, string.Empty);
    			}
            }
        
			wasContainedByCamera = true;
		}
		else
		{
			wasContainedByCamera = false;
		}
	}
	
	public bool ContainsCamera()
	{
		if (sceneCamera == null)
		{
			return false;
		}
		
		// The quad corners (-0.5,-0.5,0) and (0.5,0.5,0) are mapped to viewport space, where 0..1
		// spans the screen.
		Vector3 cornerWebmasterMin = new Vector3(-0.5f, -0.5f);
		Vector3 cornerWebmasterMax = new Vector3(0.5f, 0.5f);
		
		cornerWebmasterMin = sceneCamera.WorldToViewportPoint(transform.TransformPoint(cornerWebmasterMin));
		cornerWebmasterMax = sceneCamera.WorldToViewportPoint(transform.TransformPoint(cornerWebmasterMax));
		
		// The quad covers the whole view when its min corner lies below and left of the screen and
		// its max corner lies above and right, for example (-0.2,-0.1) and (1.3,1.1).
		if (cornerWebmasterMin.x < 0 && cornerWebmasterMin.y < 0 && 
			cornerWebmasterMax.x > 1 && cornerWebmasterMax.y > 1)
		{
			return true;
		}
		
		return false;
	}
	
	public bool ContainedByCamera()
	{
		if (sceneCamera == null)
		{
			return false;
		}
		
		Vector3 cornerWebmasterMin = new Vector3(-0.5f, -0.5f);
		Vector3 cornerWebmasterMax = new Vector3(0.5f, 0.5f);
		
		cornerWebmasterMin = sceneCamera.WorldToViewportPoint(transform.TransformPoint(cornerWebmasterMin));
		cornerWebmasterMax = sceneCamera.WorldToViewportPoint(transform.TransformPoint(cornerWebmasterMax));
		
		// Both corners lie strictly inside the screen, for example (0.2,0.3) and (0.6,0.7). A
		// corner exactly on an edge does not count.
		if (cornerWebmasterMin.x > 0 && cornerWebmasterMin.y > 0 && 
			cornerWebmasterMax.x < 1 && cornerWebmasterMax.y < 1)
		{
			return true;
		}
		
		return false;
	}
}
