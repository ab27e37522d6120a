// Stands in for the Unity engine's assets: TextAsset, Resources (files under a folder the host sets
// with Resources.SetFolder; default <Application.dataPath>/Resources) and AssetBundle (a zip file,
// or a plain folder, whose entries are the assets: "assets/<path>.<ext>", names lower-cased).
// Text files come back as TextAsset, .png/.jpg as Texture2D or Sprite, .wav as AudioClip, .asset files
// as the ScriptableObject they hold (JSON of its serialized fields, SerializedJson); prefabs are not in
// this form: one loads only when the host or a test has set an object for it (Resources.SetPrefab).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly byte[] data;

        internal TextAsset(byte[] data)
        {
            this.data = data;
        }

        public string text
        {
            get
            {
                if (data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF)
                    return Encoding.UTF8.GetString(data, 3, data.Length - 3);
                return Encoding.UTF8.GetString(data);
            }
        }

        public byte[] bytes { get { return data; } }

        public override string ToString()
        {
            return text;
        }
    }

    // Turns the bytes of a file into the asset type asked for.
    internal static class AssetFiles
    {
        internal static readonly string[] TextExtensions = { ".txt", ".json", ".csv", ".bytes", ".xml", ".html", ".htm", ".yaml", ".fnt", "" };
        internal static readonly string[] ImageExtensions = { ".png", ".jpg", ".jpeg" };
        internal static readonly string[] AudioExtensions = { ".wav" };

        internal static bool IsImage(string ext) { return Array.IndexOf(ImageExtensions, ext.ToLowerInvariant()) >= 0; }
        internal static bool IsAudio(string ext) { return Array.IndexOf(AudioExtensions, ext.ToLowerInvariant()) >= 0; }
        internal static bool IsText(string ext) { return Array.IndexOf(TextExtensions, ext.ToLowerInvariant()) >= 0; }

        // The asset a file gives for the requested type (null when it gives none).
        internal static Object Make(string fileName, byte[] bytes, Type type)
        {
            string ext = Path.GetExtension(fileName);
            string name = Path.GetFileNameWithoutExtension(fileName);
            Object asset = null;
            if (ext.ToLowerInvariant() == ".asset")
            {
                if (type != null && !typeof(ScriptableObject).IsAssignableFrom(type) && !type.IsAssignableFrom(typeof(ScriptableObject)))
                    return null;
                asset = SerializedJson.Read(type != null && typeof(ScriptableObject).IsAssignableFrom(type) ? type : null, bytes);
                if (asset != null && asset.name == "")
                    asset.name = name;
                return asset;
            }
            if (IsImage(ext))
            {
                Texture2D tex = new Texture2D(2, 2);
                tex.LoadImage(bytes);
                tex.name = name;
                if (type == typeof(Sprite))
                    asset = Sprite.Create(tex);
                else
                    asset = tex;
            }
            else if (IsAudio(ext))
            {
                asset = AudioClip.FromFileBytes(name, bytes, AudioType.WAV);
            }
            else if (IsText(ext) || type == typeof(TextAsset))
            {
                asset = new TextAsset(bytes);
            }
            if (asset == null)
                return null;
            asset.name = name;
            if (type != null && !type.IsInstanceOfType(asset))
            {
                if (type == typeof(TextAsset))
                {
                    TextAsset ta = new TextAsset(bytes);
                    ta.name = name;
                    return ta;
                }
                return null;
            }
            return asset;
        }
    }

    public sealed class Resources
    {
        static string folder;
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

        // Where Resources.Load reads from: Load("CSV/level_data") reads <folder>/CSV/level_data.<ext>.
        public static void SetFolder(string path)
        {
            folder = Path.GetFullPath(path);
            loaded.Clear();
        }

        static string Folder
        {
            get { return folder ?? Path.Combine(Application.dataPath, "Resources"); }
        }

        static string FindFile(string path, Type type)
        {
            string basePath = Path.Combine(Folder, path.Replace('\\', '/'));
            string dir = Path.GetDirectoryName(basePath);
            if (!Directory.Exists(dir))
                return null;
            string stem = Path.GetFileName(basePath);
            foreach (string file in Directory.GetFiles(dir))
            {
                string fileName = Path.GetFileName(file);
                if (fileName == stem || Path.GetFileNameWithoutExtension(fileName) == stem)
                {
                    string ext = Path.GetExtension(fileName);
                    if (ext == ".meta")
                        continue;
                    if (type == typeof(Sprite) || type == typeof(Texture2D) || type == typeof(Texture))
                    {
                        if (!AssetFiles.IsImage(ext))
                            continue;
                    }
                    return file;
                }
            }
            return null;
        }

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static T Load<T>(string path) where T : Object
        {
            return (T)Load(path, typeof(T));
        }

        // Prefabs are not written as files: the host or a test makes the object a prefab holds (kept
        // inactive, so that only its copies wake) and sets it here under the prefab's Resources path,
        // where Load finds it as a GameObject. Null takes it away.
        public static void SetPrefab(string path, GameObject prefab)
        {
            if (prefab == null)
                prefabs.Remove(path);
            else
                prefabs[path] = prefab;
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (path == null)
                return null;
            GameObject prefab;
            if (prefabs.TryGetValue(path, out prefab) && prefab && systemTypeInstance.IsAssignableFrom(typeof(GameObject)))
                return prefab;
            string key = systemTypeInstance.FullName + ":" + path;
            Object cached;
            if (loaded.TryGetValue(key, out cached) && cached)
                return cached;
            string file = FindFile(path, systemTypeInstance);
            if (file == null)
                return null;
            Object asset = AssetFiles.Make(file, File.ReadAllBytes(file), systemTypeInstance == typeof(Object) ? null : systemTypeInstance);
            if (asset != null)
                loaded[key] = asset;
            return asset;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            List<T> list = new List<T>();
            foreach (Object o in LoadAll(path, typeof(T)))
                list.Add((T)o);
            return list.ToArray();
        }

        static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            List<Object> list = new List<Object>();
            string dir = Path.Combine(Folder, path.Replace('\\', '/'));
            if (Directory.Exists(dir))
            {
                List<string> files = new List<string>(Directory.GetFiles(dir, "*", SearchOption.AllDirectories));
                files.Sort(StringComparer.Ordinal);
                foreach (string file in files)
                {
                    if (file.EndsWith(".meta"))
                        continue;
                    string rel = Path.GetRelativePath(Folder, file).Replace('\\', '/');
                    string relStem = Path.Combine(Path.GetDirectoryName(rel), Path.GetFileNameWithoutExtension(rel)).Replace('\\', '/');
                    Object o = Load(relStem, systemTypeInstance);
                    if (o != null && !list.Contains(o))
                        list.Add(o);
                }
            }
            else
            {
                Object single = Load(path, systemTypeInstance);
                if (single != null)
                    list.Add(single);
            }
            return list.ToArray();
        }

        public static void UnloadAsset(Object assetToUnload)
        {
            foreach (KeyValuePair<string, Object> p in new List<KeyValuePair<string, Object>>(loaded))
                if (ReferenceEquals(p.Value, assetToUnload))
                    loaded.Remove(p.Key);
        }

        /// <summary>
        /// This returns an operation that is already done and frees nothing, unlike Unity, which
        /// unloads the assets that are no longer referenced.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets()
        {
            AsyncOperation op = new AsyncOperation();
            op.SetDone();
            return op;
        }

        public static Object GetBuiltinResource(Type type, string path)
        {
            // This gives a new, empty Font named after the path's file name, not Unity's built-in
            // font asset, and each call makes another.
            if (type == typeof(Font))
            {
                Font font = new Font();
                font.name = Path.GetFileNameWithoutExtension(path);
                return font;
            }
            return Load(path, type);
        }
    }

    public sealed class AssetBundle : Object
    {
        // entry name (lower case, '/' separated) -> bytes
        readonly Dictionary<string, byte[]> entries = new Dictionary<string, byte[]>();
        readonly List<Object> madeAssets = new List<Object>();

        AssetBundle()
        {
        }

        // A zip file, or a folder, of asset files.
        public static AssetBundle LoadFromFile(string path)
        {
            return LoadFromFile(path, 0);
        }

        /// <summary>
        /// The crc argument is ignored here, while Unity checks a nonzero crc against the bundle
        /// and fails the load on a mismatch.
        /// </summary>
        public static AssetBundle LoadFromFile(string path, uint crc)
        {
            if (Directory.Exists(path))
            {
                AssetBundle b = new AssetBundle();
                b.name = Path.GetFileName(path);
                foreach (string file in Directory.GetFiles(path, "*", SearchOption.AllDirectories))
                    b.entries[Path.GetRelativePath(path, file).Replace('\\', '/').ToLowerInvariant()] = File.ReadAllBytes(file);
                return b;
            }
            if (!File.Exists(path))
            {
                Debug.LogError("Unable to open archive file: " + path);
                return null;
            }
            AssetBundle bundle = LoadFromMemory(File.ReadAllBytes(path), crc);
            if (bundle != null)
                bundle.name = Path.GetFileName(path);
            return bundle;
        }

        public static AssetBundle LoadFromMemory(byte[] binary)
        {
            return LoadFromMemory(binary, 0);
        }

        /// <summary>
        /// Here, too, the crc is ignored rather than checked as Unity does.
        /// </summary>
        public static AssetBundle LoadFromMemory(byte[] binary, uint crc)
        {
            try
            {
                AssetBundle b = new AssetBundle();
                using (ZipArchive zip = new ZipArchive(new MemoryStream(binary), ZipArchiveMode.Read))
                {
                    foreach (ZipArchiveEntry e in zip.Entries)
                    {
                        if (e.FullName.EndsWith("/"))
                            continue;
                        MemoryStream ms = new MemoryStream();
                        using (Stream s = e.Open())
                            s.CopyTo(ms);
                        b.entries[e.FullName.Replace('\\', '/').ToLowerInvariant()] = ms.ToArray();
                    }
                }
                return b;
            }
            catch (InvalidDataException)
            {
                Debug.LogError("Failed to decompress data for the AssetBundle 'Memory'.");
                return null;
            }
        }

        public string[] GetAllAssetNames()
        {
            List<string> names = new List<string>(entries.Keys);
            names.Sort(StringComparer.Ordinal);
            return names.ToArray();
        }

        // By full entry name, or by file name with or without extension (case ignored).
        string FindEntry(string name)
        {
            if (name == null)
                return null;
            string n = name.Replace('\\', '/').ToLowerInvariant();
            if (entries.ContainsKey(n))
                return n;
            foreach (string key in GetAllAssetNames())
            {
                string file = Path.GetFileName(key);
                if (file == n || Path.GetFileNameWithoutExtension(key) == n || key.EndsWith("/" + n) || Path.ChangeExtension(key, null) == n
                    || Path.ChangeExtension(key, null).EndsWith("/" + n))
                    return key;
            }
            return null;
        }

        Object Make(string key, Type type)
        {
            Object asset = AssetFiles.Make(key, entries[key], type == typeof(Object) ? null : type);
            if (asset != null)
                madeAssets.Add(asset);
            return asset;
        }

        public Object LoadAsset(string name)
        {
            return LoadAsset(name, typeof(Object));
        }

        public T LoadAsset<T>(string name) where T : Object
        {
            return (T)LoadAsset(name, typeof(T));
        }

        Object LoadAsset(string name, Type type)
        {
            string key = FindEntry(name);
            return key == null ? null : Make(key, type);
        }

        public Object[] LoadAssetWithSubAssets(string name)
        {
            return LoadAssetWithSubAssets(name, typeof(Object));
        }

        public T[] LoadAssetWithSubAssets<T>(string name) where T : Object
        {
            List<T> list = new List<T>();
            foreach (Object o in LoadAssetWithSubAssets(name, typeof(T)))
                list.Add((T)o);
            return list.ToArray();
        }

        /// <summary>
        /// This gives only the main asset and never its sub-assets, unlike Unity, which also
        /// returns objects such as the sprites inside a texture.
        /// </summary>
        Object[] LoadAssetWithSubAssets(string name, Type type)
        {
            Object o = LoadAsset(name, type);
            return o == null ? new Object[0] : new Object[] { o };
        }

        public T[] LoadAllAssets<T>() where T : Object
        {
            List<T> list = new List<T>();
            foreach (Object o in LoadAllAssets(typeof(T)))
                list.Add((T)o);
            return list.ToArray();
        }

        Object[] LoadAllAssets(Type type)
        {
            List<Object> list = new List<Object>();
            foreach (string key in GetAllAssetNames())
            {
                Object o = Make(key, type);
                if (o != null)
                    list.Add(o);
            }
            return list.ToArray();
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects)
                foreach (Object o in madeAssets)
                    o.destroyed = true;
            madeAssets.Clear();
            entries.Clear();
            destroyed = true;
        }
    }

    // Version hash of an asset bundle: 128 bits written as 32 hex digits.
    [Serializable]
    public struct Hash128
    {
        uint u32_0, u32_1, u32_2, u32_3;

        Hash128(uint u32_0, uint u32_1, uint u32_2, uint u32_3)
        {
            this.u32_0 = u32_0;
            this.u32_1 = u32_1;
            this.u32_2 = u32_2;
            this.u32_3 = u32_3;
        }

        public static Hash128 Parse(string hashString)
        {
            string s = (hashString ?? "").PadRight(32, '0');
            uint[] parts = new uint[4];
            for (int i = 0; i < 4; i++)
            {
                uint v;
                uint.TryParse(s.Substring(i * 8, 8), System.Globalization.NumberStyles.HexNumber, null, out v);
                parts[i] = v;
            }
            return new Hash128(parts[0], parts[1], parts[2], parts[3]);
        }

        public override string ToString()
        {
            return string.Format("{0:x8}{1:x8}{2:x8}{3:x8}", u32_0, u32_1, u32_2, u32_3);
        }
    }

    // The engine's download cache for asset bundles (WWW.LoadFromCacheOrDownload): files under
    // <Application.temporaryCachePath>/AssetBundles, one per url and version.
    public sealed class Caching
    {
        /// <summary>
        /// These are plain stored values, so no disk limit or compression is applied, while Unity's
        /// Caching enforces the space limit and compresses cached bundles.
        /// </summary>
        public static long maximumAvailableDiskSpace { get; set; } = 4L * 1024 * 1024 * 1024;
        public static bool compressionEnabled { get; set; } = true;

        static string Folder
        {
            get { return Path.Combine(Application.temporaryCachePath, "AssetBundles"); }
        }

        internal static string FileFor(string url, string version)
        {
            string key = Convert.ToBase64String(Encoding.UTF8.GetBytes(url ?? "")).Replace('/', '_').Replace('+', '-');
            if (key.Length > 120)
                key = key.Substring(key.Length - 120);
            return Path.Combine(Folder, key + "." + version);
        }
    }
}
