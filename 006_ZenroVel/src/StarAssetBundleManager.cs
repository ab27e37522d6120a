/*
 * Keeps a registry of bundle descriptions keyed by file name, fills it through
 * AddAvailableAssetBundle, and turns a name into a loaded AssetBundle through a chain of
 * coroutines. The public LoadAssetBundle looks up the description. The private overload lets only
 * one load of each entry run at a time and picks a source. The chosen loader either adds an entry
 * to the loaded-bundle map or, for cacheable entries, registers a StarCacheableObject container
 * instead. The synchronous getters read only from the loaded map, so a load must finish first,
 * while the callback coroutines load, extract and then unload non-persistent bundles themselves.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using pellaNo;

public class StarAssetBundleManager : MonoBehaviour
{
    /// <summary>
    /// Callback type the coroutine loaders invoke once they finish; it receives the loaded asset,
    /// the asset array or the caller's data, which is null when the bundle could not be loaded.
    /// </summary>
    public delegate void onAssetLoad(object data = null);

    /// <summary>
    /// Set by the first Awake and read through Instance; it stays null until such a component has
    /// awoken.
    /// </summary>
    protected static StarAssetBundleManager s_ABMInstance = null; // singleton
    public static StarAssetBundleManager Instance
    {
        get
        {
            if (s_ABMInstance == null)
            {
            }
            return s_ABMInstance;
        }
    }

	/// <summary>
	/// Containers opened for cacheable entries; the load path closes and drops those with the same
	/// container name before loading that name again.
	/// </summary>
	private List<StarCacheableObject> cacheableObjects = new List<StarCacheableObject>();
    /// <summary>
    /// Every bundle description announced so far, keyed by m_fileName; loads start only for names
    /// found here.
    /// </summary>
    private Dictionary < string, StarAssetBundleObject > m_availiableAssetBundles = new Dictionary<string, StarAssetBundleObject>();
    /// <summary>
    /// Bundles currently in memory, keyed by file name; an entry appears only after a successful
    /// load and leaves through the unload methods.
    /// </summary>
    private Dictionary<string, StarLoadedAssetBundleObject> m_loadedAssetBundles = new Dictionary<string, StarLoadedAssetBundleObject>();
    private List<string> DownloadQueue = new List<string>();
    /// <summary>
    /// Fallback used by GetAssetBundleVersion when the "assetBundle" PlayerPrefs key is empty.
    /// </summary>
    private string m_bundleVersion = string.Empty;
    private int downloadsInProgress = 0;

    private int maxDownloads = 5;

    /// <summary>
    /// Pairs a loaded AssetBundle with its name and persistence flag; entries with m_bundlePersist
    /// set survive unloadAssetBundle and unloadAll, and only the Force variants remove them.
    /// </summary>
    private class StarLoadedAssetBundleObject
    {
        public string m_fileName = string.Empty;
        public bool m_bundlePersist;
        public AssetBundle m_bundleObject;
        public StarLoadedAssetBundleObject(string p_fileName, AssetBundle p_bundleObject, bool p_bundlePersist)
        {
            m_bundleObject = p_bundleObject;
            m_bundlePersist = p_bundlePersist;
            m_fileName = p_fileName;
        }
        /// <summary>
        /// Leaves m_bundlePersist at its default false, so bundles recorded this way can be removed
        /// by the non-forcing unload methods.
        /// </summary>
        public StarLoadedAssetBundleObject(string p_fileName, AssetBundle p_bundleObject)
        {

            m_bundleObject = p_bundleObject;
            m_fileName = p_fileName;
        }
    }

    /// <summary>
    /// Description of one bundle; m_Local and m_CacheObj together choose the load path, m_Checksum
    /// serves as CRC and cache version, and m_inProgress keeps two loads of the same entry from
    /// running at once.
    /// </summary>
    public class StarAssetBundleObject
    {
        public string m_fileName = string.Empty;
        public string m_URL = string.Empty;
        public Hash128 m_Version;
        public string m_Checksum = string.Empty;
        public bool m_Local;
		public bool m_CacheObj;
		public bool m_Downloaded;
		public bool m_inProgress;
    }	

    public void Awake()
    {
        // A second manager on another GameObject destroys that whole object; one on the same
        // GameObject as the current instance returns without registering or destroying anything.
        if (s_ABMInstance != null)
        {
            if (s_ABMInstance.gameObject != gameObject)
            {
                DestroyImmediate(gameObject);
            }
            return;
        }
        s_ABMInstance = this;
    
        InitAssetBundleManager();
    }

    private void InitAssetBundleManager()
    {
        //400MB
		long sizeGB = 1024L * 1024 * 400;

        Caching.maximumAvailableDiskSpace = sizeGB;
        Caching.compressionEnabled = true;
    }


    public void AdjustAssetBundleManagerSetting(long maxCachingSize, bool enableCompression)
    { 
       // Overrides the defaults set in Awake; maxCachingSize is in bytes.
       Caching.maximumAvailableDiskSpace = maxCachingSize;
       Caching.compressionEnabled = enableCompression;
    }
    
    ///
    /// Public functionalities
    /// 


    //Check if the AssetBundle is loaded
    public bool IsAssetBundleLoaded(string p_BundleName)
    {
        // A key that is present with a null value still counts as not loaded.
        if (m_loadedAssetBundles.ContainsKey(p_BundleName))
        {
            return !(m_loadedAssetBundles[p_BundleName] == null);
        }
        return false;
    }

    //Check if this AssetBundle is a member of the currently downloaded AssetBundleList
    public bool DoesAssetBundleExist(string p_BundleName)
    {
        return m_availiableAssetBundles.ContainsKey(p_BundleName);
    }

    public string GetAssetBundleCRC(string p_BundleName)
    {
        // Returns the checksum string of a registered bundle, or an empty string for an unknown
        // name.
        if (DoesAssetBundleExist(p_BundleName))
        {
            return m_availiableAssetBundles[p_BundleName].m_Checksum;
        }
        return string.Empty;
    }

	public void SetAssetBundleVersion(string p_bundleVersion )
	{
		m_bundleVersion = p_bundleVersion;
	}

	public string GetAssetBundleVersion()
	{
        // A non-empty "assetBundle" PlayerPrefs value takes precedence over the value stored
        // through SetAssetBundleVersion.
        if (!string.IsNullOrEmpty(PlayerPrefs.GetString("assetBundle")))
        {
            return PlayerPrefs.GetString("assetBundle");
        }
		return m_bundleVersion;
	}

    public string GetClientManifestName()
    {
        // Example: app version "1.2.3" gives "ClientManifest_1.2.3F.json".
        string _manifestFilename = "ClientManifest_" + gtApplication.GetAppVersion();
		_manifestFilename += "F";		
		_manifestFilename += ".json";
        return _manifestFilename;
    }

    public string GetDataManifestName()
	{
		string _manifestFilename = "DataManifest_";
        // Drops the last dotted segment, so "1.2.3" becomes "1.2"; a version with no dot makes
        // LastIndexOf return -1 and Substring throw.
        string _shortVersion = gtApplication.GetAppVersion().Substring(0, gtApplication.GetAppVersion().LastIndexOf("."));

        // With the prefs value "7" the name is "DataManifest_1.2_7.json", with no "F"; otherwise
        // it is "DataManifest_1.2_" plus the SetAssetBundleVersion value plus "F.json".
        if(!string.IsNullOrEmpty(PlayerPrefs.GetString("assetBundle")))
        {        
            _manifestFilename = _manifestFilename + _shortVersion + "_" + PlayerPrefs.GetString("assetBundle");
        }
        else
        {        
            _manifestFilename = _manifestFilename + _shortVersion + "_" + GetAssetBundleVersion();            
		    _manifestFilename += "F";		
        }
		_manifestFilename += ".json";
		return _manifestFilename;
	}

    public string GetStreamingManifestName()
	{
		string _manifestFilename = "DataManifest_";
        string _shortVersion = gtApplication.GetAppVersion();
		
		// Uses the full version, so "1.2.3" gives "DataManifest_1.2.3_AF.json".
		_manifestFilename = _manifestFilename + _shortVersion + "_" + "A";		
		_manifestFilename += "F";
		_manifestFilename += ".json";
		return _manifestFilename;
	}


    public void PrintAvailiableAssetBundles()
    {
        string assetListString = "Assetbundles:\n";
        foreach (string key in m_availiableAssetBundles.Keys)
        {
            assetListString += key + ", ";
        }
    }

    public void PrintAvailiableAssetBundles(string p_BundleName)
    {
        // Asking for the contents of a bundle that is not loaded shows the download error dialog,
        // whose OK action is SoftRestart, but only when the "%error_download_title%" variable
        // exists; without it the method just returns.
        if(!IsAssetBundleLoaded(p_BundleName)){
            
            if(gtVariableTable.StringExists("%error_download_title%")){

                StarGameManager.Instance.SetupDialogError(
                    gtVariableTable.FillInString("%error_download_title%"),
                    gtVariableTable.FillInString("%error_download_body%"),
                    gtVariableTable.FillInString("%general_okay%"),
                    StarGameManager.Instance.SoftRestart);

            }else{

				return;
            }
            return;
        }

        string assetListString = "Assetbundle:" + p_BundleName + " contains\n";
        foreach (string name in m_loadedAssetBundles[p_BundleName].m_bundleObject.GetAllAssetNames())
        {
            assetListString += name + ", ";
        }
    }

    public void AddAvailableAssetBundle(StarAssetBundleObject assetBundleInfo)
    {
        // A name that is already registered is replaced only when the checksum differs; a
        // duplicate with the same checksum keeps the existing object, including its m_inProgress
        // and m_Downloaded flags.
        if (m_availiableAssetBundles.ContainsKey(assetBundleInfo.m_fileName))
        {
            if (m_availiableAssetBundles[assetBundleInfo.m_fileName].m_Checksum != assetBundleInfo.m_Checksum)
            {
                m_availiableAssetBundles[assetBundleInfo.m_fileName] = assetBundleInfo;
            }
        }
        else
        {
            m_availiableAssetBundles.Add(assetBundleInfo.m_fileName, assetBundleInfo);
        }
    }

    public IEnumerator LoadAssetBundleCallback(string p_BundleName, onAssetLoad callBack, object callbackData = null)
    {
        // Runs the named load to completion and then always invokes the callback with
        // callbackData, whether or not the bundle ended up loaded.
        yield return StartCoroutine(LoadAssetBundle(p_BundleName));
        callBack(callbackData);
    }

    private void AssetBundleLoadError(string p_BundleName, string pathUrl, string error)
    {
        // Shows a generic error dialog that names the bundle; its OK action is SoftRestart.
        StarGameManager.Instance.SetupDialogError(
                string.Empty,
                "Error downloading pack " + p_BundleName + ", please try again",
                "okay",
                StarGameManager.Instance.SoftRestart);
    }

    //loads the assetbundle (if it doesn't exist?) into memory
    public IEnumerator LoadAssetBundle(string p_BundleName, bool keepAlive = false)
    {
        // Because this is an iterator, a null name throws only when the enumerator is first
        // advanced, which StartCoroutine does at once.
        if (p_BundleName == null)
        {
            throw new System.ArgumentNullException("p_BundleName");
        }

        // Unknown names end silently without a load, so callers must check IsAssetBundleLoaded
        // afterwards.
        if (!DoesAssetBundleExist(p_BundleName))
        {
            yield break;
        }

        StarAssetBundleObject Obj = m_availiableAssetBundles[p_BundleName];
        yield return StartCoroutine(LoadAssetBundle(Obj, keepAlive));
    }

    private IEnumerator LoadAssetBundle(StarAssetBundleObject Obj, bool keepAlive = false)
    {
        if (Obj == null)
        {
            throw new System.ArgumentNullException("Obj");
        }

        //thread lock - don't want to download the same asset more than once
        while (Obj.m_inProgress)
        {
            // Another coroutine is loading this same entry; waiting a frame at a time and then
            // checking the loaded map lets the second caller reuse that result instead of loading
            // again.
            yield return null;
        }

        // Set before the try so that the finally clears it on every exit, including an early yield
        // break or an exception.
        Obj.m_inProgress = true;
        try
        {

        //already downloaded, don't do it again
        if (m_loadedAssetBundles.ContainsKey(Obj.m_fileName))
        {
            Obj.m_inProgress = false;
            yield break;
        }

        // A container an earlier load opened for this bundle is closed before it is opened again.
        if (Obj.m_CacheObj)
        {
            // FindAll returns a new list, so removing from cacheableObjects inside the loop does
            // not disturb the enumeration; Close drops the container's entries in the static map
            // so the reloaded container can register its own.
            foreach (StarCacheableObject sco in cacheableObjects.FindAll(c => c.ContainerName == Obj.m_fileName))
            {
                sco.Close();
                cacheableObjects.Remove(sco);
            }
        }

        // Local entries that are not cacheable are read synchronously, using m_URL as a file path;
        // local cacheable entries use the disk cache copy when one exists and otherwise fetch
        // m_URL with WWW into a new container.
        if (Obj.m_Local && !Obj.m_CacheObj)
        {
            LoadStreamingAssetBundle(Obj, keepAlive);
        }
        else if (Obj.m_Local && Obj.m_CacheObj)
        {
            if (StarCacheableObject.DoesCacheBundleExist(Obj.m_fileName, Obj.m_Checksum))
            {
                //load cache
                LoadCacheObjectFromFile(Obj, StarCacheableObject.GetCacheBundlePath(Obj.m_fileName, Obj.m_Checksum));
            }
            else
            {
                //download, and then cache/load it
                yield return StartCoroutine(LoadCacheObjectFromWebWWW(Obj));
            }
        }
        else if (!Obj.m_Local && Obj.m_CacheObj)
        {
            // local caching
            if (StarCacheableObject.DoesCacheBundleExist(Obj.m_fileName, Obj.m_Checksum))
            {
                //load cache
                LoadCacheObjectFromFile(Obj, StarCacheableObject.GetCacheBundlePath(Obj.m_fileName, Obj.m_Checksum));
            }
            else if (StarServerEndpoint.GetServerConfigValue("use_www") == "TRUE")
			{
                // Remote cacheable entries missing from the disk cache are downloaded with WWW
                // only when the server config value is exactly "TRUE"; any other returned value
                // selects UnityWebRequest.
                yield return StartCoroutine(LoadCacheObjectFromWebWWW(Obj));           
            }
            else
            {
                yield return StartCoroutine(LoadCacheObjectFromWebUnityWebRequest(Obj));  
            }
        }
        else
        {
            //remote download
			yield return StartCoroutine(LoadAssetBundleFromWebWWW(Obj, keepAlive));
        }
        }
        finally
        {
            // Runs when the chosen loader finishes, so callers waiting in the loop above resume.
            Obj.m_inProgress = false;
        }
    }

	/// <summary>
	/// A CRC string that is empty or not a valid uint parses to 0, which loads without a CRC check;
	/// "305419896" instead makes Unity reject data with a different CRC. Exceptions and failed
	/// loads both return null, and the result is never added to the loaded map.
	/// </summary>
	public AssetBundle LoadAssetBundleFromBytes(byte[] data, string crcString = "", bool keepAlive = false)
	{
		AssetBundle bundle = null;
		try
		{
			uint crc = 0;
			uint.TryParse(crcString, out crc);

			if (crc == 0)
			{
				bundle = AssetBundle.LoadFromMemory(data);    
			}
			else
			{
				bundle = AssetBundle.LoadFromMemory(data, crc); 
			}
		}
		catch (System.Exception)
		{
			return null;
		}

		if (bundle == null)
		{
			return null;
		}

		return bundle;
	}

    //loads a bundle from file instead of downloading
    private void LoadAssetBundleFromFile(string Name, string filePath, string crcString = "", bool keepAlive = false)
    {
        // A name that is already loaded is left as it is, so a second call never replaces the
        // existing bundle; an exception or a null result returns without recording anything.
        if (m_loadedAssetBundles.ContainsKey(Name))
        {
            //bundle is already loaded
            return;
        }
		AssetBundle bundle = null;
		try
		{
			uint crc = 0;
			uint.TryParse(crcString, out crc);

			if (crc == 0)
			{
				bundle = AssetBundle.LoadFromFile(filePath);    
			}
			else
			{
				bundle = AssetBundle.LoadFromFile(filePath, crc); 
			}
		}
		catch (System.Exception)
		{
			return;
		}
        
        if (bundle == null)
        {
            return;
		}

        //add to downloaded assets 
        m_loadedAssetBundles.Add( Name, new StarLoadedAssetBundleObject(Name, bundle, keepAlive));
    }

    //gets the www object from webserver
    //https://docs.unity3d.com/ScriptReference/WWW.html
    private IEnumerator LoadAssetBundleFromWebWWW(StarAssetBundleObject Obj, bool keepAlive = false)
    {
        // With i running from 0 to retryAttempts inclusive, a bundle gets up to four attempts,
        // each followed by a 0.05 second wait, and the error dialog appears once, after the fourth
        // failure.
        const int retryAttempts = 3;
        AssetBundle bundle = null;

        uint crc = 0;
        // A checksum that is not a uint ends the load with nothing added.
        if (!uint.TryParse(Obj.m_Checksum, out crc))
        {
            Obj.m_inProgress = false;
            yield break;
        }

        for (int i = 0; i <= retryAttempts; i++)
        {
           WWW www = null;

                // The parsed checksum is passed as the version number, so a changed checksum makes
                // Unity download again instead of reusing its cached copy.
                www = WWW.LoadFromCacheOrDownload(Obj.m_URL, (int)crc);

            float startTime = Time.realtimeSinceStartup;
            yield return www;

            if (!string.IsNullOrEmpty(www.error))
            {
                www.Dispose();
                www = null;

                yield return null; // do it again
            }
            else if (www.isDone)
            {
                bundle = www.assetBundle;
                Obj.m_Downloaded = true;
                www.Dispose();
                www = null;                
                // Success leaves the loop at once and skips the wait.
                break; //success!
            }

            if (i == retryAttempts)
            {
                AssetBundleLoadError(Obj.m_fileName, Obj.m_URL, www != null ? www.error : string.Empty);
                if (www != null)
                {
                    www.Dispose();
                    www = null;
                }
            }

            yield return new WaitForSeconds(0.05f);

        }

        // Only a non-null bundle is recorded, and keepAlive decides whether the non-forcing unload
        // methods may remove it.
        if (bundle != null)
        {
            m_loadedAssetBundles.Add(Obj.m_fileName, new StarLoadedAssetBundleObject(Obj.m_fileName, bundle, keepAlive));
        }
    }

    
    /// <summary>
    /// Uses the same retry scheme as the WWW loader, but the CRC goes to
    /// UnityWebRequest.GetAssetBundle, which compares a non-zero value with the downloaded data,
    /// and the bundle comes from its download handler.
    /// </summary>
    private IEnumerator LoadAssetBundleFromWebUnityWebRequest(StarAssetBundleObject Obj, bool keepAlive = false)
    {
        const int retryAttempts = 3;
        AssetBundle bundle = null;

        uint crc = 0;
        if (!uint.TryParse(Obj.m_Checksum, out crc))
        {
            Obj.m_inProgress = false;
            yield break;
        }

        for (int i = 0; i <= retryAttempts; i++)
        {
            UnityEngine.Experimental.Networking.UnityWebRequest www = null;

            www = UnityEngine.Experimental.Networking.UnityWebRequest.GetAssetBundle(Obj.m_URL, crc);

            float startTime = Time.realtimeSinceStartup;
            yield return www.Send();

            if (www.isError)
            {
                {
                    www.Dispose();
                    www = null;

                    yield return null; // do it again
                }

            }
            else if (www.isDone)
            {
                bundle = UnityEngine.Experimental.Networking.DownloadHandlerAssetBundle.GetContent(www);
                Obj.m_Downloaded = true;
                www.Dispose();
                www = null;
                break; //success!
            }

            if (i == retryAttempts)
            {
                AssetBundleLoadError(Obj.m_fileName, Obj.m_URL, www != null ? www.error : string.Empty);
                if (www != null)
                {
                    www.Dispose();
                    www = null;
                }
            }

            yield return new WaitForSeconds(0.05f);

        }

        if (bundle != null)
        {
            m_loadedAssetBundles.Add(Obj.m_fileName, new StarLoadedAssetBundleObject(Obj.m_fileName, bundle, keepAlive));
        }
    }

    /// <summary>
    /// Downloads the raw container file with no version or CRC check; a successful response builds
    /// a StarCacheableObject, which parses the header and writes the bytes to the disk cache, and
    /// adds it to cacheableObjects, with up to four attempts as in the bundle loaders.
    /// </summary>
    private IEnumerator LoadCacheObjectFromWebWWW(StarAssetBundleObject Obj)
    {    
        const int retryAttempts = 3;

        for (int i = 0; i <= retryAttempts; i++)
        {
           WWW www = null;

            www = new WWW(Obj.m_URL);

            yield return www;

            if (!string.IsNullOrEmpty(www.error))
            {
                www.Dispose();
                www = null;

                yield return null; // do it again
            }
            else 
            {
                StarCacheableObject sco = new StarCacheableObject(Obj.m_fileName, Obj.m_Checksum, www.bytes);
                cacheableObjects.Add(sco);

                www.Dispose();
                www = null;                
                break; //success!
            }

            if (i == retryAttempts)
            {
                AssetBundleLoadError(Obj.m_fileName, Obj.m_URL, www != null ? www.error : string.Empty);
                if (www != null)
                {
                    www.Dispose();
                    www = null;
                }
            }

            yield return new WaitForSeconds(0.05f);
        }
    }

    private IEnumerator LoadCacheObjectFromWebUnityWebRequest(StarAssetBundleObject Obj)
    {
        const int retryAttempts = 3;

        for (int i = 0; i <= retryAttempts; i++)
        {
            UnityEngine.Experimental.Networking.UnityWebRequest www = null;
            
            www = UnityEngine.Experimental.Networking.UnityWebRequest.Get(Obj.m_URL);

            yield return www.Send();

            // HTTP status codes of 400 and above, such as 404, also count as failures, alongside
            // the errors that isError reports.
            if (www.isError || www.responseCode >= 400)
            {
                {
                    www.Dispose();
                    www = null;

                    yield return null; // do it again
                    }

            }
            else
            {
                StarCacheableObject sco = new StarCacheableObject(Obj.m_fileName, Obj.m_Checksum, www.downloadHandler.data);
                cacheableObjects.Add(sco);

                www.Dispose();
                www = null;
                break; //success!
            }

            if (i == retryAttempts)
            {
                AssetBundleLoadError(Obj.m_fileName, Obj.m_URL, www != null ? www.error : string.Empty);
                if (www != null)
                {
                    www.Dispose();
                    www = null;
                }
            }

            yield return new WaitForSeconds(0.05f);            
        }       
    }

    private void LoadCacheObjectFromFile(StarAssetBundleObject Obj, string pathName)
    {  
        // Opens an existing cache file synchronously; the constructor reads its header and keeps a
        // read stream open, and a missing file makes FileStream throw out of the constructor.
        StarCacheableObject sco = new StarCacheableObject(Obj.m_fileName, Obj.m_Checksum, pathName);
        cacheableObjects.Add(sco);
    }


    //unload this bundle from memory
    public void unloadAssetBundle(string p_BundleName, bool destroyAllObjects = false)
    {
        StarLoadedAssetBundleObject _loadedObj;
        // Persistent bundles are left untouched; others are unloaded, with destroyAllObjects
        // deciding whether assets already taken from the bundle are destroyed too, and the entry
        // is removed even when its bundle reference was null.
        if (m_loadedAssetBundles.TryGetValue(p_BundleName, out _loadedObj))
        {
            if (_loadedObj.m_bundlePersist)
            {
                return;
            }

            if (_loadedObj.m_bundleObject != null)
            {
            // now unload the asset bundle from memory
            _loadedObj.m_bundleObject.Unload(destroyAllObjects);
            }

            //clean up memory
            _loadedObj = null;

            m_loadedAssetBundles.Remove(p_BundleName);
        }
    }

    public void unloadAll( bool destroyAllObjects = false )
    {
        // The keys are copied first because entries are removed from the dictionary inside the
        // loop.
        List<string> keyList = new List<string>(m_loadedAssetBundles.Keys);
        foreach (string k in keyList)
        {
            if (m_loadedAssetBundles[k].m_bundlePersist)
            {
                continue;
            }
            m_loadedAssetBundles[k].m_bundleObject.Unload(destroyAllObjects);
            m_loadedAssetBundles[k].m_bundleObject = null;
            m_loadedAssetBundles.Remove(k);
        }
    }

    //unload this bundle from memory
    public void unloadAssetBundleForce(string p_BundleName, bool destroyAllObjects = false)
    {
        StarLoadedAssetBundleObject _loadedObj;
        // Ignores m_bundlePersist, so this is the single-name way to drop a persistent bundle.
        if (m_loadedAssetBundles.TryGetValue(p_BundleName, out _loadedObj))
        {           
            // now unload the asset bundle from memory
            _loadedObj.m_bundleObject.Unload(destroyAllObjects);
            
            //clean up memory
            _loadedObj = null;

            m_loadedAssetBundles.Remove(p_BundleName);
        }
    }

    public void unloadAllForce(bool destroyAllObjects = false)
    {
        // Works like unloadAll but also unloads persistent bundles, which leaves the loaded map
        // empty.
        List<string> keyList = new List<string>(m_loadedAssetBundles.Keys);
        foreach (string k in keyList)
        {
            m_loadedAssetBundles[k].m_bundleObject.Unload(destroyAllObjects);
            m_loadedAssetBundles[k].m_bundleObject = null;
            m_loadedAssetBundles.Remove(k);
        }
    }

    public T LoadAssetFile<T>(string p_BundleName, string p_AssetName) where T : Object
    {
        // The synchronous getters read only from the loaded map and never start a load; they
        // return null when the bundle is absent or its reference is null.
        if (m_loadedAssetBundles.ContainsKey(p_BundleName) && m_loadedAssetBundles[p_BundleName].m_bundleObject != null)
        {
            return m_loadedAssetBundles[p_BundleName].m_bundleObject.LoadAsset<T>(p_AssetName);
        }
        return null;
    }

    public T[] LoadAllAssetsOfType<T>(string p_BundleName) where T : Object
    {
        if (m_loadedAssetBundles.ContainsKey(p_BundleName) && m_loadedAssetBundles[p_BundleName].m_bundleObject != null)
        {
            return m_loadedAssetBundles[p_BundleName].m_bundleObject.LoadAllAssets<T>();
        }
        return null;
    }

    public T[] LoadSubAssets<T>(string p_BundleName, string p_AssetName) where T : Object
    {
        if (m_loadedAssetBundles.ContainsKey(p_BundleName) && m_loadedAssetBundles[p_BundleName].m_bundleObject != null)
        {
            return m_loadedAssetBundles[p_BundleName].m_bundleObject.LoadAssetWithSubAssets<T>(p_AssetName);
        }
        return null;
    }

    public string[] GetAllAssetNames( string p_BundleName )
    {
        if (m_loadedAssetBundles.ContainsKey(p_BundleName) && m_loadedAssetBundles[p_BundleName].m_bundleObject != null)
        {
            return m_loadedAssetBundles[p_BundleName].m_bundleObject.GetAllAssetNames();
        }
        return null;
    }

    public IEnumerator LoadAssetFile<T>(string p_BundleName, string p_AssetName, onAssetLoad callBack) where T : Object
    {
        // Loads the bundle, extracts the asset, then calls unloadAssetBundle with false, so a
        // non-persistent bundle leaves memory straight away, even one loaded before this call,
        // while the extracted asset stays usable. The callback receives null when the bundle could
        // not be loaded.
        yield return StartCoroutine(LoadAssetBundle(p_BundleName));

        T t = null;
        if (m_loadedAssetBundles.ContainsKey(p_BundleName))
        {
            t = m_loadedAssetBundles[p_BundleName].m_bundleObject.LoadAsset<T>(p_AssetName);            
        }
        
        unloadAssetBundle(p_BundleName,false);

        callBack(t);        

    }

    public IEnumerator LoadAllAssetsOfType<T>(string p_BundleName, onAssetLoad callBack) where T : Object
    {
        // Follows the same load, extract and unload sequence as the single-asset overload and
        // hands the array, or null, to the callback.
        yield return StartCoroutine(LoadAssetBundle(p_BundleName));

        T[] t = null;
        if (m_loadedAssetBundles.ContainsKey(p_BundleName))
        {
            t = m_loadedAssetBundles[p_BundleName].m_bundleObject.LoadAllAssets<T>();            
        }        

        unloadAssetBundle(p_BundleName, false);

        callBack(t);
    }

    public IEnumerator LoadSubAssets<T>(string p_BundleName, string p_AssetName, onAssetLoad callBack) where T : Object
    {
        // Same sequence again, returning the named asset together with its sub-assets.
        yield return StartCoroutine(LoadAssetBundle(p_BundleName));

        T[] t = null;
        if (m_loadedAssetBundles.ContainsKey(p_BundleName))
        {
            t = m_loadedAssetBundles[p_BundleName].m_bundleObject.LoadAssetWithSubAssets<T>(p_AssetName);
        }
        unloadAssetBundle(p_BundleName, false);

        callBack(t);
    }

    public T LoadCacheAssetFile<T>(string p_AssetBundleName, string p_ContentType, string p_AssetName) where T : Object
    {
        // Looks assets up in the opened cache containers rather than in loaded bundles. For
        // example, ("icons", "png", "") hashes "icons.png" and loads the asset "icons", which is
        // why an empty asset name falls back to the bundle name. Returns null when no open
        // container registered that hash.
        string assetBundleName = p_AssetBundleName;
        if ( p_AssetName == string.Empty )
        {
            p_AssetName = p_AssetBundleName;
        }
        if (p_ContentType != string.Empty)
        {
            assetBundleName = assetBundleName + "." + p_ContentType;
        }
        int fileNameHash = gtHelpers.Hash(assetBundleName);
        if (!StarCacheableObject.DoesCacheObjectExist(fileNameHash))
        {
            return null;
        }

        T t = StarCacheableObject.LoadCacheObjectAssetBundle<T>(p_AssetName, fileNameHash);         

        return t;
    }

    public bool IsStreamingAsset(string assetName)
    {
		// Throws on null, returns false for unknown names, and otherwise returns the entry's
		// m_Local flag.
		if (assetName == null)
		{
			throw new System.ArgumentNullException("p_BundleName");
		}

		if (!DoesAssetBundleExist(assetName))
		{
			return false;
		}
		
		return m_availiableAssetBundles[assetName].m_Local;
    }


    public void LoadStreamingAssetBundle( string assetName )
    {
		// Loads a registered entry synchronously from the file path in m_URL, without the
		// m_inProgress guard that the coroutine path uses.
		if (assetName == null)
		{
			throw new System.ArgumentNullException("p_BundleName");
		}

		if (!DoesAssetBundleExist(assetName))
		{
			return;
		}
		
		LoadStreamingAssetBundle(m_availiableAssetBundles[assetName]);
    }

	private void LoadStreamingAssetBundle(StarAssetBundleObject Obj, bool keepAlive = false)
    {
		LoadAssetBundleFromFile(Obj.m_fileName, Obj.m_URL, Obj.m_Checksum);
    }

    private void Update()
    {
    }
}
