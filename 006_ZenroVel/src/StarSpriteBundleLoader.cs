/*
 * Loads a sprite by name from an asset bundle and puts it on the sibling Image, picking the .1x or
 * .2x bundle variant for the device. SetImage starts the load coroutine (Start does so for names
 * set in the Inspector); the coroutine loads the bundle, assigns the sprite, runs the callback,
 * then sets the done flag and unloads the bundle a second later. isDoneLoading becomes true on
 * success and on failure alike, and loadSucceeded tells the two apart.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class StarSpriteBundleLoader : MonoBehaviour
{
	public string bundleName;
	public string imageName;
	public string unityFolder;

    private Image targetImage;

    private bool isLoaded;
    public bool isDoneLoading { get { return isLoaded; } }

    private bool loadSuccess;
    public bool loadSucceeded { get { return loadSuccess; } }

    private string loadedBundleName;

    private bool shouldSetColor;

    void Awake()
    {
        targetImage = GetComponent<Image>();
    }

    void Start()
	{
        if (!string.IsNullOrEmpty(bundleName) && !string.IsNullOrEmpty(imageName))
        {
            SetImage(bundleName, imageName);
        }
	}

    IEnumerator setImageWhenLoaded(string bundle_name, string image_name, string fallbackUnityEditorFilename, System.Action callback)
    {
        //If it doesn't have the .1x or .2x extension we ned to append based on GetIs2xDevice
        if (bundle_name.Contains(".1x") == false && bundle_name.Contains(".2x") == false)
        {
            // A name without either suffix gets one, so "icons" becomes "icons.2x" on a 2x device
            // and "icons.1x" otherwise.
            if (gtHelpers.GetIs2xDevice())
            {
                bundle_name += ".2x";
            }
            else
            {
                bundle_name += ".1x";
            }
        }

        // Kept so the delayed unload at the end targets the suffixed name.
        loadedBundleName = bundle_name;

        Sprite loadedSprite = null;

        //The idea here is to force a fallback for easier development time. 
        //This should fall back on debugger variables to check to see if you are loading a bundle or not
        //or the bundle is missing!
        bool tryUnityEditorLoad = false;

        // A missing bundle, or a sprite not found in it, ends the load through HandleLoadFailure,
        // leaving the Image transparent.
        if ( StarAssetBundleManager.Instance.DoesAssetBundleExist(bundle_name) == false ) {
            if (tryUnityEditorLoad == false) {
                HandleLoadFailure();
                yield break;
            }
        }
        else
        {
            yield return StartCoroutine(StarAssetBundleManager.Instance.LoadAssetBundle(bundle_name, false));

            loadedSprite = StarAssetBundleManager.Instance.LoadAssetFile<Sprite>(bundle_name, image_name);

            if (loadedSprite == null && tryUnityEditorLoad == false)
            {
                HandleLoadFailure();
                yield break;
            }
        }

        if (targetImage == null)
        {
            targetImage = GetComponent<Image>();
        }

        if (targetImage != null)
        {
            if(shouldSetColor )
            {
                targetImage.color = Color.white;
            }
            targetImage.sprite = loadedSprite;
        }

        loadSuccess = true;

        // The callback runs before isDoneLoading turns true, so code polling that flag sees the
        // sprite already set.
        if (callback != null)
        {
            callback();
        }

        isLoaded = true;

        yield return new WaitForSeconds(1.0f);
        StarAssetBundleManager.Instance.unloadAssetBundle(loadedBundleName, false);
    }


    public void SetImage( string bundle_name, string image_name, string fallbackUnityEditorFilename = null, System.Action callback = null, bool should_set_color = true) {
		if ( string.IsNullOrEmpty(bundle_name) || string.IsNullOrEmpty(image_name) )
        {
            return;
        }

        shouldSetColor = should_set_color;

        if (targetImage == null)
        {
            targetImage = GetComponent<Image>();
        }

        // Stops any earlier load on this component, so only the latest request assigns the sprite.
        StopAllCoroutines();
        StartCoroutine(setImageWhenLoaded(bundle_name, image_name, fallbackUnityEditorFilename, callback));
	}

    private void HandleLoadFailure()
    {
        isLoaded = true;
        loadSuccess = false;

        if (targetImage == null)
        {
            targetImage = GetComponent<Image>();
        }

        if (targetImage != null)
        {
            // Alpha 0 hides whatever sprite the Image had.
            targetImage.color = new Color(0.0f, 0.0f, 0.0f, 0.0f);
        }
    }

	public void ClearImage(Color noImageColor)
	{
		if(targetImage == null)
		{
			targetImage = GetComponent<Image>();
		}
		
		// Unloads the sprite asset itself before dropping the reference; the Image then shows
		// noImageColor.
		Resources.UnloadAsset(targetImage.sprite);
		targetImage.sprite = null;
		targetImage.color = noImageColor;
	}

    public void SetImage(ShopCardController.IconInfo iconInfo)
    {
        SetImage(iconInfo.BundleName, iconInfo.BundleIconName, iconInfo.IconPath);
    }
}
