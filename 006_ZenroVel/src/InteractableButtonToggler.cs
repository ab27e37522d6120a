using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class InteractableButtonToggler : MonoBehaviour 
{
	public GameObject toggleObj;
	Button thisButton;

	// Use this for initialization
	void Start () 
	{
		thisButton = gameObject.GetComponent<Button>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Mirrors the button's interactable state onto toggleObj every frame.
		toggleObj.SetActive(thisButton.interactable);
	}
}
