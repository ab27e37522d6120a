using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Applies the current player's color robustly to the local spine instance. 
/// </summary>
public class PlayerColorSetter : MonoBehaviour
{
    /// <summary>
    /// Stops automatic randomization on initialization if true.
    /// </summary>
    public bool IgnoreRandomizationOnStart;

    // Helper class for a single colorable region
    [Serializable]
    public class ColorRegion
    {
        public Color color = Color.white;
        public bool isEnabled = true;
    }

    /// <summary>
    /// The mouth color
    /// </summary>
    public ColorRegion Mouth = new ColorRegion();

    /// <summary>
    /// The skin color
    /// </summary>
    public ColorRegion Skin = new ColorRegion();

    /// <summary>
    /// The first color for player hair
    /// In some case this is "hair"
    /// </summary>
    public ColorRegion Hair = new ColorRegion();

    /// <summary>
    /// The Second color for hair
    /// In some cases this is "hair2"
    /// </summary>
    public ColorRegion Hair2= new ColorRegion(); // in some cases, this is hair2

    /// <summary>
    /// Color for the eyes
    /// </summary>
    public ColorRegion Eye = new ColorRegion();

    /// <summary>
    /// color for makeup
    /// </summary>
    public ColorRegion Makeup = new ColorRegion();

    /// <summary>
    /// Color for nails
    /// </summary>
    public ColorRegion Nails = new ColorRegion();

    /// <summary>
    /// Color for dresses
    /// </summary>
    public ColorRegion Dresses = new ColorRegion();

    // An color sector random colorizer
    private ColorSector colorSelector;

    // A reference to the local spine component
    private StarSpineComponent spineComp;

    /// <summary>
    /// Called when first initialized in scene (or editor time)
    /// </summary>
    private void Awake()
    {
        // The selector is looked up once. UpdateColors needs it whenever randomization is not
        // ignored.
        colorSelector = FindObjectOfType<ColorSector>();
        spineComp = GetComponent<StarSpineComponent>();
    }

    // Wait two frames, then apply the colors
    private IEnumerator Start()
    {
        // Waiting two frames before applying colours gives other components time to finish their
        // own setup first.
        yield return null;
        yield return null;
        UpdateColors();
    }

    /// <summary>
    /// Force a color update (will change the colors implicitly)
    /// </summary>
    [ContextMenu("ForceColorUpdate")]
    public void UpdateColors()
    {
        // Attempt to get the front spine
        StarSpineComponent spineFront = gameObject.transform.childCount > 0 ? gameObject.transform.GetChild(0).GetComponentInChildren<StarSpineComponent>() : null;

        // Randomize the player if randomization is on
        if(!IgnoreRandomizationOnStart)
        {
            // Colours come from the variable table and overwrite any inspector value, so set
            // IgnoreRandomizationOnStart to keep the authored colours.
            Skin.color = colorSelector.ToColor(pellaNo.gtVariableTable.GetValue("SkinColor"));
            Hair.color = colorSelector.ToColor(pellaNo.gtVariableTable.GetValue("HairColor"));
            Hair2.color = colorSelector.ToColor(pellaNo.gtVariableTable.GetValue("Hair2Color"));
            Dresses.color = colorSelector.ToColor(pellaNo.gtVariableTable.GetValue("DressesColor"));
        }
        
        // Disabled regions keep whatever colour the spine already has.
        if (Mouth.isEnabled)
        {
            SetColorRegion("mouth", Mouth.color, spineComp, spineFront);
        }

        if (Skin.isEnabled)
        {
            SetColorRegion("skin", Skin.color, spineComp, spineFront);
        }

        if (Hair.isEnabled)
        {
            SetColorRegion("hair", Hair.color, spineComp, spineFront);
        }

        if (Hair2.isEnabled)
        {
            SetColorRegion("hair2", Hair2.color, spineComp, spineFront);
        }

        if (Eye.isEnabled)
        {
            SetColorRegion("eye", Eye.color, spineComp, spineFront);
        }

        if (Makeup.isEnabled)
        {
            SetColorRegion("makeup", Makeup.color, spineComp, spineFront);
        }

        if (Nails.isEnabled)
        {
            // Region names must match the spine's region names exactly, for example "nail"
            // singular.
            SetColorRegion("nail", Nails.color, spineComp, spineFront);
        }

        if (Dresses.isEnabled)
        {
            SetColorRegion("dress", Dresses.color, spineComp, spineFront);
        }
    }

    /// <summary>
    /// Copies in all the fields from an existing PlayerColorSetter private
    /// </summary>
    public void CopyColorRegions(PlayerColorSetter comp)
    {
        // Regions are assigned by reference, so both setters share the same ColorRegion objects
        // afterwards. Editing one changes the other.
        this.Mouth = comp.Mouth;
        this.Skin = comp.Skin;
        this.Hair = comp.Hair;
        this.Hair2 = comp.Hair2; // in some cases, this is hair2
        this.Eye = comp.Eye;
        this.Makeup = comp.Makeup;
        this.Nails = comp.Nails;
        this.Dresses = comp.Dresses;

        UpdateColors();
    }

    /// <summary>
    /// Sets the local spine reference for a given color
    /// </summary>
    public static void SetColorRegion(string name, Color color, StarSpineComponent frontSpine, StarSpineComponent backSpine)
    {
        // Either spine may be null. Each one is coloured independently.
        if(frontSpine != null)
        {
            frontSpine.ChangeColorRegion(name, color, false);
        }

        if (backSpine != null)
        {
            backSpine.ChangeColorRegion(name, color, false);
        }
    }
}
