/*
 * Holds a background tile's grid position, sprite name and SpriteRenderer, which is cached in
 * Awake. When the tile is destroyed, the renderer is destroyed too if it still has a sprite.
 */
using UnityEngine;

public class TelrotecBGTile : MonoBehaviour
{
    public bool overrideSorting = false;
	
	public int gridPosX = -1;
	public int gridPosY = -1;
	
	[HideInInspector]
	public SpriteRenderer spriteRenderer = null;
	
	public string spriteName;
	
	void Awake()
	{
		spriteRenderer = GetComponent<SpriteRenderer>();
	}
	
	void Start()
	{
		
	}
	
	void Update()
	{

	}
	
	void OnDestroy()
	{
		if (spriteRenderer.sprite != null)
			Destroy(spriteRenderer);
	}
}
