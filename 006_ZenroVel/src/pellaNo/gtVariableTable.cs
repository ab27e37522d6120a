/*
 * Stores integer game variables and looks up localised strings for scripts. Integer values live in
 * a save-data hash table keyed by gtHelpers.Hash of the lowercased name. They are written to the
 * proto save as key/value pairs and loaded back, and each change raises a VariableChanged event.
 * Strings go through a gtStringManager and lists through a gtListManager. Create or CreateTemp
 * must run first, since SetValue does nothing and GetValue returns 0 until saveData exists.
 * FillInString expands %name% and %@list% tokens in text from these stores.
 */
using System;
using System.IO;
using System.Text;
using ProtoBuf;
using UnityEngine;
using pellaNo.Collections;
using pellaNo.Manager;
using pellaNo.GameSystems;
using pellaNo.Objects;

namespace pellaNo
{
    [Serializable]
    public class VariableTableInfo
    {
        public string jsonFolder;
        public string jsonFile;
        /// <summary>
        /// Passed to gtListManager.Init as its category limit.
        /// </summary>
        public int maxListCategories;

        public VariableTableInfo()
        {
            jsonFolder = "GameContent/Lists";
            jsonFile = "lists";
            maxListCategories = 1024;
        }
    }

    public static class gtVariableTable
    {
        [Serializable]
        public class SSaveData : StarSaveManager.ProtoSave
        {
            /// <summary>
            /// Live values, keyed by the hashed variable name.
            /// </summary>
            public gtHashTable<int> Values;
            /// <summary>
            /// Save reuses this object and Load replaces it; it is only a staging form of Values.
            /// </summary>
            PlayerSave.VariableTable saveData = new PlayerSave.VariableTable();

            public SSaveData() : base()
            {
                Values = new gtHashTable<int>();
            }

            /// <summary>
            /// Runs the outer OnPreSave hook, rebuilds the serializable table from Values,
            /// serializes it into m before the base class writes its own part, then runs
            /// OnPostSave; values changed in OnPreSave are therefore included.
            /// </summary>
            public override void Save(ref MemoryStream m)
            {
                if (OnPreSave != null)
                {
                    OnPreSave();
                }

                //convert variable table to a serializable form and save
                saveData.VarTable.Clear();
                foreach (System.Collections.DictionaryEntry item in Values)
                {
                    PlayerSave.IntIntPair addVar = new PlayerSave.IntIntPair();
                    // DictionaryEntry exposes Key and Value as object, so both are cast back to
                    // int.
                    addVar.key = (int)item.Key;
                    addVar.value = (int)item.Value;
                    saveData.VarTable.Add(addVar);
                }

                StarProtoBufSerialization.PlayerSerializer.Serialize(m, saveData);

                base.Save(ref m);

                if (OnPostSave != null)
                {
                    OnPostSave();
                }
            }

            /// <summary>
            /// Values is not cleared first, so entries added before the load are kept alongside the
            /// loaded ones.
            /// </summary>
            public override void Load(MemoryStream m)
            {
                saveData = (PlayerSave.VariableTable)StarProtoBufSerialization.PlayerSerializer.Deserialize(m, saveData, typeof(PlayerSave.VariableTable));
                for (int i = 0; i < saveData.VarTable.Count; i++)
                {
                    Values.Add(saveData.VarTable[i].key, saveData.VarTable[i].value);
                }
            }
        };

        private static SSaveData saveData = null;
        private static gtListManager listManager;
        private static gtStringManager stringManager;

        public static Action OnPreSave;
        public static Action OnPostSave;

        public static gtListManager ListManager { get { return listManager; } }

        public static bool SilenceVarChangedEvent { get; set; }

        public static void Create(VariableTableInfo info)
        {
            // Without info, or with an empty file name, nothing is set up and the table stays
            // uninitialised.
            if (info == null || info.jsonFile == string.Empty)
            {
                return;
            }

            //only allow variables to get saved if the StarProtoBufSerialization is being used
            if (StarProtoBufSerialization.Exists())
            {
                // saveData exists only when the serializer does; otherwise IsInititialized stays
                // false and SetValue calls, including the one below, are ignored.
                saveData = new SSaveData();
                // Hands saveData to the serializer under these ids.
                StarProtoBufSerialization.Instance.RegisterAndLoadSaveData("SVSD", "SCENE_VARIABLES", saveData);
            }

            //Android.
            SetValue("xplatform_android", 1);

            listManager = new gtListManager();
            listManager.Init(info.jsonFolder, info.jsonFile, info.maxListCategories);

            // The string manager is fetched only in play mode, so outside it string lookups return
            // null or false.
            if (Application.isPlaying)
            {
                stringManager = gtScriptableObject<gtStringManager>.Instance;
            }

        }

        /// <summary>
        /// Builds an unregistered save table and the list and string managers, without the checks
        /// of Create; values set here are not handed to the serializer.
        /// </summary>
        public static void CreateTemp(VariableTableInfo info)
        {
            saveData = new SSaveData();

            listManager = new gtListManager();
            listManager.Init(info.jsonFolder, info.jsonFile, info.maxListCategories);

            if (Application.isPlaying)
            {
                stringManager = gtScriptableObject<gtStringManager>.Instance;
            }
        }

        public static bool IsInititialized()
        {
            return (saveData != null);
        }

        /// <summary>
        /// Missing keys read as 0, so a stored 0 and an absent key look the same; use ValueExists
        /// to tell them apart.
        /// </summary>
        public static int GetValue(int key)
        {
            if (ValueExists(key))
            {
                return saveData.Values[key];
            }
            return 0;
        }

        public static int GetValue(string key)
        {
            // Names are lowercased before hashing, so "Gold" and "gold" are the same variable.
            return GetValue(gtHelpers.Hash(key.ToLower()));
        }

        public static void SetValue(int key, int value)
        {
            if (saveData == null)
            {
                // gtSystemManager may have tried to set values before
                // any of this was even initialized...
                return;
            }

            saveData.markForSave = true;
            saveData.Values[key] = value;

            // Fire off an event for scripting.
            if (gtGameManager.instance != null && !SilenceVarChangedEvent)
            {
                // The event carries the hashed key, not the name, and is skipped while
                // SilenceVarChangedEvent is set or no game manager exists.
                gtGameManager.instance.Raise(new gtEvent(EVariableTable_Type.VariableChanged, key));
            }
        }

        public static void SetValue(string key, int value)
        {
            SetValue(gtHelpers.Hash(key.ToLower()), value);
        }

        public static bool ValueExists(string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                return false;
            }
            return ValueExists(gtHelpers.Hash(key.ToLower()));
        }

        public static bool ValueExists(int key)
        {
            if (saveData != null && saveData.Values != null)
            {
                return saveData.Values.ContainsKey(key);
            }
            return false;
        }

        public static bool StringExists(string stringValue)
        {
            if (stringManager != null)
            {
                return stringManager.ContainsKey(stringValue);
            }
            return false;
        }



        public static String GetString(int key)
        {
            if (stringManager != null)
            {
                return stringManager[key];
            }
            return null;
        }

        public static String GetString(string key)
        {
            // Unlike the value methods, this hashes the string key as given, without lowercasing.
            return GetString(gtHelpers.Hash(key));
        }

        public static String GetStringWithFailedLoc(string key)
        {
            if (string.IsNullOrEmpty(key))
                return string.Empty;

            // The exact key is tried first, then its lowercase form; if both give nothing, the key
            // itself is returned, so "Menu_Title" with no entry shows as Menu_Title.
            String stringValue = GetString(gtHelpers.Hash(key));

            if (string.IsNullOrEmpty(stringValue))
            {
                // look for lowercase key
                stringValue = GetString(gtHelpers.Hash(key.ToLower()));
                if (string.IsNullOrEmpty(stringValue))
                    return string.Format("{0}", key);
            }
            return stringValue;
        }

        public static void SetString(int key, string value)
        {
            if (stringManager != null)
            {
                stringManager.AddString(key, value);
            }
        }

        public static void SetString(string key, string value)
        {
            // Passes the name straight to AddString, with no hashing here.
            if (stringManager != null)
            {
                stringManager.AddString(key, value);
            }
        }

        public static void RemoveString(int key)
        {
            if (stringManager != null)
            {
                stringManager.RemoveString(key);
            }
        }

        public static void RemoveString(string key)
        {
            RemoveString(gtHelpers.Hash(key));
        }

        public static void RemoveValue(int key)
        {
            saveData.markForSave = true;
            saveData.Values.Remove(key);

        }

        public static void RemoveValue(string key)
        {
            RemoveValue(gtHelpers.Hash(key.ToLower()));
        }



        public static string FillInString(this string src)
        {
            return DoStringFillIn(src);
        }

        /// <summary>
        /// The id of a name, as gtHelpers.Hash gives it: "quest_file".Hash().
        /// </summary>
        public static int Hash(this string text)
        {
            return gtHelpers.Hash(text);
        }

        static string GetString_WithNullReturn(int key)
        {
            // Checks ContainsKey first, so an absent key yields null.
            if (stringManager == null || !stringManager.ContainsKey(key))
            {
                return (null);
            }

            return stringManager[key];


        }


        //Fills in any string variables preceeded by '%' recursively.
        //Fills in any string or list variables preceeded by '%@'
        static string DoStringFillIn(string src)
        {
            if (string.IsNullOrEmpty(src))
            {
                return string.Empty;
            }

            string output = src;
            int prefixIndex = output.IndexOf('%');

            if (prefixIndex != -1)
            {
                StringBuilder sb = new StringBuilder(output);
                //Check for duplicate prefix
                if (prefixIndex + 1 < sb.Length && sb[prefixIndex + 1] == '%')
                {
                    // remove dup prefix "%%"
                    sb.Remove(prefixIndex, 1);
                    // Example: "50%% of %x%" keeps "50%" and expands only " of %x%", so the
                    // literal percent sign is never read as the start of a token.
                    return sb.ToString(0, prefixIndex + 1) + DoStringFillIn(sb.ToString(prefixIndex + 1, sb.Length - prefixIndex - 1));
                }

                // With no closing '%', the text is returned unchanged.
                int suffixIndex = sb.ToString().IndexOf('%', prefixIndex + 1);

                if (suffixIndex != -1)
                {
                    // A doubled closing "%%" loses one sign, so "%a%%b" ends as the value of a
                    // followed by b.
                    if (suffixIndex + 1 < sb.Length && sb[suffixIndex + 1] == '%')
                    {
                        // remove dup prefix "%%"
                        sb.Remove(suffixIndex, 1);
                    }
                    string varName = null;
                    String val = null;

                    if (sb[prefixIndex + 1] == '@') //Search for a list
                    {
                        // '#' is searched for after the prefix; one beyond the closing '%' is
                        // not treated as an index marker.
                        int addlOffset = sb.ToString().IndexOf('#', prefixIndex + 1);
                        if (addlOffset != -1 && addlOffset < suffixIndex)
                        {
                            // Example: "%@colors#2%" gives varName colors and index 2, and the
                            // list's item at that index replaces the token; the text after '#'
                            // must parse as an int or int.Parse throws.
                            varName = sb.ToString(prefixIndex + 2, addlOffset - prefixIndex - 2);
                            string temp = sb.ToString(addlOffset + 1, suffixIndex - addlOffset - 1);
                            int index = int.Parse(temp);
                            //Fill the list's item into the output                               
                            if (listManager != null)
                            {
                                val = listManager.GetItemAtIndex(gtHelpers.Hash(varName), index);
                            }
                        }
                        else
                        {
                            // Without '#', as in "%@colors%", a random item of the list is used.
                            varName = sb.ToString(prefixIndex + 2, suffixIndex - prefixIndex - 2);
                            if (listManager != null)
                            {
                                val = listManager.GetRandomItem(gtHelpers.Hash(varName));
                            }
                        }
                    }
                    else  //Search for a string
                    {
                        if (sb.ToString(prefixIndex + 1, suffixIndex - prefixIndex - 1) == "he_she")
                        {
                            // he_she and him_her choose a gender string from the player info and
                            // leave varName null.
                            val = GetString_WithNullReturn(StarPlayerInfo.Instance.m_isBoy ? gtHelpers.Hash("gender_he") : gtHelpers.Hash("gender_she"));
                        }
                        else if (sb.ToString(prefixIndex + 1, suffixIndex - prefixIndex - 1) == "him_her")
                        {
                            val = GetString_WithNullReturn(StarPlayerInfo.Instance.m_isBoy ? gtHelpers.Hash("gender_him") : gtHelpers.Hash("gender_her"));
                        }
                        else
                        {
                            varName = sb.ToString(prefixIndex + 1, suffixIndex - prefixIndex - 1);
                            val = GetString_WithNullReturn(gtHelpers.Hash(varName));
                        }
                    }

                    // Only the gender tokens leave varName null, so a missing gender string
                    // returns the text with its token still in place.
                    if (varName == null && val == null)
                    {
                        //Found only a prefix without an actual variable between the prefix and suffix.
                        return output;
                    }

                    //Could not find variable. Set the variable to the fallback and continue.
                    if (string.IsNullOrEmpty(val))
                    {
                        // A missing or empty value falls back to the "fallback_" string for that
                        // name, then to a visible >>name:NULL<< marker.
                        val = (stringManager != null) ? stringManager.GetString("fallback_" + varName) : null;
                        val = (val != null) ? val : string.Format(">>{0}:NULL<<", varName);
                    }

                    sb.Remove(prefixIndex, suffixIndex - prefixIndex + 1);
                    sb.Insert(prefixIndex, val);
                    output = sb.ToString();
                    // The recursion restarts from the beginning, so tokens inside an inserted
                    // value are expanded too. Example: "Hi %name%" with name set to Sam has prefix
                    // 3 and suffix 8; those six characters become Sam, giving "Hi Sam", which has
                    // no '%' left.
                    output = DoStringFillIn(output);
                }
            }

            return output;
        }


        public static void setString(QuestEventData eventData)
        {
            // eventParams[0] is the target key and eventParams[1] the text, which is filled in
            // before it is stored.
            SetString(eventData.eventParams[0], FillInString(eventData.eventParams[1]));
        }
    }


}
