using UnityEngine;

public class ZenmetorCrittercismInit : MonoBehaviour
{
 
	public string CrittercismAppID = "YOUR APP ID GOES HERE";
 
	/// <summary>
	/// Runs once per instance. Destroy(this) removes only this component, not its GameObject.
	/// </summary>
	void Awake()
	 {
		ZenmetorCrittercism.Init( CrittercismAppID);
		// need not be attached to the object once Crittercism.Init has run
		Destroy(this);
	 }
}
