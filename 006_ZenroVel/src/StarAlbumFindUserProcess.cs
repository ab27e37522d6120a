using UnityEngine;
using AppProtos;
using pellaNo.Collections;
using pellaNo.Objects;

/// <summary>
/// Empty component: Start and Update do nothing.
/// </summary>
public class StarAlbumFindUserProcess : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
