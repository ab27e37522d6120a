/*
 * Tracks loaded Unity AssetBundles in static tables keyed by url followed by the version number.
 * AddBundle sends urls containing ".unitylevel" to a level table. Other bundles go to an asset
 * table, plus a key list that is reordered by version, highest first. LoadFile and LoadSubAssets
 * walk that list, so the highest-version bundle holding the asset answers. HasBundle, Unload and
 * UnloadAll rebuild the same key and look in both tables. gtPackFile is a separate name-to-object
 * lookup over a fixed object array.
 */
namespace pellaNo.Manager
{
    using pellaNo.IO;
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// Immutable url/version pair used to build the table key.
    /// </summary>
    public class gtBundleDef
    {
        public gtBundleDef(string in_url, Int32 in_version)
        {
            url = in_url;
            version = in_version;
        }
        public string url { get; private set; }
        public Int32 version { get; private set; }
    }

    public class AssetBundleRef
    {
        public string url;
        public Int32 version;
        public AssetBundle assetBundle;
    }

    public class LevelBundleRef
    {
        public string url;
        public Int32 version;
        public AssetBundle assetBundle;
    }


    public static class AssetBundleManager
    {
        public class gtPackFile
        {
            /// <summary>
            /// Names are indexed once: objects with empty names are skipped, and for repeated names
            /// the first object keeps the slot.
            /// </summary>
            public gtPackFile(UnityEngine.Object[] objList)
            {
                m_objectReferences = objList;
                m_objectList = new Dictionary<string, UnityEngine.Object>();
                for (int i = 0; i < m_objectReferences.Length; i++)
                {
                    if (!string.IsNullOrEmpty(m_objectReferences[i].name) && !m_objectList.ContainsKey(m_objectReferences[i].name))
                    {
                        m_objectList.Add(m_objectReferences[i].name, m_objectReferences[i]);
                    }
                }
            }
            public T Load<T>(string name) where T : UnityEngine.Object
            {
                // Missing names give null; an object stored under the name that is not a T makes
                // the cast throw.
                return m_objectList.ContainsKey(name) ? (T)m_objectList[name] : null;
            }
            public void Unload(bool unloadAllLoadedObjects = false)
            {
                // Drops the array and the name table, so every later Load returns null.
                m_objectReferences = null;
                m_objectList.Clear();
            }

            UnityEngine.Object[] m_objectReferences;
            Dictionary<string, UnityEngine.Object> m_objectList;
        }

        /// <summary>
        /// Regular bundles by key, such as "a/b" at version 12 giving "a/b12".
        /// </summary>
        static Dictionary<string, AssetBundleRef> m_loadedAssetBundles = new Dictionary<string, AssetBundleRef>();

        /// <summary>
        /// The same keys as m_loadedAssetBundles, kept ordered by version, highest first; the load
        /// methods search this list.
        /// </summary>
        static List<string> m_keyList = new List<string>();

        /// <summary>
        /// Bundles whose url contains ".unitylevel", kept out of the key list and so never searched
        /// by the load methods.
        /// </summary>
        static Dictionary<string, LevelBundleRef> m_levelpacks = new Dictionary<string, LevelBundleRef>();

        public static bool HasBundle(string url, int version)
        {
            string key = url + version.ToString();
            // Looks in both tables, since the url decides which table a bundle went into.
            return (m_loadedAssetBundles.ContainsKey(key) || m_levelpacks.ContainsKey(key));
        }

        public static void AddBundle(gtBundleDef bundleDef, AssetBundle bundle)
        {
            string key = bundleDef.url + bundleDef.version.ToString();

            if (!bundleDef.url.Contains(".unitylevel"))
            {
                // A key already present is ignored, and the new bundle is not stored.
                if (!m_loadedAssetBundles.ContainsKey(key))
                {
                    AssetBundleRef abRef = new AssetBundleRef();
                    abRef.url = bundleDef.url;
                    abRef.version = bundleDef.version;
                    abRef.assetBundle = bundle;
                    m_loadedAssetBundles.Add(key, abRef);

                    m_keyList.Add(key);

                    if (m_keyList.Count > 1)
                    {
                        // Comparing every pair and swapping when the j entry's version is lower
                        // leaves versions in descending order. For example, keys with versions [1,
                        // 2] become [2, 1].
                        for (int i = 0; i < m_keyList.Count; i++)
                        {
                            string secondKey = m_keyList[i];
                            for (int j = 0; j < m_keyList.Count; j++)
                            {
                                string firstKey = m_keyList[j];

                                if (m_loadedAssetBundles[firstKey].version < m_loadedAssetBundles[secondKey].version)
                                {
                                    m_keyList[i] = firstKey;
                                    m_keyList[j] = secondKey;
                                    secondKey = firstKey;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                if (!m_levelpacks.ContainsKey(key))
                {
                    LevelBundleRef levelRef = new LevelBundleRef();
                    levelRef.url = bundleDef.url;
                    levelRef.version = bundleDef.version;
                    levelRef.assetBundle = bundle;

                    m_levelpacks.Add(key, levelRef);
                }
            }
        }

        public static void UnloadAll()
        {
            for (int i = 0; i < m_keyList.Count; i++)
            {
                // Unload(true) also destroys the objects loaded from each bundle.
                m_loadedAssetBundles[m_keyList[i]].assetBundle.Unload(true);
            }
            m_keyList.Clear();
            m_loadedAssetBundles.Clear();

            foreach (var level in m_levelpacks.Values)
            {
                level.assetBundle.Unload(true);
            }
            m_levelpacks.Clear();
        }

        public static void Unload(string url, int version, bool destroyAllObjects)
        {
            var key = url + version.ToString();

            AssetBundleRef bundleRef;
            //try to remove from regular asset bundle 
            if (m_loadedAssetBundles.TryGetValue(key, out bundleRef))
            {
                bundleRef.assetBundle.Unload(destroyAllObjects);
                bundleRef.assetBundle = null;

                m_loadedAssetBundles.Remove(key);
                m_keyList.Remove(key);
            }
            else
            {
                LevelBundleRef levelRef;
                //try to remove from level asset bundle 
                if (m_levelpacks.TryGetValue(key, out levelRef))
                {
                    levelRef.assetBundle.Unload(destroyAllObjects);
                    levelRef.assetBundle = null;

                    m_levelpacks.Remove(key);
                }
            }
        }
        public static T LoadFile<T>(string name) where T : UnityEngine.Object
        {
            T res = null;

            //search bundle list by buindlebundle
            for (int i = 0; i < m_keyList.Count; i++)
            {
                // Only assets of type T with that name are considered.
                res = m_loadedAssetBundles[m_keyList[i]].assetBundle.LoadAsset<T>(name);
                if (res != null)
                {
                    break;
                }
            }

            return res;
        }
        public static T[] LoadSubAssets<T>(string name) where T : UnityEngine.Object
        {
            T[] res = null;

            for (int i = 0; i < m_keyList.Count; i++)
            {
                // A non-null result ends the search, even if it is empty. Only sub assets of
                // type T are returned.
                res = m_loadedAssetBundles[m_keyList[i]].assetBundle.LoadAssetWithSubAssets<T>(name);
                if (res != null)
                {
                    break;
                }
            }

            return res;
        }
    }
}
