using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

using pellaNo;
using pellaNo.UI;
using pellaNo.Manager;

/// <summary>
/// HUD singleton. It keeps the HUD canvas drawn above order 1 on the scene camera.
/// </summary>
public class StarHudScript : MonoBehaviour {
		
	// Public Variables
	public bool m_DisableCalls = false;
	public bool m_DisableHud = false;

	// For retina scaling
	public CanvasScaler m_RetinaScaler;
	
	public void Awake () {
		// A second copy is destroyed at once, so only the first HUD survives scene loads.
		if (s_SHCnstance != null) {
			if (s_SHCnstance.gameObject != gameObject) {
				DestroyImmediate(gameObject);	
			}
		} else {
			s_SHCnstance = this;
			gameObject.AddComponent<GraphicRaycaster>();
		}
	}
	
	
	// Update is called once per frame
	void Update () {
		// Runs every frame because the scene camera can be replaced on scene change. The canvas is
		// rebound only while it has no camera.
		GameObject camera = GameObject.Find("SceneCamera");
		Canvas canvas = gameObject.GetComponent<Canvas>();
		canvas.sortingOrder = 2;
		if(canvas.worldCamera == null)
		{
			canvas.worldCamera = camera.GetComponent<Camera>();
		}
	}
	
	
	protected static StarHudScript s_SHCnstance = null;
	public static StarHudScript Instance {
		get {
			if(s_SHCnstance == null) {
				// don't find it, we need it to be on specific hud
			}
			
			return s_SHCnstance;
		}
	}
}
