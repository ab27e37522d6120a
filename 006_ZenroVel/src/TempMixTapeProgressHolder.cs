using UnityEngine;

/// <summary>
/// Only holds an inspector reference; Start and Update do nothing.
/// </summary>
public class TempMixTapeProgressHolder : MonoBehaviour
{
	[SerializeField]
	public GameObjectAnimationHelpers MixTapeHelper;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
