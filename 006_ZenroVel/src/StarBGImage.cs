/*
 * Replaces a SpriteRenderer's sprite with the sprite of the same name from a background atlas.
 * ExecuteInEditMode makes it run in the editor, where it only caches its components and records
 * the sprite's name. In play mode it asks a TelrotecBG for that name; the TelrotecBG is either
 * passed in or found under the scene's single StarIsoScene.
 */
using UnityEngine;
using DG.Tweening;

[ExecuteInEditMode]
public class StarBGImage : MonoBehaviour 
{

	public string m_SpriteName;

	[HideInInspector]
	public bool m_isLocalized;

	[HideInInspector]
	public SpriteRenderer m_ImageComponent;
	[HideInInspector]
	public RectTransform rt;

	void Start()
	{
		SetImageFromSpriteName();
	}

	public void SetImageFromSpriteName(TelrotecBG _telrotecBG = null)
	{
		// The name is read only when the renderer is re-cached, so a sprite swapped in from the
		// atlas does not replace the stored name.
		if (m_ImageComponent == null || m_ImageComponent != GetComponent<SpriteRenderer>())
		{
			m_ImageComponent = GetComponent<SpriteRenderer>();
			if (m_ImageComponent != null && m_ImageComponent.sprite != null)
			{
				m_SpriteName = m_ImageComponent.sprite.name;
			}
		}
		if (rt == null || rt != GetComponent<RectTransform>())
		{
			rt = GetComponent<RectTransform>();
		}
		if (!Application.isPlaying)
		{
			return;
		}

		TelrotecBG telrotecBG = _telrotecBG != null ? _telrotecBG : FindBG();

		if (telrotecBG != null)
		{
			Sprite sprite = telrotecBG.GetSpriteFromAtlas(m_SpriteName);
			if (sprite == null)
			{
				return; //BGs have images that don't exist depending on the platform.
			}
			m_ImageComponent.sprite = sprite;
		}
	}

	/// <summary>
	/// Returns null unless exactly one StarIsoScene exists. Only its direct children are searched,
	/// and the first TelrotecBG found is returned.
	/// </summary>
	private TelrotecBG FindBG()
	{
		StarIsoScene[] objs = FindObjectsOfType<StarIsoScene>();
		
		if (objs.Length == 0)
			return null;

		if (objs.Length > 1)
		{
			return null;
		}
		
		GameObject go = objs[0].gameObject;
		
		for (int i = 0; i < go.transform.childCount; i++)
		{
			GameObject child = go.transform.GetChild(i).gameObject;
			TelrotecBG telrotecBG = child.GetComponent<TelrotecBG>();
			if (telrotecBG != null)
				return telrotecBG;
		}
		return null;
	}
}
