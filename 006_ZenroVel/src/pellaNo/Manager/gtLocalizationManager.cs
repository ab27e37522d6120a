/*
 * Loads a CSV string table into per-language maps from numeric ID to text, decides which language
 * is active, and translates tagged text of the form "<ID=n,...>default" into that language.
 * OnCreate makes sure at least one supported language exists and resolves the device language with
 * SetDeviceDefaultLanguage. It then calls SetUpLocalization, which parses the table and picks the
 * active language from the saved PlayerPrefs choice; this order matters because device-only
 * loading reads the current language while parsing. The active and device languages live in static
 * fields shared by all callers, while the parsed tables belong to the singleton instance.
 * ChangeLanguage and UseDeviceDefaultLanguage save the choice and broadcast a LanguageChanged
 * event through the game manager, which other systems subscribe to with AddLanguageChangeListener.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;
using pellaNo;
using pellaNo.Utilities;
using pellaNo.Objects;
using pellaNo.Localization;

namespace pellaNo
{
	namespace Manager
	{
        public class gtLocalizationManager : gtScriptableObject<gtLocalizationManager>
        {
            /// <summary>
            /// PlayerPrefs keys: the first holds 1 when start-up should follow the device language,
            /// and the second holds the last chosen code, which SetUpLocalization reads when the
            /// flag is 0.
            /// </summary>
            public const string UseDeviceLangPrefKey = "use_device_lanuage";
            public const string DeviceCurrentLangPrefKey = "device_current_language_code";
			
			/// <summary>
			/// Index of the chosen language in the supported list. SetUpLocalization sets it to -1
			/// while the device language is followed, and ChangeLanguage resets it to the index of
			/// the language still in use when it rejects a code.
			/// </summary>
			[HideInInspector] public int LanguageIndex = -1;

            private const string LocalizationManagerAssetName = "LocalizationManager";

			/// <summary>
			/// OnCreate adds the device language as the only, primary entry when this list is
			/// empty.
			/// </summary>
			[SerializeField][HideInInspector] SupportedLanguages supportedLanguages;
			
			[HideInInspector] public TextAsset LocalizationStringTable;
			[HideInInspector] public bool TagUnLocalizedStrings = false; //appends the language code to identify unlocalized strings
			[HideInInspector] public bool TagAllLocalizedStrings = false; //appends the language code to all localized strings
			[HideInInspector] public bool LoadOnlyDeviceLanguage = false; // only load one language and strings
			

			/// <summary>
			/// Static, so OnDestroy nulls both and a later instance resolves them again.
			/// </summary>
			static LanguageInfo currentDefaultLanguage;
			static LanguageInfo deviceDefaultLanguage = null;
			LocalizationData currentLanguageStrings;

			/// <summary>
			/// After a full load, index 0 is the base language from CSV column 1, and its table
			/// holds no strings.
			/// </summary>
			List<LocalizationData> localizationList;
			/// <summary>
			/// One CSV column: a lower-cased language code and its map from numeric string ID to
			/// translated text.
			/// </summary>
			class LocalizationData
			{
				public string LangCode;
				public bool IsBaseLanguage;
				public Dictionary<int, string> LocStrings;
				
				public LocalizationData( string langCode )
				{
					LangCode = langCode.ToLower();
					LocStrings = new Dictionary<int,string>();
					IsBaseLanguage = false;
				}
			};

			[HideInInspector] public List<LocalizedFontType> LocalizationFontTypes = new List<LocalizedFontType>();

			public static LanguageInfo DeviceDefaultLanguage
			{
				get 
				{ 
					return deviceDefaultLanguage;
				}
			}

			public static LanguageInfo CurrentLanguage
			{
				get
				{
					return currentDefaultLanguage;
				}
			}

            /// <summary>
            /// Switches back to the device language and saves both the follow-device flag and its
            /// code, so the next start-up also follows the device. If no loaded table matches the
            /// code, the first table is used. It does not touch LanguageIndex and always broadcasts
            /// with requireRestart true.
            /// </summary>
            public static String UseDeviceDefaultLanguage()
            {
                currentDefaultLanguage = deviceDefaultLanguage;
                PlayerPrefs.SetInt(UseDeviceLangPrefKey, 1);
                PlayerPrefs.SetString(DeviceCurrentLangPrefKey, currentDefaultLanguage.LanguageCode);
                PlayerPrefs.Save();

                LocalizationData newLang = null;
				
				for( int i = 0; i < Instance.localizationList.Count; ++i )
				{
					if( Instance.localizationList[i].LangCode.CompareTo(currentDefaultLanguage.LanguageCode) == 0 )
					{
						newLang = Instance.localizationList[i];
						break;
					}
				}
				
				if( newLang == null )
				{
					newLang = Instance.localizationList[0];
				}

                Instance.currentLanguageStrings = newLang;
				
				UpdateLanguage();
                return "Using device default language.";
            }

			/// <summary>
			/// Creates the singleton when none exists. When a static language is missing but the
			/// instance has an active table, that table's code is returned; otherwise
			/// SetDeviceDefaultLanguage runs first, which also sets the current language.
			/// </summary>
			public static string GetCurrentLanguageCode()
			{
				if( currentDefaultLanguage == null ||
				    deviceDefaultLanguage == null )
				{
					if( !gtLocalizationManager.Exists() )
					{
						gtLocalizationManager.Create();
					}
					else
					{
						if( instance.currentLanguageStrings != null )
							return instance.currentLanguageStrings.LangCode;
						
						instance.SetDeviceDefaultLanguage();
					}
				}
				
				return CurrentLanguage.LanguageCode;
			}
     
			/// <summary>
			/// Turns "key=value" items into a dictionary. An item without '=' maps to null, text
			/// after a second '=' is dropped, and a repeated key makes Dictionary.Add throw.
			/// Example: {"ID=42","bold"} gives ID→"42" and bold→null.
			/// </summary>
			public static Dictionary<string, string> ProcessMetaData( string[] splitData )
			{
				Dictionary<string, string> metaList = new Dictionary<string, string>();

				for ( int j = 0; j < splitData.Length; ++j )
				{
					string[] pair = splitData[j].Split( '=' );

					if ( pair.Length > 1 )
						metaList.Add( pair[0], pair[1] );
					else
						metaList.Add( pair[0], null );
				}

				return metaList;
			}

            public static string GetLanguageNameForDeviceLanguage(string langCode)
            {
				// Reads deviceDefaultLanguage, so the device language must already be resolved.
				return gtDevice.GetLanguageNameFromDevice(langCode, deviceDefaultLanguage.LanguageCode);
            }

			public static string GetLanguageNativeName( string langCode )
			{
				return gtDevice.GetLanguageNameFromDevice(langCode, langCode);
			}

            /// <summary>
            /// Returns a status message instead of throwing on unknown codes. Nothing changes when
            /// the manager is missing or only the device language was loaded. Picking the language
            /// already active only re-broadcasts, with requireRestart false whatever the caller
            /// passed.
            /// </summary>
            public static String ChangeLanguage(string langCode, bool requireRestart = true)
            {
                if (!gtLocalizationManager.Exists())
                    return "gtLocalizationManager not created.";

				if( Instance.LoadOnlyDeviceLanguage ) 
					return "Only device language loaded.";

				// With one loaded table but several supported languages, OnCreate is run again to
				// rebuild the tables before searching them.
				if (Instance.localizationList.Count == 1 && Instance.supportedLanguages.languages.Count != 1)
				{
					Instance.OnCreate();
				}
				
				langCode = langCode.ToLower();
				LanguageInfo lang = Instance.supportedLanguages.FindLanguageByCode(langCode);
				
				if( lang == null ) 
				{
					Instance.LanguageIndex = FindLanguageIndexByCode(currentDefaultLanguage.LanguageCode);
					return "Language code \"" + langCode + "\" not found.";
				}
				
				// Uses the supported list's spelling of the code from here on.
				langCode = lang.LanguageCode;
				
				LocalizationData newLang = null;
				
				for( int i = 0; i < Instance.localizationList.Count; ++i )
				{
					if( Instance.localizationList[i].LangCode.CompareTo(langCode) == 0 )
					{
						newLang = Instance.localizationList[i];
						break;
					}
				}
				
				if( newLang == null )
				{
					Instance.LanguageIndex = FindLanguageIndexByCode(currentDefaultLanguage.LanguageCode);
					return "Language code \"" + langCode + "\" not found.";
				}
				else if( newLang != null && newLang.LangCode.CompareTo(Instance.currentLanguageStrings.LangCode) == 0 )
				{
					//default case is to refresh but not restart
					UpdateLanguage(false);
					return "Refreshing language";
				}
				
				// For a primary language, SetCurrentLanguage saves the follow-device flag as 1, so
				// later start-ups follow the device language rather than the saved code.
				SetCurrentLanguage(lang);

				currentDefaultLanguage = lang;
				
				Instance.currentLanguageStrings = newLang;
				
				Instance.LanguageIndex = Instance.supportedLanguages.FindLanguageIndexByCode(currentDefaultLanguage.LanguageCode);
				
				UpdateLanguage(requireRestart);
				
				return "Language changed.";
            }

			public static List<LocalizedFontType> GetFontList()
			{
				if( !gtLocalizationManager.Exists() )
					return null;

				return Instance.LocalizationFontTypes;
			}

            /// <summary>
            /// Never returns null while the manager exists: an empty or unknown name falls back to
            /// the first font type, or to a new empty one when none are configured.
            /// </summary>
            public static LocalizedFontType GetFontType(string typeName)
            {
                if (!gtLocalizationManager.Exists())
                {
                    return null;
                }

				LocalizedFontType type = null;

				if( !string.IsNullOrEmpty(typeName) )
				{
					List<LocalizedFontType> fonts = Instance.LocalizationFontTypes;
					for( int i = 0; i < fonts.Count; ++i )
					{
						if( fonts[i].FontTypeName.CompareTo(typeName) == 0 )
						{
							type = fonts[i];
							break;
						}
					}
				}

				if( type == null ) 
				{
					if( Instance.LocalizationFontTypes.Count > 0 )
						type = Instance.LocalizationFontTypes[0];
					else
						type = new LocalizedFontType();
				}

				return type;
            }

			/// <summary>
			/// Without a manager, with an empty argument, or when the type or its font is not
			/// found, the result is a new LocalizedFont holding Unity's built-in Arial and tagged
			/// with langCode.
			/// </summary>
			public static LocalizedFont GetFont(string typeName, string langCode)
			{
				LocalizedFont font = null;
				
				if( !gtLocalizationManager.Exists() )
				{
					//default to arial
					font = new LocalizedFont();
					font.LocFont = Resources.GetBuiltinResource(typeof(Font), "Arial.ttf") as Font;
					font.LanguageCode = langCode;
					return font;
				}
				
				if( !string.IsNullOrEmpty(typeName) &&
				   !string.IsNullOrEmpty(langCode) )
				{
					List<LocalizedFontType> fonts = Instance.LocalizationFontTypes;
					for( int i = 0; i < fonts.Count; ++i )
					{
						if( fonts[i].FontTypeName.CompareTo(typeName) == 0 )
						{
							font = fonts[i].GetFont(langCode);
							break;
						}
					}
				}
				
				if( font == null ) 
				{
					//default to arial
					font = new LocalizedFont();
					font.LocFont = Resources.GetBuiltinResource(typeof(Font), "Arial.ttf") as Font;
					font.LanguageCode = langCode;
				}
				
				return font;
			}

            /// <summary>
            /// Strips a leading tag up to the first '&gt;', so "&lt;ID=42&gt;Hello" gives "Hello";
            /// strings that do not start with '&lt;' come back unchanged.
            /// </summary>
            public static string RemoveTagFromString(string str)
            {
                if (!string.IsNullOrEmpty(str))
                {
                    if (str[0] == '<' && str.Contains(">"))
                    {
                        return str.Substring(str.IndexOf(">") + 1);
                    }
                }

                return str;
            }

            /// <summary>
            /// Broadcasts LanguageChanged with the current language and restart flag. It does
            /// nothing without a game manager, so a change made then reaches no listener.
            /// </summary>
            public static void UpdateLanguage(bool requireRestart = true)
			{
				if( !gtGameManager.instance )
					return;

				gtLocalizationEvent locEvent = new gtLocalizationEvent(ELocalizationEvent_Type.LanguageChanged, currentDefaultLanguage, requireRestart);
				gtGameManager.instance.OnLanguageChange(locEvent);
			}

			public static void AddLanguageChangeListener(gtEventHandler.CallbackFunction func)
			{
				if( !gtGameManager.instance )
					return;

				// Exceptions from the game manager's callback table are logged, not rethrown.
				try
				{
					gtGameManager.instance.AddCallback(ELocalizationEvent_Type.LanguageChanged, func);
				}
				catch(Exception e)
				{
					Debug.LogException(e);
				}
			}

			public static void RemoveLanguageChangeListener(gtEventHandler.CallbackFunction func)
			{
				if( !gtGameManager.instance )
					return;

				try
				{
					gtGameManager.instance.RemoveCallbacks(ELocalizationEvent_Type.LanguageChanged, func);
				}
				catch(Exception e)
				{
					Debug.LogException(e);
				}
			}

			public static void ClearLanguageChangeListeners()
			{
				if( !gtGameManager.instance )
					return;

				try
				{
					gtGameManager.instance.RemoveCallbacks(ELocalizationEvent_Type.LanguageChanged);
				}
				catch(Exception e)
				{
					Debug.LogException(e);
				}
			}

			/// <summary>
			/// Returns the manager's own list, not a copy, so changes the caller makes alter the
			/// supported languages. Without a manager, a new empty list is returned.
			/// </summary>
			public static List<LanguageInfo> GetListOfSupportedLanuages()
			{
				if( !gtLocalizationManager.Exists() ||
				   instance.supportedLanguages == null )
					return new List<LanguageInfo>();

				return instance.supportedLanguages.languages;
			}

			public static LanguageInfo FindLanguageByCode(string languageCode = "en")
			{
				// The three finders return a new empty LanguageInfo rather than null when there is
				// no manager or language list.
				if( !gtLocalizationManager.Exists() ||
				   instance.supportedLanguages == null )
					return new LanguageInfo();

				return instance.supportedLanguages.FindLanguageByCode(languageCode);
			}

			public static LanguageInfo FindLanguageByName(string name = "English")
			{
				if( !gtLocalizationManager.Exists() ||
				   instance.supportedLanguages == null )
					return new LanguageInfo();

				return instance.supportedLanguages.FindLanguageByName(name);
			}

			public static LanguageInfo FindLanguageByNativeName(string name = "English")
			{
				if( !gtLocalizationManager.Exists() ||
				   instance.supportedLanguages == null )
					return new LanguageInfo();

				return instance.supportedLanguages.FindLanguageByNativeName(name);
			}
			
			/// <summary>
			/// Also clears the shared static languages, so a new instance resolves both from
			/// scratch.
			/// </summary>
			public override void OnDestroy()
			{
				ClearLanguageChangeListeners();
				
				if( localizationList != null )
				{
					localizationList.Clear();
				}
				localizationList = null;
				
				currentLanguageStrings = null;
				currentDefaultLanguage = null;
				deviceDefaultLanguage = null;
			}

            /// <summary>
            /// Example "&lt;ID=42&gt;Hello": '&gt;' is at 6, the default text is "Hello", the meta
            /// is "ID=42", and the id is 42. The base language returns "Hello" at once, and
            /// TagAllLocalizedStrings with "fr" gives "[fr]Hello". Otherwise a missing or empty
            /// entry is filled with "Hello", or "[fr]Hello" under TagUnLocalizedStrings, and that
            /// stored value is returned. This caches the fallback, so later flag changes do not
            /// affect it.
            /// </summary>
            public string GetLocalizedString(string englishStr)
            {
				if( String.IsNullOrEmpty(englishStr) )
					return englishStr;

				//if it has the localization tag
				if( currentLanguageStrings != null && englishStr[0] == '<' )
				{
					int index = englishStr.IndexOf('>', 0);
					string defStr = englishStr.Substring(index + 1, englishStr.Length - index - 1);

					if( currentLanguageStrings.IsBaseLanguage )
						return defStr;

					string metaData = englishStr.Substring(1, index - 1);
					
					// Throws when the meta has no ID or a non-numeric one.
					int id = int.Parse(ProcessMetaData(metaData.Split(','))["ID"]);
					
					if( TagAllLocalizedStrings )
					{
						return string.Format("[{0}]{1}",currentLanguageStrings.LangCode, defStr);
					}
					
					if( !currentLanguageStrings.LocStrings.ContainsKey(id) )
					{
						currentLanguageStrings.LocStrings[id] = defStr;
					}
					
					if( String.IsNullOrEmpty( currentLanguageStrings.LocStrings[id] ) )
					{
						if( TagUnLocalizedStrings )
							currentLanguageStrings.LocStrings[id] = string.Format ("[{0}]{1}",currentLanguageStrings.LangCode, defStr);
						else
							currentLanguageStrings.LocStrings[id] = defStr; //use base language
					}
					
					if( currentLanguageStrings.LocStrings.ContainsKey(id) )
						return currentLanguageStrings.LocStrings[id];
				}

				return englishStr;
            }

			/// <summary>
			/// Runs only when forced or not yet done. It matches the device code, then its name,
			/// then its native name against the supported list, and builds a LanguageInfo from the
			/// device values when none match. The result also replaces the current language.
			/// </summary>
			public void SetDeviceDefaultLanguage(bool forceCheck = false)
			{	
				//if we have not gotten the default Language
				if(forceCheck ||
					deviceDefaultLanguage == null )
				{
					//retrieve platform language so that we know what we are comparing to
					string langCode = gtDevice.GetLanguageCode();
					string name = gtDevice.GetLanguageName();
					string nativeName = gtDevice.GetLanguageNativeName();
					
					//get language data from supported language list
					deviceDefaultLanguage = FindLanguageByCode(langCode);
					if( deviceDefaultLanguage == null )
					{
						deviceDefaultLanguage = FindLanguageByName(name);
					}
					if( deviceDefaultLanguage == null )
					{
						deviceDefaultLanguage = FindLanguageByNativeName(nativeName);
					}
					
					if( deviceDefaultLanguage == null )
					{
						deviceDefaultLanguage = new LanguageInfo();
						deviceDefaultLanguage.Name = name;
						deviceDefaultLanguage.NativeName = nativeName;
						deviceDefaultLanguage.LanguageCode = langCode;
					}
					
					currentDefaultLanguage = deviceDefaultLanguage;
				}
			}

			public string GetBaseLanguageCode()
			{
				// Returns null when no table was loaded. After a full load, index 0 is the base
				// language from column 1.
				if( localizationList.Count < 1 ) 
					return null;

				return localizationList[0].LangCode;
			}

			/// <summary>
			/// Guarantees a non-empty supported list, then resolves the device language before
			/// SetUpLocalization, which needs it when only one language is loaded.
			/// </summary>
			protected override void OnCreate()
			{
				if( supportedLanguages == null )
				{
					supportedLanguages = new SupportedLanguages();
				}

				//if we have no languages
				if( supportedLanguages.languages.Count < 1 )
				{
					LanguageInfo info = new LanguageInfo();
					info.LanguageCode = gtDevice.GetLanguageCode();
					info.IsPrimaryLanguage = true;
					info.Name = gtDevice.GetLanguageName();
					info.NativeName = gtDevice.GetLanguageNativeName();

					supportedLanguages.languages.Add(info);
				}

				SetDeviceDefaultLanguage();
				
				SetUpLocalization();
			}

			/// <summary>
			/// Leaves the language state untouched when there is no string table. The follow-device
			/// flag defaults to 1, so a first run uses the device language. With the flag at 0, the
			/// saved code (default "en") is looked up, falling back to the device language when
			/// unsupported.
			/// </summary>
			public void SetUpLocalization()
			{
				BlErrorCode error = ProcessStringTable();
				if( error != BlErrorCode.kSuccess )
				{
					return;
				}

				bool istrue = Convert.ToBoolean(PlayerPrefs.GetInt(UseDeviceLangPrefKey, 1));

				//only load an entire language if we are allowing it
				if( LoadOnlyDeviceLanguage || istrue ) {
					currentDefaultLanguage = deviceDefaultLanguage;
					LanguageIndex = -1;
				}
				else
				{
					string lang = PlayerPrefs.GetString(DeviceCurrentLangPrefKey, "en"); //default to english
					currentDefaultLanguage = FindLanguageByCode(lang);
					LanguageIndex = FindLanguageIndexByCode(lang);
					if( currentDefaultLanguage == null )
						currentDefaultLanguage = deviceDefaultLanguage;
				}

				// Both sides are lower-cased, so a device code "FR" matches the "fr" table.
				string currLang = currentDefaultLanguage.LanguageCode.ToLower();
				for( int i = 0; i < localizationList.Count; ++i )
				{
					if( currLang.CompareTo(localizationList[i].LangCode.ToLower()) == 0 )
					{
						currentLanguageStrings = localizationList[i];
						break;
					}
				}

				// A language without its own column falls back to the first table.
				if( currentLanguageStrings == null )
				{
					currentLanguageStrings = localizationList[0]; //default to first language
				}

				//if we are not developing, best to disable this
				if( !Debug.isDebugBuild )
				{
					TagUnLocalizedStrings = false;
					TagAllLocalizedStrings = false;
				}
				
				//do not move; this is ok to be last
				CheckLanguageFonts();
			}

			/// <summary>
			/// Passes the active code to CheckForLanguage on each font type.
			/// </summary>
			protected virtual void CheckLanguageFonts()
			{
				string code = GetCurrentLanguageCode();

				for( int i = 0; i < LocalizationFontTypes.Count; ++i )
				{
					LocalizationFontTypes[i].CheckForLanguage(code);
				}
			}

			protected override string GetAssetName()
			{
				return LocalizationManagerAssetName;
			}

			private static int FindLanguageIndexByCode(string languageCode = "en")
			{
				// Returns -1 when there is no manager or language list.
				if( !gtLocalizationManager.Exists() ||
				   instance.supportedLanguages == null )
					return -1;
				
				return instance.supportedLanguages.FindLanguageIndexByCode(languageCode);
			}

            private static void SetCurrentLanguage(LanguageInfo langInfo)
            {
                if (langInfo.IsPrimaryLanguage)
                    PlayerPrefs.SetInt(UseDeviceLangPrefKey, 1);
                else
                    PlayerPrefs.SetInt(UseDeviceLangPrefKey, 0);

                PlayerPrefs.SetString(DeviceCurrentLangPrefKey, langInfo.LanguageCode);
                PlayerPrefs.Save();
            }

			/// <summary>
			/// The header cell of column langCol is the language code, and nothing is added when
			/// that cell is missing or empty. Each data row takes its ID from column 0 before the
			/// first '_', so "42_title" gives 42. Empty rows and non-numeric IDs are skipped, short
			/// rows store an empty string that GetLocalizedString later replaces, and a repeated ID
			/// makes Add throw.
			/// </summary>
			void CreateLanguage( List<List<string>> csvFile, int langCol, bool fillTable = true )
			{
				if( csvFile[0].Count <= langCol || 
				   String.IsNullOrEmpty(csvFile[0][langCol]) )
					return;

				LocalizationData locData = new LocalizationData(csvFile[0][langCol]);
				
				if( fillTable )
				{
					for( int j = 1; j < csvFile.Count; ++j )
					{
						if( csvFile[j].Count == 0 )
							continue;
	
						string csvID = csvFile[j][0].Split('_')[0]; //0 is the id
						int id = 0;
						if( int.TryParse(csvID, out id) )
						{
							if( csvFile[j].Count > langCol ) {
								locData.LocStrings.Add(id, csvFile[j][langCol]);
							}
							else {
								locData.LocStrings.Add(id, String.Empty);
							}
						}
					}
				}
				
				localizationList.Add( locData );
			}

			/// <summary>
			/// Prefers a same-named TextAsset from the "localization" asset bundle when both
			/// managers exist. A full load makes column 1 the base language and columns from 3 on
			/// the translations; column 2 is never read as a language. Device-only mode keeps just
			/// the column matching the current language, falling back to column 1.
			/// </summary>
			BlErrorCode ProcessStringTable()
			{
				localizationList = new List<LocalizationData>();
				
				//initialize it here, that way it stays constant among function calls
				if( LocalizationStringTable == null )
				{
					return BlErrorCode.kFileNotFound;
				}

				TextAsset localizationData = null;
				if( gtGameManager.instance && StarAssetBundleManager.Instance )
				{
					localizationData = StarAssetBundleManager.Instance.LoadAssetFile<TextAsset>("localization", LocalizationStringTable.name );
				}

				if( localizationData == null )
				{
					localizationData = LocalizationStringTable;
				}

				List<List<string>> csvFile = gtCSV.GetCSVDataFromTextAsset(localizationData);
				
				if( !LoadOnlyDeviceLanguage )
				{
					CreateLanguage(csvFile, 1, false);
					
					// The base language's text comes from the tags themselves, so its table is
					// created empty.
					localizationList[0].IsBaseLanguage = true;
					
					for( int i = 3; i < csvFile[0].Count; ++i )
					{
						CreateLanguage(csvFile, i);
					}
				}
				else
				{
					if( csvFile[0][1].CompareTo(currentDefaultLanguage.LanguageCode) == 0 )
					{
						CreateLanguage(csvFile, 1, false);
						localizationList[0].IsBaseLanguage = true;
					}
					else
					{
						for( int i = 3; i < csvFile[0].Count; ++i )
						{
							if( csvFile[0][i].CompareTo(currentDefaultLanguage.LanguageCode) == 0 )
							{
								CreateLanguage(csvFile, i);
								break;
							}
						}

						if( localizationList.Count <= 0 )
						{
							CreateLanguage(csvFile, 1, false);
							localizationList[0].IsBaseLanguage = true;
						}
					}
				}
				
				return BlErrorCode.kSuccess;
			}
		};
	}
}
