/*
 * Assigns the sibling Image's sprite from the shared UI sprite table by name, looked up in
 * lowercase; SwapSprite replaces it by another name and marks it swapped so later
 * SetImageFromSpriteName calls leave it alone.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class StarUIImage : MonoBehaviour {

	public string m_SpriteName;
	[HideInInspector]
	public bool m_isLocalized;

	[HideInInspector]
	public Image m_ImageComponent;
	[HideInInspector]
	public RectTransform rt;

    private bool spriteSwaped = false;

	void Start()
	{
		SetImageFromSpriteName();
	}

	public void SetImageFromSpriteName()
	{
		if ( m_ImageComponent == null || m_ImageComponent != GetComponent<Image>())
		{
			m_ImageComponent = GetComponent<Image>();
		}

		if(rt == null || rt != GetComponent<RectTransform>())
		{
			rt = GetComponent<RectTransform>();
		}

        transform.hasChanged = true;

		// Because of ExecuteInEditMode, Start also runs in the editor; there, and while the game
		// manager is absent, only the component references are cached.
		if ( !Application.isPlaying || StarGameManager.Instance == null )
		{
			return;
		}
		else if ( StarGameManager.Instance.forceUseAtlas && !spriteSwaped)
		{
			// With forceUseAtlas the Inspector sprite is cleared first, so a name missing from the
			// table leaves the Image empty.
			m_ImageComponent.sprite = null;
		}

		StarSharedAssetLoader sharedAssetLoader = StarGameManager.Instance.GetComponent<StarSharedAssetLoader>();
		if ( sharedAssetLoader && sharedAssetLoader.m_UISprites.ContainsKey(m_SpriteName.ToLower()) && !spriteSwaped)
		{
			m_ImageComponent.sprite = sharedAssetLoader.m_UISprites[m_SpriteName.ToLower()];
		}
	}

	//swap the sprites without having to do the below at runtime
	public void SwapSprite(string m_Sprite) {
		if ( m_ImageComponent == null || m_ImageComponent != GetComponent<Image>())
		{
			m_ImageComponent = GetComponent<Image>();
		}

		if( StarGameManager.Instance.GetComponent<StarSharedAssetLoader>().m_UISprites.ContainsKey(m_Sprite.ToLower())) 
		{
            spriteSwaped = true;
			m_ImageComponent.sprite = StarGameManager.Instance.GetComponent<StarSharedAssetLoader>().m_UISprites[m_Sprite.ToLower()];		
		}
	}
}
