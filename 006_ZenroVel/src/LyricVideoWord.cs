/*
 * Shows one lyric word as a UI Text with an optional background object. The text can be a plain
 * colour or a texture tinted by a colour. The background is shown with a colour or texture, or
 * hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class LyricVideoWord : MonoBehaviour
{
    public UnityEngine.UI.Text text;
    public GameObject background;
    /// <summary>
    /// The private material copy made for the detail texture, kept so later calls reuse it instead
    /// of copying again.
    /// </summary>
    Material textMatInstance;

    void Start()
    {

    }

    public void Disable()
    {
        DisableBackground();
        text.gameObject.SetActive(false);
    }

    public void SetText(string text)
    {
        this.text.text = text;
        this.text.gameObject.SetActive(true);
    }

    public void SetFont(Font f)
    {
        text.font = f;
    }

    public void SetTextColor(Color c)
    {
        // Passing null clears any detail texture left by an earlier textured colour.
        SetTextImage(null);
        text.color = c;
    }

    public void SetTextColor(Texture t)
    {
        // A white tint leaves the texture's colours unchanged.
        SetTextColor(t, Color.white);
    }

    public void SetTextColor(Texture t, Color c)
    {
        SetTextImage(t);
        text.color = c;
    }

    void SetTextImage(Texture t)
    {
        text.gameObject.SetActive(true);
        Material textMat = text.material;
        // The material is copied only when the text is not already using this word's copy. Setting
        // _DetailTex therefore never changes a material that other text shares.
        if (textMat != textMatInstance)
        {
            textMat = new Material(textMat);
            textMatInstance = textMat;
        }
        textMat.SetTexture("_DetailTex", t);
        text.material = textMat;
    }

    public void SetBackground(Color c)
    {
        // A fully transparent colour hides the background instead of tinting it.
        if (c.a <= 0f)
        {
            DisableBackground();
            return;
        }

        background.gameObject.SetActive(true);
        Renderer renderer = background.GetComponentInChildren<Renderer>();
        if (renderer != null)
        {
            Material mat = renderer.material;
            mat.color = c;
            renderer.material = mat;
        }
    }

    public void SetBackground(Texture t)
    {
        SetBackground(t, Color.white);
    }

    /// <summary>
    /// Unlike the colour overload, this looks for the renderer on the background object itself, not
    /// in its children.
    /// </summary>
    public void SetBackground(Texture t, Color c)
    {
        background.gameObject.SetActive(true);
        Renderer renderer = background.GetComponent<Renderer>();
        if (renderer != null)
        {
            Material mat = renderer.material;
            mat.mainTexture = t;
            mat.color = c;
            renderer.material = mat;
        }
    }

    public void DisableBackground()
    {
        background.gameObject.SetActive(false);
    }
}
