using UnityEngine;


/// <summary>
/// Publishes the most recently awakened instance, and through it the settings button, in a static
/// field.
/// </summary>
public class SettingsButtonContainer : MonoBehaviour 
{
	public static SettingsButtonContainer instance;
	public GameObject settingsButton;
	void Awake()
	{
		instance = this;
	}

	void Start () 
	{
	}
	
	void Update () 
	{
	}
}
