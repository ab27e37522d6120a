/*
 * Holds serializable language descriptions and per-language font choices. LocalizedFontType keeps
 * one LocalizedFont per language code under a shared size. GetFont returns the stored entry, or an
 * unstored Arial fallback. CheckForLanguage adds a missing entry, seeded from the base language's
 * font or Arial. SupportedLanguages searches its list in order and returns the first entry whose
 * code, alternate code, name or native name matches case-insensitively.
 */
using pellaNo.Manager;
using pellaNo.Objects;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace pellaNo.Localization
{
    [Serializable]
    public class LanguageInfo
    {
        public string LanguageCode = string.Empty;
        public string AltLanguageCode = string.Empty;
        public string Name = string.Empty;
        public string NativeName = string.Empty;
        public bool IsRightLeft = false;
        public bool IsPrimaryLanguage = false;
    }

    [Serializable]
    public class LocalizedFont
    {
        public string LanguageCode;

        /// <summary>
        /// The size is not serialized per language; GetFont and CheckForLanguage copy the owning
        /// type's FontSize onto each entry they hand out or add.
        /// </summary>
        [NonSerialized]
        public int FontSize = 14;
        public Font LocFont;
    }

    [Serializable]
    public class LocalizedFontType
    {
        public string FontTypeName = string.Empty;
        public int FontSize = 14;
        public List<LocalizedFont> FontList = new List<LocalizedFont>();
        /// <summary>
        /// Code matching here is case-sensitive, unlike the lookups in SupportedLanguages, and the
        /// first matching entry wins.
        /// </summary>
        public LocalizedFont GetFont(string languageCode)
        {
            LocalizedFont localizedFont = null;
            for (int i = 0; i < FontList.Count; i++)
            {
                if (FontList[i].LanguageCode.CompareTo(languageCode) == 0)
                {
                    localizedFont = FontList[i];
                    // This writes the shared size onto the stored list entry itself, not onto a
                    // copy.
                    localizedFont.FontSize = FontSize;
                    break;
                }
            }

            // The fallback is never added to FontList, so each lookup of a missing code builds a
            // fresh object with the built-in Arial font.
            if (localizedFont == null)
            {
                localizedFont = new LocalizedFont();
                localizedFont.LocFont = (Font)Resources.GetBuiltinResource(typeof(Font), "Arial.ttf");
                localizedFont.LanguageCode = languageCode;
                localizedFont.FontSize = FontSize;
            }

            return localizedFont;
        }

        public void CheckForLanguage(string languageCode)
        {
            // A null or empty code adds nothing.
            if (string.IsNullOrEmpty(languageCode))
            {
                return;
            }

            LocalizedFont locFont = null;

            for (int i = 0; i < FontList.Count; i++)
            {
                if (FontList[i].LanguageCode.CompareTo(languageCode) == 0)
                {
                    locFont = FontList[i];
                    break;
                }
            }

            if (locFont == null)
            {
                // Only the Font reference is copied from the base-language entry into a new
                // object, so the two list entries stay separate and can diverge later.
                var baseLanguage = gtScriptableObject<gtLocalizationManager>.Instance.GetBaseLanguageCode();
                if (baseLanguage != null)
                {
                    //look for base language to start out w/ rather than defaults
                    for (int i = 0; i < FontList.Count; i++)
                    {
                        if (FontList[i].LanguageCode.CompareTo(baseLanguage) == 0)
                        {
                            locFont = new LocalizedFont();
                            locFont.LocFont = FontList[i].LocFont;
                            break;
                        }
                    }
                }

                if (locFont == null)
                {
                    // create a new font w/ default
                    locFont = new LocalizedFont();
                    locFont.LocFont = (Font)Resources.GetBuiltinResource(typeof(Font), "Arial.ttf");
                }


                // Both seeding paths end up with the requested code and the type's shared size
                // before the entry is appended.
                locFont.LanguageCode = languageCode;
                locFont.FontSize = FontSize;

                FontList.Add(locFont);
            }
        }
    }

    [Serializable]
    public class SupportedLanguages
    {
        public string PrimaryLanguage = string.Empty;
        public List<LanguageInfo> languages = new List<LanguageInfo>();

        /// <summary>
        /// The input is lowercased (null throws), and each entry passes on an exact code, an
        /// alternate code, or a dash-prefix match in either direction. For example, "pt-br" matches
        /// an entry "pt", and "zh" matches "zh-Hans". Entries are tried in list order, so an
        /// earlier "pt" wins over a later exact "pt-BR". The prefix tests use the entry's code as
        /// stored, without lowercasing.
        /// </summary>
        public LanguageInfo FindLanguageByCode(string languageCode = "en")
        {
            //first try primary language code match
            languageCode = languageCode.ToLower();
            for (int i = 0; i < languages.Count; i++)
            {
                if (languages[i].LanguageCode.ToLower().CompareTo(languageCode) == 0)
                {
                    return languages[i];
                }
                else if ((!string.IsNullOrEmpty(languages[i].AltLanguageCode) && languages[i].AltLanguageCode.ToLower().CompareTo(languageCode) == 0))
                {
                    return languages[i];
                }
                else if (languageCode.Contains(languages[i].LanguageCode + "-"))
                {
                    return languages[i];
                }
                else if (languages[i].LanguageCode.Contains(languageCode + "-"))
                {
                    return languages[i];
                }
            }

            //we didn't find it...
            return null;
        }

        /// <summary>
        /// Unlike FindLanguageByCode, only exact code and alternate-code matches count here, with
        /// no dash-prefix forms; -1 means no match.
        /// </summary>
        public int FindLanguageIndexByCode(string languageCode = "en")
        {
            //first try primary language code match
            languageCode = languageCode.ToLower();
            for (int i = 0; i < languages.Count; i++)
            {
                if (languages[i].LanguageCode.ToLower().CompareTo(languageCode) == 0)
                {
                    return i;
                }
                else if ((!string.IsNullOrEmpty(languages[i].AltLanguageCode) && languages[i].AltLanguageCode.ToLower().CompareTo(languageCode) == 0))
                {
                    return i;
                }
            }

            //we didn't find it...
            return -1;
        }

        /// <summary>
        /// Case-insensitive match on the English name; the first match in list order wins.
        /// </summary>
        public LanguageInfo FindLanguageByName(string name = "English")
        {
            name = name.ToLower();
            for (int i = 0; i < languages.Count; i++)
            {
                if (languages[i].Name.ToLower().CompareTo(name) == 0)
                {
                    return languages[i];
                }
            }

            //we didn't find it...
            return null;
        }


        /// <summary>
        /// Same rule as FindLanguageByName, applied to NativeName.
        /// </summary>
        public LanguageInfo FindLanguageByNativeName(string name = "English")
        {
            name = name.ToLower();
            for (int i = 0; i < languages.Count; i++)
            {
                if (languages[i].NativeName.ToLower().CompareTo(name) == 0)
                {
                    return languages[i];
                }
            }

            //we didn't find it...
            return null;
        }
    }
}
