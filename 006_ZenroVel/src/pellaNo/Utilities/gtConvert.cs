using System;
using System.Collections.Generic;
using UnityEngine;

namespace pellaNo.Utilities
{
    /// <summary>
    /// Convert.
    /// </summary>
    public class gtConvert
    {
        /// <summary>
        ///    Convert String to color
        ///       EG "#FF00CE" or "#FF00CEFF"
        /// </summary>
        /// <param name="strColor">string represetation of the color</param>
        /// <returns>The Color yo</returns>
        
        public static Color ConvertStringToColor(string strColor)
        {
            // The leading '#' is optional.
            if (!string.IsNullOrEmpty(strColor) && strColor[0] == '#')
            {
                strColor = strColor.Remove(0, 1);
            }

            // Anything but 6 or 8 characters after the '#' gives white, not an error.
            if (string.IsNullOrEmpty(strColor) || (strColor.Length != 6 && strColor.Length != 8))
            {
                return Color.white;
            }

            var rgbColor = strColor.ToCharArray(0, 6);

            // default value is non transparent. 
            // if no alpha specified just set it to non transparentnes
            var alpha = new char[2] { 'f', 'f' };
            if (strColor.Length == 8)
            {
                alpha = strColor.ToCharArray(6, 2);
            }

            Color col;

            // Two hex digits per channel, scaled to 0..1. For "#FF8000", r = 255/255 = 1, g =
            // 128/255 ≈ 0.502, b = 0, and alpha defaults to ff = 1.
            col.r = (float)((Hex(rgbColor[0]) << 4) | Hex(rgbColor[1])) / 255f;
            col.g = (float)((Hex(rgbColor[2]) << 4) | Hex(rgbColor[3])) / 255f;
            col.b = (float)((Hex(rgbColor[4]) << 4) | Hex(rgbColor[5])) / 255f;
            col.a = (float)((Hex(alpha[0]) << 4) | Hex(alpha[1])) / 255f;

            return col;
        }

        /// <summary>
        /// Returns the nibble value stored in a char. Any non-hex character counts as 15, so "GG"
        /// reads as 0xFF.
        /// </summary>
        private static char Hex(char hexVal)
        {
            if (hexVal >= '0' && hexVal <= '9')
            {
                return (char)(hexVal - '0');
            }
            else if (hexVal >= 'a' && hexVal <= 'f')
            {
                return (char)(hexVal - 'a' + 10);
            }
            else if (hexVal >= 'A' && hexVal <= 'F')
            {
                return (char)(hexVal - 'A' + 10);
            }
            else
            {
                return (char)15;
            }
        }

        /// <summary>
        /// Convert a value stored in a dictionary object to the needed type
        /// </summary>
        /// <param name="parsedJson">Dictionary to get key from</param>
        /// <param name="key">key of the value</param>
        /// <param name="defaultVal">Default value if key isn't found in dictionary</param>
        /// <returns>the converted value, or defaultVal if the key isn't found</returns>
        public static T ConvertJsonValue<T>(Dictionary<string, object> parsedJson, string key, T defaultVal = default(T))
        {
            if (!parsedJson.ContainsKey(key))
            {
                return defaultVal;
            }

            if (typeof(T) == typeof(int))
            {
                // Any IConvertible value is accepted for int, e.g. a boxed long 42. A double is
                // rounded to the nearest even, so 2.5 gives 2.
                return (T)(object)Convert.ToInt32(parsedJson[key]);
            }

            // Every other T is unboxed or cast directly, so the stored value must already be
            // exactly that type, or an InvalidCastException is thrown.
            return (T)parsedJson[key];
        }
    } // class gtConvert
} // namespace pellaNo.Utilities
