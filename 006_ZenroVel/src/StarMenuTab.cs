/*
 * Makes a group of tabs exclusive. Selecting a tab deselects every tab in OtherTabs, disables its
 * own button, copies the button's label into the shared header and shows its menu. Deselecting a
 * tab re-enables its button and hides its menu.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class StarMenuTab : MonoBehaviour
{
	private Button OwnButton;
	public Text MenuHeader;
	public GameObject MenuObject;
	
	public List<StarMenuTab> OtherTabs = new List<StarMenuTab>();
	
	void Start()
	{
		OwnButton = gameObject.GetComponent<Button>();
	}
	
	public void OnTabSelected()
	{
		foreach (StarMenuTab tab in OtherTabs) {
			tab.OnTabDeselected();
		}

		if (OwnButton != null){
			OwnButton.interactable = false;
		}
		
		if (MenuHeader != null)
		{
			MenuHeader.text = OwnButton.GetComponentInChildren<Text>().text;
		}
		
		if (MenuObject != null)
		{
			MenuObject.SetActive(true);
		}
	}
	public void OnTabDeselected()
	{
		if (OwnButton != null){
			OwnButton.interactable = true;
		}

		if (MenuObject != null)
		{
			MenuObject.SetActive(false);
		}
	}
}
