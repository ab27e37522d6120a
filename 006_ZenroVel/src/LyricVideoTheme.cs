/*
 * Holds a base hue plus hue and intensity offsets for a set of layers. SyncInputs gives each
 * enabled, self-active layer the combined hue and the raw intensity, then has it compute its
 * values from the inputs.
 */
using System.Collections.Generic;
using UnityEngine;

public class LyricVideoTheme : MonoBehaviour
{
    public float hue;
    public List<LyricVideoLayer> layers = new List<LyricVideoLayer>();

    private float hueOffset;
    private float intensityOffset;

    public void SetHueOffset(float offset)
    {
        hueOffset = offset;
    }

    public void SetIntensityOffset(float intensity)
    {
        intensityOffset = intensity;
    }

    public void SyncInputs(LyricVideoInputs inputs)
    {
        foreach (LyricVideoLayer l in layers)
        {
            // activeSelf checks only the layer's own active flag, not whether its parents are
            // active.
            if (l.enabled && l.gameObject.activeSelf)
            {
                l.SetHue(hue + hueOffset);
                l.SetIntensity(intensityOffset);
                l.SyncInputs(inputs);
            }
        }
    }
}
