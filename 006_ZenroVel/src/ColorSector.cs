using UnityEngine;

/// <summary>
/// The scene's palette for randomized player colours: a stored colour value (an index into the
/// palette, kept in the variable table) is turned back into its colour.
/// </summary>
public class ColorSector : MonoBehaviour
{
    public Color[] colors;

    /// <summary>
    /// Values wrap around the palette, so any stored value picks a colour; with no palette the
    /// colour is white.
    /// </summary>
    public Color ToColor(int value)
    {
        if (colors == null || colors.Length == 0)
        {
            return Color.white;
        }

        int index = value % colors.Length;
        if (index < 0)
        {
            index += colors.Length;
        }
        return colors[index];
    }
}
