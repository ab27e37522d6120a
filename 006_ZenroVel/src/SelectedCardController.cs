using UnityEngine;

/// <summary>
/// Placeholder component: Start and Update do nothing.
/// </summary>
public class SelectedCardController : MonoBehaviour 
{

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
