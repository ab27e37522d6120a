using UnityEngine;

/// <summary>
/// Removes its object as soon as it is loaded, whatever the build.
/// </summary>
public class DestroyIfNotProd : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		Destroy(gameObject);
	}
}
