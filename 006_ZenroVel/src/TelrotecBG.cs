/*
 * Loads the background sprites for the current isometric scene and assigns them to tiles by name.
 * In play mode with a folder set, Awake starts LoadSceneAtlas, which reads numbered sprite packs
 * from an asset bundle and falls back to Resources for each pack, caching sprites by name.
 * SetLevelImages then matches each tile under tilesParent to a cached sprite, and lets each
 * StarBGImage child set its own image. Start and OnDestroy add and remove a debug toggle that
 * shows or hides the whole object.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using pellaNo.Manager;

[ExecuteInEditMode]
public class TelrotecBG : MonoBehaviour
{
    /// <summary>
    /// Name-to-sprite cache; the first sprite with a given name is kept, and later duplicates are
    /// ignored.
    /// </summary>
    [HideInInspector]
    private Dictionary<string, Sprite> m_SpriteList = new Dictionary<string, Sprite>();

    public string BGFolderName = string.Empty;
    public string BGName = string.Empty;
    public float spaceBetweenLayers = 10;

    public GameObject tilesParent;

    public float original2XTileSize = 2046;
    public Sprite floorTile;

    private string currentBundleName = string.Empty;
    public bool forceLoad1x = false;
    public bool m_UseCompressed = false;

    
    void Awake()
    {
		// If we are in the editor just skip this.	
		if (!Application.isPlaying)
			return;

        if (!string.IsNullOrEmpty(BGFolderName))
            StartCoroutine(LoadSceneAtlas());
    }

    void OnDestroy()
    {
		if (Application.isPlaying)
		{
	        gtGameManager.instance.EventHandler.RemoveCallbacks(EDebugPerformanceToggles.BG, OnToggleBG);
		}
    }

    void Start()
    {
		if (Application.isPlaying)
		{
			gtGameManager.instance.EventHandler.AddCallback(EDebugPerformanceToggles.BG, OnToggleBG);
		}
    }

    void Update()
    {

    }

	private void OnToggleBG(pellaNo.gtEvent pEvent)
	{
		// The toggle event carries a bool: true shows the background and false hides it.
		gameObject.SetActive((bool)pEvent.UserData);
	}

    public IEnumerator LoadSceneAtlas()
    {
        // Waits a single frame when the game manager is not yet set, then continues.
        if (StarGameManager.Instance == null)
        {
            yield return null;
        }

        StarIsoScene isoScene = FindObjectOfType(typeof(StarIsoScene)) as StarIsoScene;
        var sceneTypeFolder = string.Empty;

        if (isoScene != null)
        {
            switch (isoScene.Type)
            {
                case StarIsoScene.LevelType.Crib: sceneTypeFolder = "Cribs"; break;
                case StarIsoScene.LevelType.Interior: sceneTypeFolder = "Interiors"; break;
                case StarIsoScene.LevelType.Exterior: sceneTypeFolder = "Exteriors"; break;
                // Other scene types load nothing and do not register a load object.
                default: 
                    yield break;
            }

            // Marks loading as in progress with the game manager; RemoveLoadObject is called once
            // the images are set.
            StarGameManager.Instance.AddLoadObject("LoadSceneAtlas: load level atlas");

            string t_AtlasPath = string.Empty;

            Sprite[] t_SpritesList = null;

            // The device picks the bundle suffix. For example, folder "Park" on a 2x device gives
            // the bundle name "park.2x".
            string AssetSize = gtHelpers.GetIs2xDevice() ? ".2x" : ".1x";
            currentBundleName = (BGFolderName + AssetSize).ToLower();

            if (pellaNo.Manager.gtGameManager.instance != null
            && StarAssetBundleManager.Instance != null
            && StarAssetBundleManager.Instance.DoesAssetBundleExist(currentBundleName))
            {
                // The bundle is loaded only when the manager reports that it exists.
                yield return StartCoroutine(StarAssetBundleManager.Instance.LoadAssetBundle(currentBundleName, false));
            }

            int multipack_index = 0;
            // Packs are numbered from 0, and the loop stops at the first index where neither
            // source returns sprites, so a gap ends loading. For example, with packs 0 and 1
            // present and 2 missing, the loop runs three times and caches two packs.
            while (true)
            {
                t_SpritesList = StarAssetBundleManager.Instance.LoadSubAssets<Sprite>(currentBundleName,
                BGFolderName + multipack_index);

                if (t_SpritesList == null || t_SpritesList.Length == 0)
                {
                    // Fallback path: BackgroundsInBuild/, then source/ or source_2x/, the scene
                    // type folder, the background folder, then BGName followed by the pack index.
                    t_AtlasPath = "BackgroundsInBuild/";
                    t_AtlasPath += gtHelpers.GetIs2xDevice()
                    ? "source_2x/"
                    : "source/";
                    t_AtlasPath += sceneTypeFolder + "/";
                    t_AtlasPath += BGFolderName + "/" + BGName + multipack_index;
                    t_SpritesList = Resources.LoadAll<Sprite>(t_AtlasPath);
                }

                if (t_SpritesList == null || t_SpritesList.Length == 0) break;

                foreach (Sprite s in t_SpritesList)
                {
                    if (!m_SpriteList.ContainsKey(s.name))
                        m_SpriteList.Add(s.name, s);
                }

                multipack_index++;
            }

            StarAssetBundleManager.Instance.unloadAssetBundle(currentBundleName, false);

            yield return null;

            SetLevelImages();

            StarGameManager.Instance.RemoveLoadObject("TelrotecBG: LoadSceneAtlas");
        }
    }

    /// <summary>
    /// Returns false only when tilesParent is unset. Tiles with no matching cached sprite keep
    /// their current sprite.
    /// </summary>
    public bool SetLevelImages()
    {
        if (tilesParent == null)
        {
            return false;
        }

        string delimiter = "_";

        TelrotecBGLayer[] t_LayerList = tilesParent.GetComponentsInChildren<TelrotecBGLayer>();

        foreach (TelrotecBGLayer l in t_LayerList)
        {
            if (l == null)
            {
                continue;
            }

            string t_LayerName = l.name;

            for (int i = 0; i < l.transform.childCount; i++)
            {
                Transform t_Tile = l.transform.GetChild(i);

                if (t_Tile == null)
                {
                    continue;
                }

                GameObject t_TileObj = t_Tile.gameObject;

                if (t_TileObj == null)
                {
                    continue;
                }

                string t_TileObjName = t_TileObj.name;

                // The key is BGName, layer name and tile name joined by underscores, with "tile_"
                // removed from the tile name. For example, BGName "bg", layer "L1" and tile
                // "tile_3_4" give "bg_L1_3_4".
                string t_SpriteName = BGName + delimiter + t_LayerName + delimiter + t_TileObjName.Replace("tile_", string.Empty);

                if (m_SpriteList.ContainsKey(t_SpriteName))
                {
                    // A tile whose name matches must carry a SpriteRenderer.
                    SpriteRenderer t_SpriteRenderer = t_TileObj.GetComponent<SpriteRenderer>();

                    t_SpriteRenderer.sprite = m_SpriteList[t_SpriteName];
                }
            }
        }

        StarBGImage[] t_SpriteImages = GetComponentsInChildren<StarBGImage>();

        foreach (StarBGImage s in t_SpriteImages)
        {
            if (s == null)
            {
                continue;
            }

            // Passes this component so each image can set its sprite from the cache.
            s.SetImageFromSpriteName(this);
        }

        return true;
    }

    /// <summary>
    /// Returns null for any name not in the cache, including before loading has finished.
    /// </summary>
    public Sprite GetSpriteFromAtlas(string spriteName)
    {
        if (m_SpriteList.ContainsKey(spriteName))
        {
            return m_SpriteList[spriteName];
        }

        return null;
    }
}
