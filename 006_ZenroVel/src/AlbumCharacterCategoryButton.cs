/*
 * Shows a character category as a text label with its image hidden, and adds nothing to the
 * options menu.
 */
using UnityEngine;

public class AlbumCharacterCategoryButton : AlbumDecoCategoryButton
{
	protected override void SetButtonDisplay (string category_name)
	{
		categoryImage.gameObject.SetActive (false);
		categoryText.text = category_name;
		categoryText.gameObject.SetActive (true);
	}

	public override void PopulateOptions(AlbumDecoOptionsMenu optionsMenu)
	{
	}
}
