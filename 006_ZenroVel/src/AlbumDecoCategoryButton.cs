using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A category tab of the album decoration editor. Set up with a category name, it shows the
/// category's icon (Resources sprite "album_deco/&lt;name&gt;"); tapping it has the options menu
/// list that category's options, which subclasses fill in PopulateOptions.
/// </summary>
public class AlbumDecoCategoryButton : MonoBehaviour
{
	public Image categoryImage;
	public Text categoryText;

	protected string categoryName;
	protected AlbumDecoOptionsMenu optionsMenu;

	public string CategoryName
	{
		get { return categoryName; }
	}

	public void Setup(string category_name, AlbumDecoOptionsMenu menu)
	{
		categoryName = category_name;
		optionsMenu = menu;
		SetButtonDisplay(category_name);
	}

	/// <summary>
	/// By default the category shows as its icon, with no text.
	/// </summary>
	protected virtual void SetButtonDisplay(string category_name)
	{
		categoryImage.sprite = Resources.Load<Sprite>("album_deco/" + category_name);
		categoryImage.gameObject.SetActive(true);
		categoryText.gameObject.SetActive(false);
	}

	public virtual void PopulateOptions(AlbumDecoOptionsMenu optionsMenu)
	{
	}

	public void OnClicked()
	{
		if (optionsMenu != null)
		{
			optionsMenu.ShowCategory(this);
		}
	}
}
