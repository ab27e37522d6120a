using UnityEngine;
using pellaNo;
using pellaNo.gtDebug;

/// <summary>
/// Holds no state. Start and Update are empty, so only OpenDebug has an effect.
/// </summary>
public class StarDebugScript : MonoBehaviour
{

	// Use this for initialization
	void Start()
	{
		
	}
	
	// Update is called once per frame
	void Update()
	{
		
	}

	public void OpenDebug()
	{
		gtDebugConsole.Display();
	}

}
