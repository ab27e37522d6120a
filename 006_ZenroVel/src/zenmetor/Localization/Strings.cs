using System.Globalization;

namespace Zenmetor.Localization
{
    /// <summary>
    /// The localization library's current locale, read apart from the game's string manager (the
    /// inbox dates use it to pick a 12- or 24-hour clock).
    /// </summary>
    public static class Strings
    {
        public static string Locale
        {
            get
            {
                string name = CultureInfo.CurrentCulture.Name;
                return name.Length > 0 ? name : "en-US";
            }
        }
    }
}
