using UnityEngine;
using UnityEngine.UI;

public class TransformLogger : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	// The key checks have empty bodies and do nothing.
	if(Input.GetKeyUp(KeyCode.W))
	{

		}

	if(Input.GetKeyUp(KeyCode.A))
	{
		RectTransform rt = GetComponent<RectTransform>();
		if(rt != null)
			{

			}
		}
	}
}
