/*
 * Asset holding named colors plus named families that list colors by name. On enable, each
 * family's names are resolved through case-insensitive lookup into a Color array and stored as a
 * compiled family. Runtime queries such as random picks, index lookups and character-family lists
 * read those compiled arrays. Editor checks and renames work on the raw lists instead. A name with
 * no defined color resolves to the sentinel (-1,-1,-1), which lies outside the normal 0..1 channel
 * range.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class DefinedColors : ScriptableObject
{
    [Serializable]
    public class DefinedColor
    {
        public string Name;
        public Color Color;

        public DefinedColor(string name, Color color)
        {
            Name = name;
            Color = color;
        }
    }


    [Serializable]
    public class ColorFamily
    {
        public string Name;
        public List<string> ColorNames;
        public bool IsCharacterColor;

        public ColorFamily(string name, List<string> colorNames, bool isCharacterColor)
        {
            IsCharacterColor = isCharacterColor;
            Name = name;
            ColorNames = colorNames;
        }
    }

    public class CompiledColorFamily
    {
        public string Name;
        public Color[] Colors;
        public bool IsCharacterColor;

        public CompiledColorFamily(string name, Color[] colors, bool isCharacterColor)
        {
            IsCharacterColor = isCharacterColor;
            Name = name;
            Colors = colors;
        }
    }

    public List<DefinedColor> ColorList;

    public List<ColorFamily> ColorFamilies;

    /// <summary>
    /// Filled only by OnEnable, so later edits to ColorList or ColorFamilies are not reflected in
    /// these arrays until it runs again.
    /// </summary>
    private List<CompiledColorFamily> compiledColorFamilies = new List<CompiledColorFamily>();

    /// <summary>
    /// Returned by GetColorByName for unknown names, so compiled families keep one slot per listed
    /// name even when a lookup fails.
    /// </summary>
    private readonly Color nullColor = new Color(-1, -1, -1);

    public void OnEnable()
    {
        foreach (ColorFamily cf in ColorFamilies)
        {
            // Family order is kept, so a color's index here matches its position in ColorNames.
            Color[] colors = (from cn in cf.ColorNames select GetColorByName(cn)).ToArray();
            var compiledCF = new CompiledColorFamily(cf.Name, colors, cf.IsCharacterColor);
            compiledColorFamilies.Add(compiledCF);
        }
    }

    /// <summary>
    /// Compares only RGB as a Euclidean distance, ignoring alpha. Example: colors differing by
    /// 0.001 in both r and g are about 0.00141 apart, under the default 0.002, so they match.
    /// </summary>
    public static bool IsColorMatch(Color colorA, Color colorB, float threshold=0.002f)
    {
        Vector3 a = new Vector3(colorA.r, colorA.g, colorA.b);
        Vector3 b = new Vector3(colorB.r, colorB.g, colorB.b);

        
        return (a - b).magnitude < threshold;
    }

    protected DefinedColor GetDefinedColorByName(string colorName)
    {
        return ColorList.FirstOrDefault(c => string.Equals(c.Name, colorName, StringComparison.OrdinalIgnoreCase));
    }

    protected DefinedColor GetDefinedColorByColor(Color color, float threshold=0.002f)
    {
        return ColorList.FirstOrDefault(c => IsColorMatch(c.Color, color, threshold));
    }

    public Color GetColorByName(string colorName)
    {
        DefinedColor definedColor = GetDefinedColorByName(colorName);
        return definedColor != null ? definedColor.Color : nullColor;
    }

    public List<string> GetFamiliesForColorName(string colorName)
    {
        // Contains compares names exactly and case-sensitively, unlike the case-insensitive name
        // lookups elsewhere.
        return (from f in ColorFamilies where f.ColorNames.Contains(colorName) select f.Name).ToList();
    }

    public ColorFamily GetFamilyByName(string familyName, bool ignoreWarning=true)
    {
        ColorFamily family = ColorFamilies.FirstOrDefault(f => string.Equals(f.Name, familyName, StringComparison.OrdinalIgnoreCase));

        if (!ignoreWarning)
        {
            if (family == null)
            {
            }
            if (family != null && family.ColorNames.Count == 0)
            {
            }
        }

        return family;
    }

    private CompiledColorFamily GetCompiledFamilyByName(string familyName, bool ignoreWarning=true)
    {
        CompiledColorFamily cFamily = compiledColorFamilies.FirstOrDefault(f => string.Equals(f.Name, familyName, StringComparison.OrdinalIgnoreCase));

        if (!ignoreWarning)
        {
            if (cFamily == null)
            {
            }
            if (cFamily != null && cFamily.Colors.Length == 0)
            {
            }
        }
        return cFamily;

    }

    public Color[] GetCompiledFamilyColorsByName(string familyName)
    {
        CompiledColorFamily fam = GetCompiledFamilyByName(familyName);
        return fam != null ? fam.Colors : null;
    }

    public Color GetCompiledFamilyColorByIndex(string familyName, int index)
    {
        CompiledColorFamily fam = GetCompiledFamilyByName(familyName);
        // An index past the end returns the color named "ERROR", which is itself the sentinel when
        // no such color is defined.
        if (fam.Colors.Length <= index)
        {
            return GetColorByName("ERROR");
        }

        return fam.Colors[index];
    }

    public CompiledColorFamily[] GetCompiledCharacterColorFamilies()
    {
        return (from f in compiledColorFamilies where f.IsCharacterColor select f).ToArray();
    }

    public Color GetRandomColor(string colorFamilyName)
    {
        Color[] colorArray = GetCompiledFamilyColorsByName(colorFamilyName);
        // An unknown family yields white, while a known but empty family yields the (-1,-1,-1)
        // sentinel from the overload below.
        if (colorArray == null)
        {
            return Color.white;
        }

        return GetRandomColor(colorArray);
    }

    public Color GetRandomColor(Color[] colorArray)
    {
        if (colorArray.Length == 0)
        {
            return new Color(-1, -1, -1);
        }

        // The integer overload's upper bound is exclusive, so rIndex stays within 0..Length-1.
        int rIndex = UnityEngine.Random.Range(0, colorArray.Length);
        return colorArray[rIndex];
    }

    // VALIDATION CALLS (For Editors)

    public bool ColorNameExists(string colorName)
    {
        return GetDefinedColorByName(colorName) != null;
    }

    /// <summary>
    /// Reads the compiled list, so it reflects the families as of the last OnEnable.
    /// </summary>
    public bool CompiledCharacterColorFamilyNameExists(string familyName)
    {
        CompiledColorFamily cFamily = GetCompiledFamilyByName(familyName);
        return cFamily != null && cFamily.IsCharacterColor;
    }

    public bool FamilyNameExists(string familyName)
    {
        return GetFamilyByName(familyName) != null;
    }

    public bool ColorExists(Color color, float threshold=0.002f)
    {
        return GetDefinedColorByColor(color, threshold) != null;
    }

    // Non-validation calls (For editors)

    public void UpdateFamilysWithNewColorName(string oldColorName, string newColorName)
    {
        // Replaces every exact, case-sensitive occurrence, including repeats within one family.
        foreach (var family in ColorFamilies)
        {
            for (int i = 0; i < family.ColorNames.Count; i++)
            {
                if (family.ColorNames[i] == oldColorName)
                {
                    family.ColorNames[i] = newColorName;
                }
            }
        }
    }
}
