using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using SimpleJSON;
using Zenmetor.Plugins;

public class StarProjectLoadScene : MonoBehaviour
{
	public enum ELoadStage
	{
		Disabled = -1,
		Wait = 0,
		CheckForLocalBundles, // 1
		InitUI,	// 2
		CheckDiskSpace,  // 3
		CallGlobalEndpoint, // 4
		InitNetwork,    // 5
		LogIn,          // 6
		WipeServerSave, // 7
		CIDSLogin,      // 8
		DownloadRapSyncManifest,	// 9
		CheckForUpdates,// 10
		InitilizeGameDataCache, // 11
		InitilizeFurnitureCache, // 12
		InitilizeClothesCache,	// 13
		DownloadNPCS,	// 14
		LoadGameData,   // 15
		clientUpgrade,
		LastStage,      // 17
		Video,          // 18
		LoadLevel,      // 19
		Finished        // 20
	};

	public static int m_CurrentLoadingStage = (int)ELoadStage.CheckForLocalBundles;

	public Text		loadingText;
	public Text		loadingPercent;

	public Text		tipText;

	public Text		appVersion;

	public GameObject m_VideoFeed = null;

	public GameObject m_BackgroundCover = null;

	protected static StarProjectLoadScene s_PLInstance = null;

	public static StarProjectLoadScene Instance
	{
		get
		{
			if( null == s_PLInstance )
			{
			}
			return s_PLInstance;
		}
	}

	public string FirstScene = string.Empty;

	public bool m_IgnoreAssetBundles = true;
	public bool doLoadTest = false;

	public TextAsset tipsFile;

	[HideInInspector]
	public bool blockLoadProcess = false;

	private bool m_SceneLoaded = false;

	private int downloadsInProgress = 0;

	public void Awake()
	{
		if (s_PLInstance != null)
		{
			if (s_PLInstance.gameObject != gameObject)
			{
				DestroyImmediate(gameObject);
			}
		}
		else
		{
			s_PLInstance = this;

			if (StarGameManager.Instance != null && StarGameManager.Instance.EventHandler != null)
			{
				StarGameManager.Instance.EventHandler.RemoveCallbacks(pellaNo.ESceneTransition_Type.FadeInComplete);
			}
		}
	}

	public void OnDestroy()
	{
		if (s_PLInstance != null && s_PLInstance != this)
		{
			return;
		}
		s_PLInstance = null;
		BackKeyManager.Instance.IsLoadingScreenActive = false;
	}

	public void Start()
	{
		UpdateLoadPercent(0);
		UpdateAppVersionText();
		m_CurrentLoadingStage = (int)ELoadStage.CheckForLocalBundles;
		StarGameManager.Instance.defaultSceneName = FirstScene;

		if (StarGameManager.Instance != null && StarGameManager.Instance.EventHandler != null)
		{
			StarGameManager.Instance.EventHandler.AddCallback(pellaNo.ESceneTransition_Type.FadeInComplete, OnSceneLoad, null, true);
		}

		pellaNo.Manager.gtGameManager.instance.ignoreAssetBundlesScenes = false;
		pellaNo.Manager.gtGameManager.instance.ignoreAssetBundlesGameData = false;

		m_IgnoreAssetBundles = false;

		if(gtHelpers.GetIsLowEndDevice())
		{
		}

		APluginManager.InitPluginsInStart();

		BackKeyManager.Instance.IsLoadingScreenActive = true;

		StarButton.OnGameReset();

		StartCoroutine(SetTips());
        StartCoroutine(SceneLoaded());
	}

    IEnumerator SceneLoaded()
    {
        //we are now prepared to accept UI events and such
        yield return null;
        StarGameManager.Instance.LocationObjectLoaded();
        
    }
#region Setup Scene
	public IEnumerator SetTips()
	{
		string[] tipArray = null;
		TextAsset _tipsFile = tipsFile != null ? tipsFile : Resources.Load<TextAsset>("LoadScreneTips/Loading_en");
		
		tipArray = _tipsFile.text.Split("\n"[0]);

		StarGameManager.Instance.SetTipText(tipArray);

		int tipIndex = Random.Range(0, tipArray.Length);
		
		while(m_CurrentLoadingStage != (int)ELoadStage.LastStage)
		{
			tipText.text = tipArray[tipIndex];
			
			int cachedtipIndex = Random.Range(0, tipArray.Length);
			while(tipIndex == cachedtipIndex && tipArray.Length != 1)
			{
				//do not want the same tip back to back
				cachedtipIndex = Random.Range(0, tipArray.Length);
			}
			tipIndex = cachedtipIndex;
			
			yield return new WaitForSeconds(5.0f);
		}
	}
#endregion

#region Loading process
	public void Update()
	{

	}

	private void InitProcessCallback(bool succeeded, string resultText)
	{
		if (succeeded)
		{
			NextLoadStage();
		}
		else
		{
			loadingText.text = resultText;
		}
	}

	private void RestartLoad(bool succeeded, string resultText)
	{
		pellaNo.Manager.gtGameManager.wipeSave = false;
		m_CurrentLoadingStage = (int)ELoadStage.LogIn;
		LoadingProcess();
	}

	public void LoadingProcess()
	{
		switch ((ELoadStage)m_CurrentLoadingStage)
		{
			case ELoadStage.Wait:
			{
				//Do nothing
				break;
			}
			case ELoadStage.Disabled:
			{
				//immediately skip, for editor play mode
				gtHelpers.Random_Seed();
				m_CurrentLoadingStage = (int)ELoadStage.LastStage;
				break;
			}
			case ELoadStage.CheckForLocalBundles:
			{
				UpdateLoadPercent(0);
				StartCoroutine(InitLocalAssets());
				break;
			}
			case ELoadStage.InitUI:
			{
				NextLoadStage();
				break;
			}
			case ELoadStage.CheckDiskSpace:
			{
				UpdateLoadPercent(5);
				ulong freeSpace = ulong.MaxValue;
				freeSpace = (ulong)AJavaTools.DeviceInfo.GetFreeSpace(AJavaTools.DeviceInfo.GetExternalStorageDirectory());
				ulong spaceForDownloading = (1024 * 1024 * 30);
				if(freeSpace != 0 && freeSpace < spaceForDownloading)				
				{	
					//error, no space, Retry
					StarDialogManager.Instance.SetupDialog(string.Empty, "Your device is low on storage! Please make more space available to continue playing.", "Retry", DialogOkayRestart);
				}
				else
				{
					NextLoadStage();
				}
				break;
			}
			case ELoadStage.CallGlobalEndpoint:
			{
				UpdateLoadPercent(6);
				StarServerEndpoint.CallServerConfig();
				break;
			}
			case ELoadStage.InitNetwork:
			{
				UpdateLoadPercent(10);

				if (!pellaNo.Manager.gtGameManager.instance.disableNetwork)
				{
					string crittercismAppId = null;

					crittercismAppId = AJavaTools.Properties.GetProperty("apteligent.appId.PROD", null);

					if (crittercismAppId != null)
					{
						ZenmetorCrittercism.Init(crittercismAppId);
					}
					
					if(Debug.isDebugBuild)
					{
						ZenmetorCrittercism.SetValue("true", "isDebugBuild");
					}
					else
					{
						ZenmetorCrittercism.SetValue("false", "isDebugBuild");
					}


                    ZenmetorCrittercism.BeginTransaction("App Loading");
					
					loadingText.text = "Init Network";

					// set server urls based on dev/prod
					NetworkManager.Instance.SetUrl();

					StarGameDataDownload.Instance.InitManifestLoader();

					StarInitProcess.Init(null);
				}
				else
				{
					NextLoadStage();
				}
				break;
			}
			case ELoadStage.LogIn:
			{
				UpdateLoadPercent(20);
				if (!pellaNo.Manager.gtGameManager.instance.disableNetwork)
				{
					if (!StarLoginProcess.InProgress)
					{
						loadingText.text = "Log In";
						StarLoginProcess.LogIn(InitProcessCallback);
					}
				}
				else
				{
					NextLoadStage();
				}
				break;
			}
			case ELoadStage.CIDSLogin:
			{
				UpdateLoadPercent(25);
				if (!pellaNo.Manager.gtGameManager.instance.disableNetwork)
				{
					CIDSReport.PrepareCIDSRequest();
				}
				else
				{
					NextLoadStage();
				}
				break;
			}
			case ELoadStage.DownloadRapSyncManifest:
			{
				if (!pellaNo.Manager.gtGameManager.instance.disableNetwork)
				{
					StartCoroutine(DownloadRapSyncManifest());
				}
				else
				{
					NextLoadStage();
				}
				break;
			}
			case ELoadStage.WipeServerSave:
			{
				if (!pellaNo.Manager.gtGameManager.instance.disableNetwork)
				{
					if (pellaNo.Manager.gtGameManager.wipeSave)
					{
						if (!StarResetUserProcess.InProgress)
						{
							UpdateLoadText("Wipe User Server Save");
							StarResetUserProcess.ResetUser(RestartLoad);
						}
					}
					else
					{
						NextLoadStage();
					}
				}
				else
				{
					NextLoadStage();
				}
				break;
			}
			case ELoadStage.CheckForUpdates:
			{
				UpdateLoadPercent(30);
				UpdateLoadText("Checking for Updates");
				StartCoroutine(InitAppManifest());
				break;
			}
			case ELoadStage.InitilizeGameDataCache:
			{
				UpdateAppVersionText();
				UpdateLoadPercent(40);
#if UNITY_EDITOR
				Debug.Log("InitilizeGameDataCache");
#endif
				UpdateLoadText("Loading Data");
				StarGameManager.Instance.StartCoroutine(DownloadCacheAssets("data", 40, 10));
				break;
			}
			case ELoadStage.InitilizeFurnitureCache:
			{
				UpdateLoadPercent(50);
#if UNITY_EDITOR
				Debug.Log("InitilizeFurnitureCache");
#endif
				UpdateLoadText("Loading Furniture");
				StarGameManager.Instance.StartCoroutine(DownloadCacheAssets("furniture", 50, 10, gtHelpers.GetIs2xDevice() ? ".2x" : ".1x"));
				break;
			}
			case ELoadStage.InitilizeClothesCache:
			{
				UpdateLoadPercent(60);
#if UNITY_EDITOR
				Debug.Log("InitilizeClothesCache");
#endif
				UpdateLoadText("Loading Clothing");
				StarGameManager.Instance.StartCoroutine(DownloadCacheAssets("clothing", 60, 10, gtHelpers.GetIs2xDevice() ? ".2x" : ".1x"));
				break;
			}
			case ELoadStage.DownloadNPCS:
			{
				UpdateLoadPercent(70);
				
				UpdateLoadText("Loading NPCs");
				
				StartCoroutine(StarGameManager.Instance.GetComponent<StarNPCPrefabManager>().SetupCharacterPrefabs());
				
				break;
			}
			case ELoadStage.LoadGameData:
			{
 				UpdateLoadPercent(75);

				UpdateLoadText("Loading Systems");

				StartCoroutine(StarGameManager.Instance.LoadManagersCo());
				
				break;
			}

			case ELoadStage.clientUpgrade:
			{
				StarGameManager.Instance.StartCoroutine(TelrotecClientUpgrades.clientUpgrade());
				break;
			}


			case ELoadStage.LastStage:
			{
				UpdateLoadPercent(100);

#if UNITY_EDITOR
				Debug.Log("LastStage");
#endif

				UpdateLoadText("Starting Game");

				UpdateLoadPercent(100);

				UpdateLoadText("Starting Game");
				
				pellaNo.Manager.gtGameManager.wipeSave = false;

				pellaNo.Manager.gtGameManager.instance.restartGame = false;

				if (!StarGameManager.Instance.disableNetwork)
				{
					StarInitProcess.Init(null);
				}
				

				if (GameObject.Find ("WIPESAVE") != null)
				{
					DestroyImmediate (GameObject.Find ("WIPESAVE"));
				}

				if (!StarGameManager.Instance.disableNetwork)
				{
					NetworkUserProxy npManager = NetworkUserProxy.Instance;
				}

				StarGameManager.Instance.FadeOutWithCallback(NextLoadStage);
				
				break;
			}
			case ELoadStage.Video:
			{
				StarGameManager.Instance.StartCoroutine(StarIntroVideo.PlayIntroVideo());
				break;
			}
			case ELoadStage.LoadLevel:
			{
				//prevent updates to the script manager after load is complete
				s_PLInstance = null;

				pellaNo.Manager.gtGameManager.instance.FinishLoading();
				ZenmetorCrittercism.EndTransaction("App Loading");

				//override the Max remote chatters
				string overrideMaxChatters = StarServerEndpoint.GetServerConfigValue("maxRemoteChatPlayers");
				if (overrideMaxChatters != string.Empty)
				{
					int tempOverrideMaxChatters = int.Parse(overrideMaxChatters);
					if (tempOverrideMaxChatters > 0) {
						ChatWrapper.maxRemoteChatters = tempOverrideMaxChatters;
					}
				}

				//check to see if last location is an exit to create boy script and set priority accordingly
				if (ScriptManager.Instance != null && StarGameManager.Instance != null && !string.IsNullOrEmpty(StarGameManager.Instance.GetLastLocation()) && StarGameManager.Instance.GetLastRunningScriptPriority() > -1)
				{
					if (StarGameManager.Instance.GetLastLocation() == StarGameManager.Instance.GetQuickChatExitLocation() ||
					    StarGameManager.Instance.GetLastLocation() == StarGameManager.Instance.GetVisitCribChatExitLocation() || 
						(pellaNo.Objects.gtSingleton<TelrotecProjectManager>.Instance.NextCurrentProject != null && StarGameManager.Instance.GetLastLocation() == pellaNo.Objects.gtSingleton<TelrotecProjectManager>.Instance.NextCurrentProject.ProjectScene && ScriptManager.Instance.Priority < 0))
					{
						ScriptManager.Instance.Priority = StarGameManager.Instance.GetLastRunningScriptPriority();	
					}
				}

				pellaNo.Manager.gtGameManager.instance.LoadLastSaveLocation();
				break;
			}
		}
	}
#endregion

#region Page loading

	private IEnumerator InitLocalAssets()
	{
		if (!pellaNo.Manager.gtGameManager.instance.disableNetwork && !m_IgnoreAssetBundles)
		{
			string localAssetURL = string.Empty;

			localAssetURL = "jar:file://" + Application.dataPath + "!/assets/AssetBundles";

			string dataManifestURL = "/"+StarAssetBundleManager.Instance.GetStreamingManifestName();

			yield return StartCoroutine(NetworkManager.Instance.downloadManager.DownloadDataManifest(localAssetURL, dataManifestURL));
			if(!string.IsNullOrEmpty(StarGameDataDownload.GameDataError))
			{
				StarGameDataDownload.GameDataError = string.Empty;
			}				
		}
		
		NextLoadStage();
	}

	private IEnumerator InitAppManifest()
	{
		yield return null;

		if (!pellaNo.Manager.gtGameManager.instance.disableNetwork && !m_IgnoreAssetBundles)
		{
			if(NetworkManager.Instance.gameDataUrl == string.Empty)
			{
				NetworkManager.Instance.gameDataUrl = "http://assets.example/qa-public";
			}

			string cdnManifestURL = NetworkManager.Instance.gameDataUrl + "/Telrotec/IOS";

			cdnManifestURL = APluginManager.getAssetBundlePath(NetworkManager.Instance.gameDataUrl);

			while( true)
			{
				string clientFile = "/"+StarAssetBundleManager.Instance.GetClientManifestName();

				yield return StartCoroutine(StarGameDataDownload.Instance.DownloadClientManifest(cdnManifestURL + clientFile));

				if(!string.IsNullOrEmpty(StarGameDataDownload.GameDataError))
				{
					StarDialogManager.Instance.SetupDialog(string.Empty, "Failed to download game assets", "retry");

					while(StarDialogManager.Instance.isOpened)
					{
						yield return new WaitForSeconds(3.0f);
						yield return null;
					}
					StarGameDataDownload.GameDataError = string.Empty;
				}
				else
				{
					break;
				}
			}
			while( true)
			{
				string dataFile = "/"+StarAssetBundleManager.Instance.GetDataManifestName();

				yield return StartCoroutine(StarGameDataDownload.Instance.DownloadDataManifest (cdnManifestURL, dataFile));

				if(!string.IsNullOrEmpty(StarGameDataDownload.GameDataError))
				{
					if(PlayerPrefs.HasKey("assetBundle"))
					{
						PlayerPrefs.DeleteKey("assetBundle");
					}
					StarDialogManager.Instance.SetupDialog(string.Empty, "Failed to download game assets", "retry");

					while(StarDialogManager.Instance.isOpened)
					{
						yield return new WaitForSeconds(3.0f);
						yield return null;
					}
					StarGameDataDownload.GameDataError = string.Empty;
				}
				else
				{
					break;
				}
			}
		}
		
		NextLoadStage();
	}

	private IEnumerator DownloadCacheAssets(string assetType, int updatePrecent, int updateRange, string bundleSuffix = "")
	{
		downloadsInProgress = 0;
		if(StarServerEndpoint.GetServerConfigValue("BUNDLE_"+assetType.ToUpper()) == "FALSE")
		{
			#if UNITY_EDITOR
			Debug.LogWarning(assetType.ToUpper() +" CACHE Downloads are Turned OFF!!!!!!!!!!!!!!! ENABLE them in the Endpoint Editor");
			#endif
			NextLoadStage();
			yield break;
		}

		string listBundleName = assetType+"_list";

		// make sure the list bundle exists
		if(!StarAssetBundleManager.Instance.DoesAssetBundleExist(listBundleName))
		{
			string error = "There was an error while downloading";
			if (Debug.isDebugBuild)
			{
				error += " DEBUG: " + listBundleName + " assetbundle does not exist in manifest " + StarAssetBundleManager.Instance.GetDataManifestName();
			}
			yield return StarGameManager.Instance.StartCoroutine(FailLoadStage(error));
			yield break;
		}

		// load the list bundle
		yield return StarGameManager.Instance.StartCoroutine(StarAssetBundleManager.Instance.LoadAssetBundle(listBundleName));

		// make sure the list bundle loaded
		if(!StarAssetBundleManager.Instance.IsAssetBundleLoaded(listBundleName))
		{
			string error = "There was an error while downloading";
			if (Debug.isDebugBuild)
			{
				error += " DEBUG: " + listBundleName + " assetbundle was not loaded after attempting to download from a manifest " + StarAssetBundleManager.Instance.GetDataManifestName();
			}
			yield return StarGameManager.Instance.StartCoroutine(FailLoadStage(error));
			yield break;
		}

		// retrieve a list of bundle names from the list bundle text file
		TextAsset cacheList = StarAssetBundleManager.Instance.LoadAssetFile<TextAsset>(listBundleName, listBundleName);
		MemoryStream stream = new MemoryStream(cacheList.bytes);
		List<string> fileNames = new List<string>();

		using(StreamReader sr = new StreamReader(stream))
		{
			while(sr.Peek() != -1)
			{
				string cacheBundleName = sr.ReadLine();

				// add the list of bundle name to our list to be processed
				fileNames.Add(cacheBundleName);
			}
		}

		//only download unique asssetbundles
		fileNames = fileNames.Distinct().ToList();

		// determine # of items to work through per percent
		float itemsPerPercent = (float)fileNames.Count / (float)updateRange;

		// loop through all items in the cache
		for(int fileIndex = 0; fileIndex < fileNames.Count; fileIndex++)
		{
			StarGameManager.Instance.StartCoroutine(DownloadCacheObject(fileNames[fileIndex].ToLower() + bundleSuffix + ".bin"));
			#if !UNITY_EDITOR
			if(StarDialogManager.Instance.isOpened)
			{
				//something failed, stop caching because we will restart
				yield break;
			}
			#endif

			while(downloadsInProgress > 1)
			{
				int updateValue = (int)((float)fileIndex / itemsPerPercent);

				StarProjectLoadScene.UpdateLoadPercent(updatePrecent + updateValue);

				yield return null;
			}
		}

		while(downloadsInProgress != 0)
		{
			yield return null;
		}
		
		StarAssetBundleManager.Instance.unloadAssetBundle(listBundleName);
		
		NextLoadStage();
	}

	private IEnumerator DownloadCacheObject(string assetName)
	{
		downloadsInProgress ++;
		yield return StarGameManager.Instance.StartCoroutine(StarAssetBundleManager.Instance.LoadAssetBundle(assetName));
		#if !UNITY_EDITOR
		if(StarDialogManager.Instance.isOpened == true)
		{
			yield break;
		}
		#endif
		downloadsInProgress --;
	}
#endregion

#region Utility functions
	public void OnSceneLoad(pellaNo.gtEvent fadeOutEvt = null)
	{
		StarGameManager.Instance.EventHandler.RemoveCallbacks(pellaNo.ESceneTransition_Type.FadeInComplete, OnSceneLoad);

		if (!gtHelpers.isDeviceConnected() && StarDialogManager.Exists()) {
			StarDialogManager.Instance.SetupDialog(string.Empty, "You must be connected to the internet. Please connect and retry", "Retry", DialogOkayRestart);
		} else {
			LoadingProcess();
		}
	}

	public void DialogOkayRestart(object empty)
	{
		StarDialogManager.Instance.Hide();
		OnSceneLoad();
	}

	public static void UpdateLoadText(string UpdateText)
	{
		if (Instance != null)
		{
			Instance.loadingText.text = UpdateText;
		}
	}

	public static void UpdateAppVersionText()
	{
		if(Instance == null)
		{
			return;
		}

		string versionOffset = pellaNo.gtApplication.GetAppVersion();
		string bundleOffset = StarAssetBundleManager.Instance.GetAssetBundleVersion();
		string optionalBundle = "F";

		string optionalMarketPlace = "P";
		string appBundleVersion = string.Empty;
		if (string.IsNullOrEmpty(PlayerPrefs.GetString("assetBundle")))
		{
			appBundleVersion = versionOffset + optionalBundle + " " + bundleOffset + optionalBundle + " " + optionalMarketPlace + " " + pellaNo.gtApplication.GetBuildNumber();
		}
		else
		{
			appBundleVersion = versionOffset + optionalBundle + " " + PlayerPrefs.GetString("assetBundle") + " " + optionalMarketPlace + " " + pellaNo.gtApplication.GetBuildNumber();
		}
		Instance.appVersion.text = appBundleVersion;
	}


	public static void UpdateLoadPercent(int UpdateCount)
	{
		if(UpdateCount%10 == 0 && UpdateCount != 0 && !PlayerPrefs.HasKey("INITIAL_LOAD_FINISHED"))
		{
			StarAnalyticsEvents.LoadPing(UpdateCount);
		}
		if (Instance != null)
		{
			Instance.updatePercentValue = UpdateCount;
		}

		if (Instance != null && Instance.loadingPercent && Instance.updatePercentValue <= 100)
		{
			Instance.loadingPercent.text = Instance.updatePercentValue.ToString();
		}
	}

	public static void IncLoadPercent(int UpdateIncCount)
	{
		if (Instance != null)
		{
			Instance.updatePercentValue += UpdateIncCount;
		}

		if (Instance != null && Instance.loadingPercent && Instance.updatePercentValue <= 100)
		{
			Instance.loadingPercent.text = Instance.updatePercentValue.ToString();
		}
	}

	private int updatePercentValue = 0;

	public static void NextLoadStage(pellaNo.gtEvent evt = null)
	{
		if (Instance == null || Instance.blockLoadProcess) return;

		ZenmetorCrittercism.LeaveBreadcrumb("Load Stage: " + ((ELoadStage)m_CurrentLoadingStage).ToString());
		Instance.startTime = Time.realtimeSinceStartup;

		m_CurrentLoadingStage++;
		Instance.LoadingProcess();
	}

	private float startTime = 0;

	IEnumerator FailLoadStage(string error)
	{
		StarDialogManager.Instance.SetupDialog("Error", error, "Retry");
			
		while (StarDialogManager.Instance.isOpened)
		{
			yield return null;
		}
		
		Instance.LoadingProcess();
	}

	private IEnumerator DownloadRapSyncManifest()
	{
		string serverUrl = "http://assets.example/prod-public/Android/GOOGLE/" + (Debug.isDebugBuild ? "Debug" : "Prod") + "/rapSyncManifest.json";

		WWW ClientManifest = null;
		ClientManifest = new WWW (serverUrl);
		yield return ClientManifest;

		if (ClientManifest.error != null) 
		{
			ClientManifest.Dispose();
			NextLoadStage();
			yield break;
		}
		try
		{
			JSONClass data = JSON.Parse(ClientManifest.text).AsObject;

			if(data.ContainsKey(AStatsManager.MODEL))
			{
				//OS key is inside the model key => found the first tranch based on model and os
				JSONArray modelDataArray = data[AStatsManager.MODEL].AsArray;
				JSONClass modelData = JSON.Parse(modelDataArray[0].ToString()).AsObject;

				if(modelData.ContainsKey(AStatsManager.OS))
				{
					JSONArray OSDataArray = modelData[AStatsManager.OS].AsArray;
					JSONClass OSData = JSON.Parse(OSDataArray[0].ToString()).AsObject;

					//ideal combination build number
					if(OSData.ContainsKey(AStatsManager.BUILD_NUMEBR))
					{
						AssignDefaultSyncAndVolume(OSData[AStatsManager.BUILD_NUMEBR].ToString());
					}
					//model exists but no combination found , use default os value
					else if(OSData.ContainsKey("default"))
					{
						AssignDefaultSyncAndVolume(OSData["default"].ToString());
					}
				}
				//os not found inside model key, use default model value
				else if(modelData.ContainsKey("default"))
				{
					AssignDefaultSyncAndVolume(modelData["default"].ToString());
				}
			}
			//model key not found, find the quality tier
			else
			{
				if(data.ContainsKey(AndroidQualitySettings.Quality.Tier.ToString()))
				{
					JSONArray tierDataArray = data[AndroidQualitySettings.Quality.Tier.ToString()].AsArray;
					JSONClass tierData =  JSON.Parse(tierDataArray[0].ToString()).AsObject;

					//combinations with make found
					if(tierData.ContainsKey(AStatsManager.MAKE.ToLower()))
					{
						AssignDefaultSyncAndVolume(tierData[AStatsManager.MAKE.ToLower()].ToString());
					}
					//no combinatioa found, use default value
					else if(tierData.ContainsKey("default"))
					{
						AssignDefaultSyncAndVolume(tierData["default"].ToString());
					}
				}
			}
		}
		catch(System.Exception e)
		{
			//If there is any error while parsing the data fall back to hard coded manifest
			#if UNITY_EDITOR
			Debug.Log("ParseRapManifestError"+e.Message);
			#endif
		}
		ClientManifest.Dispose();
		NextLoadStage();
	}

	private void AssignDefaultSyncAndVolume(string value)
	{
		char[] seperator = new char[]{','};
		string[] splitValue = value.Substring(1, value.Length-2).Split(seperator);

			if(splitValue.Length != 2)
			{
				return;
			}
			APluginManager.SetRapOffset(splitValue[0]);
			APluginManager.SetRapVocalWeight(splitValue[1]);
	}
#endregion
}
