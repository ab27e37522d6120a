using UnityEngine;

/// <summary>
/// The options panel of the album decoration editor: it shows the options of one category at a
/// time, filled in by that category's button.
/// </summary>
public class AlbumDecoOptionsMenu : MonoBehaviour
{
	/// <summary>
	/// Parent of the option entries of the category shown.
	/// </summary>
	public Transform optionsContainer;

	private AlbumDecoCategoryButton currentCategory;

	public AlbumDecoCategoryButton CurrentCategory
	{
		get { return currentCategory; }
	}

	/// <summary>
	/// Clears the options shown and has the category's button add its own.
	/// </summary>
	public void ShowCategory(AlbumDecoCategoryButton category)
	{
		ClearOptions();
		currentCategory = category;
		if (category != null)
		{
			category.PopulateOptions(this);
		}
	}

	public void ClearOptions()
	{
		if (optionsContainer == null)
		{
			return;
		}

		for (int i = optionsContainer.childCount - 1; i >= 0; i--)
		{
			Destroy(optionsContainer.GetChild(i).gameObject);
		}
	}
}
