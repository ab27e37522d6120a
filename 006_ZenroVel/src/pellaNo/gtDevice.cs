using System.Globalization;
using UnityEngine;

namespace pellaNo
{
    /// <summary>
    /// The device's id and language.
    /// </summary>
    public static class gtDevice
    {
        private const string kDeviceIdKey = "DeviceID";

        /// <summary>
        /// Stores the device's id in PlayerPrefs the first time the game starts on it; later calls
        /// keep the stored id.
        /// </summary>
        public static void CreateDeviceID()
        {
            if (!PlayerPrefs.HasKey(kDeviceIdKey))
            {
                PlayerPrefs.SetString(kDeviceIdKey, SystemInfo.deviceUniqueIdentifier);
                PlayerPrefs.Save();
            }
        }

        /// <summary>
        /// The device language as a two-letter ISO 639-1 code ("en", "fr"); "en" when the device
        /// names no language.
        /// </summary>
        public static string GetLanguageCode()
        {
            return DeviceCulture().TwoLetterISOLanguageName;
        }

        /// <summary>
        /// The device language's name in English ("French").
        /// </summary>
        public static string GetLanguageName()
        {
            return DeviceCulture().EnglishName;
        }

        /// <summary>
        /// The device language's name in itself ("français").
        /// </summary>
        public static string GetLanguageNativeName()
        {
            return DeviceCulture().NativeName;
        }

        /// <summary>
        /// The name of language langCode written in language displayLangCode: its own name when the
        /// two are the same, else its English name. An unknown code comes back as given.
        /// </summary>
        public static string GetLanguageNameFromDevice(string langCode, string displayLangCode)
        {
            CultureInfo culture;
            try
            {
                culture = CultureInfo.GetCultureInfo(langCode);
            }
            catch (CultureNotFoundException)
            {
                return langCode;
            }
            return langCode == displayLangCode ? culture.NativeName : culture.EnglishName;
        }

        private static CultureInfo DeviceCulture()
        {
            CultureInfo culture = CultureInfo.CurrentUICulture;
            while (!culture.IsNeutralCulture && culture.Parent != CultureInfo.InvariantCulture)
            {
                culture = culture.Parent;
            }
            return culture.Name.Length == 0 ? CultureInfo.GetCultureInfo("en") : culture;
        }
    }
}
