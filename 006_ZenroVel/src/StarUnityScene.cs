/*
 * Loads a level's sprite atlases and gives each level image its sprite by name. The first instance
 * that runs while playing registers itself in Awake. Start matches the HUD's scale and starts the
 * LoadSceneAtlas coroutine, which gathers numbered atlas packs from an asset bundle or from
 * Resources, adds the shared atlas cached on StarSharedAssetLoader, and then calls SetLevelImages.
 * The whole load sits between AddLoadObject and RemoveLoadObject on StarGameManager. GetBounds,
 * GetWidth and GetFps report the scene's size and frame rate to callers.
 */
using UnityEngine;
using UnityEngine.UI;

using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The component runs in edit mode, but Awake and Start return at once when not playing, so nothing
/// registers or loads in the editor.
/// </summary>
[ExecuteInEditMode]
public class StarUnityScene : MonoBehaviour
{
    public bool m_UseCompressed = false;

    /// <summary>
    /// SetLevelImages gives each image the sprite named by its m_SpriteName; null entries are
    /// allowed and skipped.
    /// </summary>
    public System.Collections.Generic.List<StarLevelImage> m_SceneObjectList;
    public RectTransform m_CameraBounds = null;

    public string m_FolderName = string.Empty;

    private int fps = 24;

    /// <summary>
    /// Sprites keyed by name, filled from the level packs and then from the shared atlas; names
    /// must be unique across both, because Dictionary.Add throws on a duplicate key.
    /// </summary>
    [HideInInspector]
    private Dictionary<string, Sprite> m_SpriteList = new Dictionary<string, Sprite>();

    protected static StarUnityScene s_SUSnstance = null;

    public StarUnityScene()
    {

    }

    public static StarUnityScene Instance
    {
        get
        {
            return s_SUSnstance;
        }
    }

    public void Awake()
    {
        if (!Application.isPlaying)
            return;

        // The first playing instance wins; a later one on another GameObject destroys its own
        // GameObject, and a repeat call on the same GameObject just returns.
        if (s_SUSnstance != null)
        {
            if (s_SUSnstance.gameObject != this.gameObject)
            {
                DestroyImmediate(this.gameObject);
            }

            return;
        }

        s_SUSnstance = this;
    }

    // Use this for initialization
    void Start()
    {
        if (!Application.isPlaying)
            return;

        if (StarHudScript.Instance && Application.isPlaying)
        {
            // Copying the HUD's scale here makes GetBounds, which multiplies by this transform's
            // scale, report sizes at the HUD's scaling.
            this.transform.localScale = StarHudScript.Instance.transform.localScale;
        }

        StartCoroutine(LoadSceneAtlas());
    }

    void OnDestroy()
    {

    }

    public Bounds GetBounds()
    {
        // A camera-bounds rect pivoted at its left edge is re-pivoted to its centre and moved
        // right by half its width, so its horizontal extent stays in place; width 2000 at x 100
        // becomes pivot 0.5 at x 1100. The first call changes the RectTransform itself.
        if (m_CameraBounds.GetComponent<RectTransform>().pivot.x == 0)
        {
            m_CameraBounds.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
            m_CameraBounds.GetComponent<RectTransform>().anchoredPosition = new Vector2(m_CameraBounds.GetComponent<RectTransform>().anchoredPosition.x + (m_CameraBounds.GetComponent<RectTransform>().sizeDelta.x / 2), m_CameraBounds.GetComponent<RectTransform>().anchoredPosition.y);
        }

        RectTransform sceneCollider = m_CameraBounds;
        // The bounds are centred at the origin and sized by the rect times this scene's scale: a
        // 2000 by 1000 rect at scale 0.5 gives 1000 by 500 by 1.
        return new Bounds(Vector3.zero, new Vector3(sceneCollider.sizeDelta.x * transform.localScale.x, sceneCollider.sizeDelta.y * transform.localScale.y, 1));
    }

    public int GetFps()
    {
        return fps;
    }

    public float GetWidth()
    {
        // Unlike GetBounds, this reads the scene's own RectTransform and applies no scale.
        RectTransform sceneCollider = GetComponent<RectTransform>();
        return sceneCollider.sizeDelta.x;
    }

    public string GetLevelName()
    {
        return m_FolderName;
    }

    public IEnumerator LoadSceneAtlas()
    {
        StarGameManager.Instance.AddLoadObject("StarUnityScene: LoadSceneAtlas");

        Sprite[] t_SpritesList = null;

        // Load Level Atlases..
        string AssetSize = gtHelpers.GetIs2xDevice() ? ".2x" : ".1x";
        // Bundle names are lower-cased and carry a resolution suffix, so folder "Beach" on a 2x
        // device gives "beach.2x"; the sub-asset and Resources names below keep the folder's case.
        string bundleName = (m_FolderName + AssetSize).ToLower();
        if (pellaNo.Manager.gtGameManager.instance != null &&
            StarAssetBundleManager.Instance != null &&
            StarAssetBundleManager.Instance.DoesAssetBundleExist(bundleName))
        {
            yield return StartCoroutine(StarAssetBundleManager.Instance.LoadAssetBundle(bundleName, false));
        }

        //Load Multipack Atlases
        int multipack_index = 0;
        // Packs are numbered from 0 and tried in order; the first index found in neither the
        // bundle nor Resources ends the loop, so a gap in the numbering hides every later pack.
        while (true)
        {
            t_SpritesList = StarAssetBundleManager.Instance.LoadSubAssets<Sprite>(bundleName, m_FolderName + "_" + multipack_index);
            if (t_SpritesList == null || t_SpritesList.Length == 0)
            {
                //Try Resources
                string t_AtlasPath = string.Empty;

                // Load From Resources
                t_AtlasPath = "LevelImagesInBuild/";

                if (gtHelpers.GetIs2xDevice())
                {
                    t_AtlasPath += "source_2x/";
                }
                else
                {
                    t_AtlasPath += "source/";
                }

                // The first pack of folder "Beach" on a 2x device resolves to
                // "LevelImagesInBuild/source_2x/Beach/Beach_0".
                t_AtlasPath += "" + m_FolderName + "/" + m_FolderName + "_" + multipack_index;

                t_SpritesList = Resources.LoadAll<Sprite>(t_AtlasPath);
            }

            if (t_SpritesList == null || t_SpritesList.Length == 0)
            {
                break;
            }

            foreach (Sprite s in t_SpritesList)
            {
                m_SpriteList.Add(s.name, s);
            }

            multipack_index++;
        }

        // The level bundle is released only after every pack has been read from it.
        StarAssetBundleManager.Instance.unloadAssetBundle(bundleName, false);

        AssetSize = gtHelpers.GetIs2xDevice() ? ".2x" : ".1x";
        bundleName = ("shared" + AssetSize).ToLower();

        // Load Shared Atlas..
        StarSharedAssetLoader sharedAssetLoader = StarGameManager.Instance.GetComponent<StarSharedAssetLoader>();
        if (sharedAssetLoader != null)
        {
            // The shared atlas is loaded once and kept on StarSharedAssetLoader, so later scenes
            // reuse it; an empty result is stored as empty, so the next scene tries the load
            // again.
            if (sharedAssetLoader.m_SharedSpritesList == null ||
                sharedAssetLoader.m_SharedSpritesList.Length == 0)
            {
                if (pellaNo.Manager.gtGameManager.instance != null &&
                    StarAssetBundleManager.Instance != null &&
                    StarAssetBundleManager.Instance.DoesAssetBundleExist(bundleName))
                {
                    yield return StartCoroutine(StarAssetBundleManager.Instance.LoadAssetBundle(bundleName, false));
                }

                t_SpritesList = StarAssetBundleManager.Instance.LoadSubAssets<Sprite>("shared" + AssetSize, "shared_0");

                if (t_SpritesList == null || t_SpritesList.Length == 0)
                {
                    string t_AtlasPath = string.Empty;

                    // Load From Resources
                    t_AtlasPath = "LevelImagesInBuild/";

                    if (gtHelpers.GetIs2xDevice())
                    {
                        t_AtlasPath += "source_2x/";
                    }
                    else
                    {
                        t_AtlasPath += "source/";
                    }

                    t_AtlasPath += "shared/shared_0";

                    t_SpritesList = Resources.LoadAll<Sprite>(t_AtlasPath);
                }

                sharedAssetLoader.m_SharedSpritesList = t_SpritesList;
                StarAssetBundleManager.Instance.unloadAssetBundle(bundleName, false);
            }

            foreach (Sprite s in sharedAssetLoader.m_SharedSpritesList)
            {
                m_SpriteList.Add(s.name, s);
            }
        }

        // Images are assigned only after every pack and the shared atlas are in m_SpriteList.
        SetLevelImages();

        // This must use the same key string as the AddLoadObject call at the start.
        StarGameManager.Instance.RemoveLoadObject("StarUnityScene: LoadSceneAtlas");
    }

    public void SetLevelImages()
    {
        foreach (StarLevelImage image in m_SceneObjectList)
        {
            if (image == null)
            { continue; }


            // An image whose sprite name was not loaded keeps whatever it already shows.
            if (m_SpriteList.ContainsKey(image.m_SpriteName))
            {
                image.InitImage(m_SpriteList[image.m_SpriteName]);
            }
        }
    }
}
