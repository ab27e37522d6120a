using UnityEngine;

/// <summary>
/// Empty component; it does nothing when attached.
/// </summary>
public class StarMatchStrangersProcess : MonoBehaviour {
    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
