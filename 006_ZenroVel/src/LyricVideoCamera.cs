/*
 * Gives the attached camera its own render texture when it has none, sized from the inspector
 * values or the screen, and destroys that texture when the component goes away; it runs in edit
 * mode as well as in play mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class LyricVideoCamera : MonoBehaviour
{
    #region properties

    [HideInInspector]
    public Camera camera;
    public int renderWidth = 0;
    public int renderHeight = 0;
    public float aspectRatio = 16f / 9f;
    [HideInInspector]
    public RenderTexture renderTexture;

    #endregion

    #region mono

    private void Awake()
    {
        camera = GetComponent<Camera>();
        if (camera.targetTexture == null)
        {
            // A zero width or height takes the screen width and, with a positive aspect ratio, a
            // height derived from it: a 1080-wide screen at 16:9 gives 1080 x 607.
            if (renderWidth == 0 || renderHeight == 0)
            {
                if (aspectRatio > 0)
                {
                    renderWidth = Screen.width;
                    renderHeight = (int)(Screen.width / aspectRatio);
                }
                else
                {
                    renderWidth = Screen.width;
                    renderHeight = Screen.height;
                }
            }
            // The size is then scaled down to fit the screen while keeping its proportions, e.g.
            // 3840 x 2160 on a 1920 x 1080 screen becomes 1920 x 1080.
            if (renderWidth > Screen.width)
            {
                float factor = (float)Screen.width / renderWidth;
                renderWidth = Screen.width;
                renderHeight = (int)(factor * renderHeight);
            }
            if (renderHeight > Screen.height)
            {
                float factor = (float)Screen.height / renderHeight;
                renderWidth = (int)(factor * renderWidth);
                renderHeight = Screen.height;
            }
            renderTexture = new RenderTexture(renderWidth, renderHeight, 0);
            camera.targetTexture = renderTexture;
        }
    }

    private void OnDestroy()
    {
        // RenderTextures are not disposed automatically
        if (renderTexture != null) Destroy(renderTexture);
    }

    #endregion
}
