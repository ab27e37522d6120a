/*
 * Keeps a Spine skeleton's atlas matched to whether the device is 2x, in the editor as well as at
 * runtime. Update swaps the first atlas only when the 2x flag differs from the value cached at
 * Start or at the last swap.
 */
using UnityEngine;


[ExecuteInEditMode]
public class StarSpineRetina : MonoBehaviour 
{
    public string filePath;
    private bool previous2x;
	// Use this for initialization
	void Start () 
    {
        previous2x = gtHelpers.GetIs2xDevice();
	}

    // Update is called once per frame
    void Update ()
    {
        bool do2x = (previous2x != (gtHelpers.GetIs2xDevice()));
        if (do2x)
        {
            var skeletonAnimation = this.GetComponent<SkeletonRenderer>();

            if( gtHelpers.GetIs2xDevice() )
            {
                // With filePath "hero", this loads
                // SpineSceneAdditions/hero/source_2x/skeleton_Atlas; the other branch uses source
                // instead, and both set scale 0.5.
                skeletonAnimation.skeletonDataAsset.atlasAssets[0] = Resources.Load("SpineSceneAdditions/"+ filePath + "/source_2x/skeleton_Atlas") as AtlasAsset;
                skeletonAnimation.skeletonDataAsset.scale = 0.5f;
                previous2x = true;
            }
            else
            {
                skeletonAnimation.skeletonDataAsset.atlasAssets[0] = Resources.Load("SpineSceneAdditions/" + filePath + "/source/skeleton_Atlas") as AtlasAsset;
                skeletonAnimation.skeletonDataAsset.scale = 0.5f;

                previous2x = false;
            }
            
            // The atlases, the data asset and the renderer are reset so that the new atlas takes
            // effect.
            if (skeletonAnimation.skeletonDataAsset != null)
            {
                foreach (var aa in skeletonAnimation.skeletonDataAsset.atlasAssets)
                {
                    if (aa != null)
                    {
                        aa.Reset();
                    }
                }
                skeletonAnimation.skeletonDataAsset.Reset();
            }
            skeletonAnimation.Reset();
        }
    }
}
