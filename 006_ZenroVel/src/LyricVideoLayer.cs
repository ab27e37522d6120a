/*
 * Drives one visual layer from the music inputs. For each channel, SyncInputs takes the chosen
 * input and multiplies it by a factor that depends on the intensity. The hue, saturation, value,
 * contrast and alpha results are stored, and OnWillRenderObject writes them to the material just
 * before drawing. Rotation and scale are applied straight to the transform. Start must run first,
 * because it fetches the material and records the base scale.
 */
using UnityEngine;

public class LyricVideoLayer : MonoBehaviour
{
    public LyricVideoInputs.Type hueInput;
    /// <summary>
    /// Each Vector3 scale gives the factor at intensity -1 (x), 0 (y) and +1 (z). ApplyIntensity
    /// blends between these.
    /// </summary>
    public Vector3 hueScale;

    public LyricVideoInputs.Type saturationInput;
    public Vector3 saturationScale;

    public LyricVideoInputs.Type valueInput;
    public Vector3 valueScale;

    public LyricVideoInputs.Type contrastInput;
    public Vector3 contrastScale;

    public LyricVideoInputs.Type alphaInput;
    public Vector3 alphaScale = new Vector3(1f, 1f, 1f);

    public LyricVideoInputs.Type rotateInput;
    public Vector3 rotateScale;

    public LyricVideoInputs.Type scaleInput;
    public Vector3 scaleScale = new Vector3(0f, 0f, 0f);

    private Renderer renderer;
    private Material material;

    // color settings
    private float hue;
    private Vector3 hsv;
    private float contrast;
    private Color color;
    private float intensityOffset;

    // transform settings
    Vector3 initialScale = Vector3.one;

    private void Start()
    {
        renderer = GetComponentInChildren<Renderer>();
        // Reading renderer.material gives this renderer its own material copy, so the per-layer
        // colour changes do not reach other objects.
        material = renderer.material;
        initialScale = transform.localScale;
    }

    public void SetHue(float hue)
    {
        this.hue = hue;
    }

    public void SetIntensity(float intensity)
    {
        // Maps an input of 0 to 1 onto -1 to 1. For example, 0.75 gives 0.5, and values outside
        // the range are clamped.
        intensityOffset = Mathf.Clamp(intensity * 2f - 1f, -1f, 1f);
    }

    public void SyncInputs(LyricVideoInputs inputs)
    {
        hsv[0] = hue;
        // Saturation is kept at zero or above. Value and contrast are not clamped.
        hsv[1] = Mathf.Max(0f, 1f + inputs.GetValue(saturationInput) * ApplyIntensity(saturationScale));
        hsv[2] = 1f + inputs.GetValue(valueInput) * ApplyIntensity(valueScale);

        contrast = 1f + inputs.GetValue(contrastInput) * ApplyIntensity(contrastScale);

        // Keeps the material's RGB and replaces only the alpha. With the `one` input and the
        // default alphaScale, alpha is 1.
        color = material.color;
        color.a = inputs.GetValue(alphaInput) * ApplyIntensity(alphaScale);

        // transform
        Quaternion r = Quaternion.AngleAxis(inputs.GetValue(rotateInput) * ApplyIntensity(rotateScale), Vector3.forward);
        // The angle is composed onto the current rotation, so it adds up over calls instead of
        // setting an absolute angle.
        transform.rotation = r * transform.rotation;

        // With the default scaleScale of zero, the layer keeps its starting scale.
        transform.localScale = initialScale * (1f + inputs.GetValue(scaleInput) * ApplyIntensity(scaleScale));
    }

    /// <summary>
    /// With value (0, 2, 4): an intensity of -0.5 gives Lerp(0, 2, 0.5) = 1, and an intensity of
    /// +0.5 gives Lerp(2, 4, 0.5) = 3.
    /// </summary>
    float ApplyIntensity(Vector3 value)
    {
        float v = 1f;

        if (intensityOffset < 0f)
        {
            v = Mathf.Lerp(value.x, value.y, intensityOffset + 1f);
        }
        else
        {
            v = Mathf.Lerp(value.y, value.z, intensityOffset);
        }

        return v;
    }

    void OnWillRenderObject()
    {
        material.SetVector("_HSV", hsv);
        material.SetFloat("_Contrast", contrast);
        material.color = color;
    }
}
