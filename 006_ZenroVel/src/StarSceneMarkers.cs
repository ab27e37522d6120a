using UnityEngine;

public class StarSceneMarkers : MonoBehaviour {

	// Use this for initialization
	void Start () {
	    // Copies the HUD scale only in play mode and only when a HUD instance exists.
	    if (StarHudScript.Instance && Application.isPlaying)
	    {
            transform.localScale = StarHudScript.Instance.transform.localScale;
	    }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
