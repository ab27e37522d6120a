/*
 * Keeps display strings keyed by the hash of their identifier, filled from JSON files whose values
 * pass through the localization manager before storing. OnCreate registers for language changes
 * and loads files from the "strings" asset bundle, or otherwise from the Resources folder in
 * managerInfo. A language change rebuilds the table so stored text follows the new language.
 * Lookups by name hash the name and meet in the int overloads.
 */
using System.Collections;
using System.Collections.Generic;
using SimpleJSON;
using UnityEngine;
using System;

using pellaNo.Collections;
using pellaNo.Objects;
using pellaNo.Manager;

namespace pellaNo 
{
	/// <summary>
	/// jsonFolder is the Resources folder read when the asset bundle supplies no string files.
	/// </summary>
	[System.Serializable]
	public class StringManagerInfo
	{
		public string jsonFolder = "GameContent/Strings";

		public StringManagerInfo()
		{

		}
	}
    
	public class gtStringManager : gtScriptableObject<gtStringManager>
	{
		private const string stringManagerAssetName = "StringManager";

		/// <summary>
		/// Null until Init runs; while null, AddString does nothing and lookups report missing
		/// keys.
		/// </summary>
		gtHashTable<string> stringHash;
		public StringManagerInfo managerInfo;
		
		/// <summary>
		/// Both indexers return null for unknown ids.
		/// </summary>
		public string this[int index]
		{ 
			get 
			{ 
				return GetString(index);
			} 
		}
		
		public string this[string index]
		{ 
			get 
			{ 
				return GetString(index);
			} 
		}

		public override void OnDestroy()
		{
			if( stringHash != null )
			{
				stringHash.Clear();
			}
			stringHash = null;
			gtLocalizationManager.RemoveLanguageChangeListener(OnLanguageChange);
		}
		
		//will reset the string with the provided id/index
		public virtual void AddString(string indentifier, string str)
		{
			AddString( gtHelpers.Hash(indentifier), str );
		}

		/// <summary>
		/// Replaces the text when the id is already present.
		/// </summary>
		public virtual void AddString(int hashIdentifier, string str)
		{
			if( stringHash == null )
				return;

			if (!stringHash.ContainsKey(hashIdentifier))
			{
				stringHash.Add(hashIdentifier, str);                
			}
			else
			{
				stringHash[hashIdentifier] = str;
			}
		}

		public virtual string GetString(string strId)
		{
			return GetString( gtHelpers.Hash(strId) );
		}

		public virtual string GetString(int strId)
		{
			if( !ContainsKey(strId) )
				return null;

			return stringHash[strId];
		}
		
		public virtual bool ContainsKey(string strId)
		{
			return ContainsKey(gtHelpers.Hash(strId));
		}
		
		public virtual bool ContainsKey(int strId)
		{
			if( stringHash != null )
				return stringHash.Contains(strId);
			
			return false;
		}
		
		public virtual void RemoveString(string strId)
		{
			RemoveString(gtHelpers.Hash(strId));
		}
		
		public virtual void RemoveString(int strId)
		{
			if( stringHash != null )
				stringHash.Remove(strId);
		}

		/// <summary>
		/// Without a localization manager, the text comes back as given, tag included.
		/// </summary>
		public string GetLocalizedString(string englishString)
		{
			if( gtLocalizationManager.Exists() )
				return gtLocalizationManager.instance.GetLocalizedString(englishString);
			else
				return englishString;
		}

		protected override string GetAssetName()
		{
			return stringManagerAssetName;
		}

		/// <summary>
		/// With no managerInfo, nothing is loaded or registered. The listener is added only if the
		/// localization manager already exists, so one created later triggers no reload here.
		/// </summary>
		protected override void OnCreate()
		{
			if( managerInfo == null )
				return;

			if( gtLocalizationManager.Exists() )
			{
				gtLocalizationManager.AddLanguageChangeListener(OnLanguageChange);
			}

			SetUpStringManager();
		}

		public void SetUpStringManager()
		{
			Init (managerInfo.jsonFolder);
		}
		
		//this is protected so that we do not start localizing the strings too early in the creation sequence.
		protected virtual void Init (string stringFile)
		{
			stringHash = new gtHashTable<string>();
			
			// A null folder leaves an empty table.
			if (stringFile == null)
				return;

			TextAsset[] jsonFiles = null;
			if( gtGameManager.instance && StarAssetBundleManager.Instance)
			{
				jsonFiles = StarAssetBundleManager.Instance.LoadAllAssetsOfType<TextAsset>("strings");
			}

			if( jsonFiles == null )
			{
				gtFileManager.LoadAllTextFilesFromResource(stringFile, out jsonFiles);
			}

			if( jsonFiles != null )
			{
				LoadData(jsonFiles);
			}
		}

		/// <summary>
		/// Files that are not a JSON object are skipped. An id already present is kept, so for
		/// duplicate keys the earlier file wins, and strings added before through AddString are not
		/// overwritten.
		/// </summary>
		protected void LoadData(TextAsset[] files)
		{
            for (int j = 0; j < files.Length; ++j)
            {
                JSONClass values = JSONNode.Parse(files[j].text).AsObject;
                if (values == null)
                    continue;

                foreach (var row in values)
                {
                    int id = gtHelpers.Hash(row.Key);
                    string str = (string)row.Value;
                    if (!stringHash.ContainsKey(id))
                        AddString(id, GetLocalizedString(str));
                }
            }
		}

        /// <summary>
        /// Loads like LoadData but yields a frame after each file, so it works only when run as a
        /// coroutine.
        /// </summary>
        protected IEnumerator LoadDataCo(TextAsset[] files)
        {
            for (int j = 0; j < files.Length; ++j)
            {
                JSONClass data = JSONNode.Parse(files[j].text).AsObject;
                if (data == null)
                    continue;

                foreach (var row in data)
                {
                    int id = gtHelpers.Hash(row.Key);
                    string str = (string)row.Value;
                    if (!stringHash.ContainsKey(id))
                        AddString(id, GetLocalizedString(str));
                }

                yield return null;
            }
        }

		public void LoadDataOverwrite_CSVs()
		{
		}

		/// <summary>
		/// Reloads from the same place as Init, the strings bundle when it is loaded and Resources
		/// otherwise, and clears the table after a successful load so a failed load keeps old strings.
		/// </summary>
		protected virtual void OnLanguageChange(gtEvent locEvent)
		{
			TextAsset[] stringFiles = null;
			BlErrorCode error = BlErrorCode.kSuccess;
			if( gtGameManager.instance && StarAssetBundleManager.Instance)
			{
				stringFiles = StarAssetBundleManager.Instance.LoadAllAssetsOfType<TextAsset>("strings");
			}

			if( stringFiles == null )
			{
				error = gtFileManager.LoadAllTextFilesFromResource(managerInfo.jsonFolder, out stringFiles);
			}
			if( error != BlErrorCode.kSuccess )
			{
				return;
			}

			// The loop below only adds missing ids, so clearing first is what lets every entry
			// take the new language.
			stringHash.Clear();

            for (int j = 0; j < stringFiles.Length; ++j)
            {
                JSONClass values = JSONNode.Parse(stringFiles[j].text).AsObject;
                if (values == null)
                    continue;

                foreach (var row in values)
                {
                    int id = gtHelpers.Hash(row.Key);
                    string str = (string)row.Value;
                    if (!stringHash.ContainsKey(id))
                        AddString(id, GetLocalizedString(str));
                }
            }
		}
    }
}
