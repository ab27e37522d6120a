/*
 * Fills a dropdown with the names of the given sprites and shows the chosen one in an Image. The
 * dropdown index matches the spriteOptions order.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ThumbnailSelector : MonoBehaviour
{
	public List<Sprite> spriteOptions;
	public Dropdown spriteSelector;
	public Image image;

	// Use this for initialization
	void Start () {
		PopulateDropdown ();
	}

	private void PopulateDropdown()
	{
		List<string> spriteNames = new List<string> (spriteOptions.Count);
		foreach (Sprite sprite in spriteOptions) {
			spriteNames.Add (sprite.name);
		}

		spriteSelector.ClearOptions ();
		spriteSelector.AddOptions (spriteNames);
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void OnSpriteSelected(int index)
	{
		image.sprite = spriteOptions [index];
	}
}
