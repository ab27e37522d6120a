/*
 * Reads container files whose header lists entries of name hash, offset and size, each slice being
 * a complete AssetBundle. A container is built either from a cached file path or from downloaded
 * bytes, which are also written under persistentDataPath/CacheObjects/<name>/<crc>/<name>. Both
 * ways put the header into one static map shared by all containers and keep a read stream open on
 * the file. A lookup by hash then reads the slice under a lock, loads it as a bundle from memory,
 * takes one asset and unloads the bundle.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

public class StarCacheableObject
{
    /// <summary>
    /// Location of one entry: the owning container and the byte range starting at fileAddress; for
    /// example, 100 and 50 mean bytes 100 to 149.
    /// </summary>
    public class StarCacheAssetInfo
    {
        public StarCacheableObject cachefile;
        public int fileAddress;
        public int fileSize;

        public StarCacheAssetInfo()
        { }

        public StarCacheAssetInfo(StarCacheableObject _cachefile, int _fileAddress, int _fileSize)
        {
            cachefile = _cachefile;
            fileAddress = _fileAddress;
            fileSize = _fileSize;
        }

        public T LoadAssetFromBundle<T>(string _filename) where T : UnityEngine.Object
        {
            return cachefile.LoadCacheAssetBundle<T>(this, _filename);
        }
    }
    /// <summary>
    /// Static, so entries from every open container share one hash space; when two containers list
    /// the same hash, the one registered first wins until Close removes it.
    /// </summary>
    private static Dictionary<int, StarCacheAssetInfo> fileMap = new Dictionary<int, StarCacheAssetInfo>();

    private FileStream fs;
    private string containerName = string.Empty;
    private string filePath = string.Empty;
    private string crc = string.Empty;

    private readonly object fsLock = new object();

    public string ContainerName
    {
        get { return containerName; }
    }

    public static void ClearMap()
    {
        fileMap.Clear();
    }

    public static void Init()
    {
        fileMap.Clear();
    }

    public static bool DoesCacheObjectExist(int fileNameHash)
    {
        return fileMap.ContainsKey(fileNameHash);
    }

    public static T LoadCacheObjectAssetBundle<T>(string assetName, int fileNameHash) where T : UnityEngine.Object
    {
        return fileMap[fileNameHash].LoadAssetFromBundle<T>(assetName);
    }

    public StarCacheableObject(string _containerName, string _crc, string _filePath)
    {
        containerName = _containerName;
        filePath = _filePath.Replace("file://", string.Empty).Replace("jar:",string.Empty);
        crc = _crc;

        // The header is parsed from a temporary stream that is disposed afterwards;
        // loadFilestreamPtr then opens the long-lived stream used for slice reads.
        using (FileStream s = new FileStream(filePath, FileMode.Open, FileAccess.Read))
        {
            loadMemoryMap(s);
        }

        loadFilestreamPtr();
    }
    
    public StarCacheableObject(string _containerName, string _crc, byte[] fileData)
    {
        containerName = _containerName;
        crc = _crc;
        filePath = StarGameManager.Instance.persistentDataPath + "/CacheObjects/" + containerName + "/" + crc + "/" + containerName;

        // The header is parsed from memory before the bytes are written to disk, and the read
        // stream is opened on the written file afterwards.
        Stream s = new MemoryStream(fileData);
        loadMemoryMap(s);

        SaveToCache(fileData);

        loadFilestreamPtr();
    }

    ~StarCacheableObject()
    {
        // Closes the stream for containers that were dropped without Close.
        if (fs != null)
        {
            fs.Close();
        }
    }

    /// <summary>
    /// Drops the entries this container registered and closes its read stream, so the container
    /// can be opened and registered again.
    /// </summary>
    public void Close()
    {
        foreach (int fileNameHash in new List<int>(fileMap.Keys))
        {
            if (fileMap[fileNameHash].cachefile == this)
            {
                fileMap.Remove(fileNameHash);
            }
        }

        if (fs != null)
        {
            fs.Close();
        }
    }

    private bool ObjectHasError()
    {
        if (fs == null)
        {
            return true;
        }

        if (fs.Length == 0)
        {
            return true;
        }
        return false;
    }

    public static string GetCacheBundlePath(string _containerName, string _crc)
    {
        return StarGameManager.Instance.persistentDataPath + "/CacheObjects/" + _containerName + "/" + _crc + "/" + _containerName;
    }

    public static bool DoesCacheBundleExist(string _containerName, string _crc)
    {
        if (Directory.Exists(StarGameManager.Instance.persistentDataPath + "/CacheObjects/" + _containerName))
        {
            if (Directory.Exists(StarGameManager.Instance.persistentDataPath + "/CacheObjects/" + _containerName + "/" + _crc) && File.Exists(StarGameManager.Instance.persistentDataPath + "/CacheObjects/" + _containerName + "/" + _crc + "/" + _containerName))
            {
                return true;
            }
            return false;
        }
        return false;
    }

    public void loadFilestreamPtr()
    {
        // Keeps an existing readable stream; after Close, CanRead is false, so the next call opens
        // a new one.
        if (fs != null && fs.CanRead)
        {
            return;
        }

        fs = new FileStream(filePath, FileMode.Open, FileAccess.Read);
    }

    private void loadMemoryMap(Stream stream)
    {
        if (stream == null || stream.Length == 0)
        {
            return; 
        }
        try
        {
            long streamLength = stream.Length;
            using (BinaryReader b = new BinaryReader(stream))
            {
                // The layout is read with BinaryReader, so every value is a little-endian Int32: a
                // count, then that many triples of hash, offset and size. For example, a count of
                // 2 gives a 4 + 2 × 12 = 28 byte header. Entries with a negative value or a range
                // past the stream end are skipped. A truncated header throws, is logged, and keeps
                // the entries read so far. Disposing the reader also closes the given stream.
                Int32 numOfObj = b.ReadInt32();

                for (int i = 0; i < numOfObj; i++)
                {
                    int fileNameHash = b.ReadInt32();
                    int fileAddress = b.ReadInt32();
                    int fileSize = b.ReadInt32();

                    if (fileAddress < 0 || fileSize < 0 || (long)fileAddress + fileSize > streamLength)
                    {
                        continue;
                    }

                    StarCacheAssetInfo assetInfo = new StarCacheAssetInfo(this, fileAddress, fileSize);

                    if (!fileMap.ContainsKey(fileNameHash))
                    {
                        fileMap.Add(fileNameHash, assetInfo);
                    }
                }
            }
        }
        catch (System.Exception e)
        {
            string sout = e.Message;
            Debug.LogException(new Exception("Failed loading memory map of " + containerName + "\n" + e.Message));
        }
    }

    public int SaveToCache( byte[] fileData)
    {
		// An existing container folder returns 1 without writing only when its crc subfolder holds
		// "<name>.bin"; otherwise the whole folder, copies for other crc values included, is
		// deleted outside the try, so a delete failure throws. The write then creates the crc
		// folder and stores the bytes at filePath; -1 means a logged write failure.
		if (Directory.Exists(StarGameManager.Instance.persistentDataPath + "/CacheObjects/" + containerName))
		{
			if (Directory.Exists(StarGameManager.Instance.persistentDataPath + "/CacheObjects/" + containerName + "/" + crc) && File.Exists(StarGameManager.Instance.persistentDataPath + "/CacheObjects/" + containerName + "/" + crc + "/" + containerName + ".bin"))
			{
				return 1;
			}
			else
			{
				System.IO.Directory.Delete(StarGameManager.Instance.persistentDataPath + "/CacheObjects/" + containerName, true);
			}
		} 

        try
        {
			System.IO.Directory.CreateDirectory(StarGameManager.Instance.persistentDataPath + "/CacheObjects/" + containerName + "/" + crc);
            System.IO.File.WriteAllBytes(filePath, fileData); 
            return 1;
        }
        catch (System.Exception e)
        {
            Debug.LogException(e);
            return -1;
        }
    }

    public T LoadCacheAssetBundle<T>(StarCacheAssetInfo info, string assetName) where T : UnityEngine.Object
    {
        AssetBundle bundle = null;
        try
        {
            // The range is checked again against the open stream, whose length may differ from the
            // one seen when the header was parsed.
            if (info.fileAddress < 0 || info.fileSize < 0 || (long)info.fileAddress + info.fileSize > fs.Length)
            {
                return null;
            }

            byte[] data = new byte[info.fileSize];

            // The lock keeps each Position change paired with its Read when several threads share
            // this stream.
            lock (fsLock)
            {
                fs.Position = info.fileAddress;
                int bytesRead = fs.Read(data, 0, info.fileSize);
            }

            // An empty CRC string loads without a CRC check; Unload(false) then frees the bundle
            // while the returned asset stays alive, whereas on an exception Unload(true) also
            // destroys anything loaded from it.
            bundle = StarAssetBundleManager.Instance.LoadAssetBundleFromBytes(data, string.Empty);
            if (bundle == null)
            {
                return null;
            }
            
            T t = bundle.LoadAsset<T>(assetName);
            bundle.Unload(false);

            return t;
        }
        catch (System.Exception)
        {
            if (bundle != null)
            {
                bundle.Unload(true);
            }

            return null;
        }
    }
}
