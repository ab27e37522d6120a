/*
 * Swaps the sprite on an Image and also runs in the editor. Both setters first re-resolve the
 * Image when the cached reference is missing or is not the one on this object. InitImage also
 * flags the transform as changed.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class StarLevelImage : MonoBehaviour
{
	public string m_SpriteName;

	public Image m_ImageComponent;

	[HideInInspector]
	public bool m_isLocalized;

	private Vector3 position = Vector3.zero;

	public void InitImage(Sprite image)
	{
		if (m_ImageComponent == null || m_ImageComponent != base.transform.GetComponent<Image>())
		{
			m_ImageComponent = GetComponent<Image>();
		}
		// Sets hasChanged so that code polling the transform treats it as modified.
		base.transform.hasChanged = true;
		m_ImageComponent.sprite = image;
	}

	public void UpdateImage(Sprite image)
	{
		if (m_ImageComponent == null || m_ImageComponent != base.transform.GetComponent<Image>())
		{
			m_ImageComponent = GetComponent<Image>();
		}
		m_ImageComponent.sprite = image;
	}

	public void Start()
	{
		if (Application.isPlaying && !(StarUnityScene.Instance == null))
		{
		}
	}

	private void Update()
	{
	}
}
