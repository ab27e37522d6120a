/*
 * Boots and keeps alive one game manager object across scene loads, owns a registry of game
 * components, forwards events and drives every scene change through a fade. Awake runs
 * FirstTimeStartup, which claims the static singleton, creates the component lists, the bundle
 * manager object, load buffers, timers, tweener and fade object. The game's managers are then
 * built either synchronously by LoadTimeStartup or step by step by the LoadManagersCo coroutine,
 * which waits on asset bundles and reports progress. A scene change flows from
 * StartSceneTransition through BeginSceneTransition's fade-out into OnFadeOutComplete and
 * ExitScene, which loads "TransitionScene". EnterScene then loads the target, and
 * EndSceneTransition fades back in, while Update and LateUpdate turn PostSceneChange's flag into
 * an event one frame later. Restart tears all of this down and reloads "loadscene".
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;

using UnityEngine;


using pellaNo.Analytics;
using pellaNo.GameSystems;
using pellaNo.Objects;
using pellaNo.Social;
using pellaNo.UI;
using pellaNo.Utilities;
using pellaNo.gtDebug;
using elriLio.Framework;

namespace pellaNo.Manager
{
    /// <summary>
    /// Implements IGtEventHandler by forwarding every callback method to its own gtEventHandler. Is
    /// also the base for game-specific managers that override the virtual hooks below.
    /// </summary>
    public class gtGameManager : MonoBehaviour, IGtEventHandler
    {
        /// <summary>
        /// currentRenderer is set by casting the int returned by the native GetRenderingDevice
        /// straight to this enum, so these numeric values must match that function's results.
        /// kGfxRendererCount sits one past the last value, at 12, and any number outside 0 to 11
        /// becomes an unnamed enum value.
        /// </summary>
        public enum GfxDeviceRenderer
        {
            kGfxRendererOpenGL          = 0,    // OpenGL
            kGfxRendererD3D9            = 1,   // Direct3D 9
            kGfxRendererD3D11           = 2,   // Direct3D 11 (v11.0 level)
            kGfxRendererGCM             = 3,   // PlayStation 3
            kGfxRendererNull            = 4,   // "null" device (used in batch mode)
            kGfxRendererHollywood       = 5,   // Nintendo Wii
            kGfxRendererXenon           = 6,   // Xbox 360
            kGfxRendererOpenGLES_Obsolete    = 7,
            kGfxRendererOpenGLES20Mobile     = 8,   // OpenGL ES 2.0
            kGfxRendererMolehill_Obsolete    = 9,
            kGfxRendererOpenGLES20Desktop_Obsolete = 10,
            kGfxRendererOpenGLES30           = 11,  // OpenGL ES 3.0
            kGfxRendererCount                   // keep this last
        };
        
        /// <summary>
        /// Tracks which fade is running. BeginSceneTransition sets FadeOut and ignores new requests
        /// while it holds. OnFadeOutComplete returns it to None, and FinishSceneTransition sets
        /// FadeIn.
        /// </summary>
        public enum TransitionType
        {
            FadeIn,
            FadeOut,
            None,
        }

        public enum EAssetUpdaterState
        {
            kAssetUpdaterState_None,
            kAssetUpdaterState_CheckNeeded,
            kAssetUpdaterState_Checking,            
            kAssetUpdaterState_CheckFailed,
            kAssetUpdaterState_CheckSucceeded,
            kAssetUpdaterState_Downloading,
            kAssetUpdaterState_Complete,
            kAssetUpdaterState_Count
        };
        
        /// <summary>
        /// Do not modify! Corresponds to game manager stage.
        /// </summary>
        public enum EBaseGameManagerLoad_Stage
        {
            /// <summary>
            /// Stored as an int in currentLoadingStage. StartLoading resets it to
            /// WaitForLoadScreen, and OnFadeInComplete moves it to SetDeviceID once "loadscene" has
            /// faded in.
            /// </summary>
            SetDeviceID,
            CheckForUpdates,
            WaitForServerResponse,
            LoadBundles,
            WaitForBundles,
            FetchWebBuild,
            WaitingForWebBuild,
            CheckGameManagerUpdate,
            LastStage,
            WaitForLoadScreen,
            Disabled = -1,
        }
        
        /// <summary>
        /// Prefab and timing for the scene fade. transitionDuration is in seconds and is multiplied
        /// by 1000 before it goes to gtTweener, so the default 1f gives a tween length of 1000.
        /// </summary>
        [Serializable]
        public class STransitionInfo
        {
            public pellaNo.UI.gtTransitionObject    transitionObject;
            public gtTweener.EProgressStyle         tweenProgressStyle      = gtTweener.EProgressStyle.EaseInOut;
            public float                            transitionDuration      = 1f;
            public bool                             useFixedGameTime        = true;
            
        }
        
        #region action enum        
        public enum EAction
        {
            FBBusinessToken = 0,
        }//end enum

        #endregion

        [HideInInspector]
        public static readonly string frameworkVersion = "1.1.0";

        /// <summary>
        /// Both instance and Instance return the same static field. Only CreateSingleton sets it,
        /// so it stays null until some gtGameManager has run FirstTimeStartup.
        /// </summary>
        public static gtGameManager instance
        {
            get { return managerInstance; }
        }
        public static gtGameManager Instance
        {
            get { return managerInstance; }
        }
        /// <summary>
        /// Stays null until one of the CreateFacebook overloads has run. A later call replaces the
        /// earlier object.
        /// </summary>
        public static pellaNo.Social.gtFacebook Facebook
        {
            get { return facebookInstance; }
        }
        
        /// <summary>
        /// True from construction and again after StartLoading or Restart. Only FinishLoading
        /// clears it, and while it is set Update skips the updatable components.
        /// </summary>
        public bool IsLoading
        {
            get { return isGameManagerLoading; }
        }
        public string LoadSceneName
        {
            get { return loadSceneName; }
        }
        public gtApplication MainApplication
        {
            get { return mainApplication; }
        }
        public GfxDeviceRenderer CurrentRenderer
        {
            get { return currentRenderer; }
        }
        /// <summary>
        /// The handler is created on first read, so callbacks can be added even before Awake. The
        /// protected setter lets a subclass swap it; if it is set to null, the next read creates a
        /// fresh, empty handler.
        /// </summary>
        public gtEventHandler EventHandler
        {
            get
            {
                if (eventHandler == null)
                {
                    eventHandler = new gtEventHandler();
                }
                return eventHandler;
            }
            protected set { eventHandler = value; }
        }

        /// <summary>
        /// ExitScene tests this field through its implicit bool conversion and calls ExitLocation
        /// on it before leaving a scene.
        /// </summary>
        public static pellaNo.GameSystems.Location currentLocation;

        [HideInInspector]
        public gtLogger Logger = new gtLogger();

        /// <summary>
        /// Kept as an int instead of the enum type, and starts at WaitForLoadScreen.
        /// </summary>
        protected int currentLoadingStage = (int)gtGameManager.EBaseGameManagerLoad_Stage.WaitForLoadScreen;
        protected bool isGameManagerLoading = true;

        /// <summary>
        /// GetLoadingMessage returns this text unless a subclass overrides it.
        /// </summary>
        protected string loadingStatusText = "Loading...";
        
        [SerializeField]
        [HideInInspector]
        protected string loadSceneName;
        
        [SerializeField]
        [HideInInspector]  
        public string defaultSceneName;

        /// <summary>
        /// When false app will not lose focus if lost focus.
        /// Used for phone calls, network rejects.
        /// Setting this to false could cause un-wanted effects if the app losses focus for different reasons.
        /// </summary>
        [HideInInspector]
        public bool skipFocusLoss = true;

        [HideInInspector]
        public pellaNo.gtDebug.DebugHud debugHud;
                
        [NonSerialized]
        public pellaNo.UI.gtTransitionObject    transitionObject;
        [NonSerialized]
        protected  pellaNo.gtDebug.DebugHud     debugHudObject;

        [NonSerialized]
        protected string targetSceneToLoad = string.Empty;
        [NonSerialized]
        protected TransitionType transitionType = TransitionType.None;
        /// <summary>
        /// componentList holds every registered component, and updatableComponentList is the subset
        /// also updated each frame. Both stay null until FirstTimeStartup creates them, so
        /// registering, looking up or updating components has to happen after that.
        /// </summary>
        private List<IGtComponent>   componentList;
        private List<IGtComponent>   updatableComponentList;
        private static gtGameManager    managerInstance = null;
        private static pellaNo.Social.gtFacebook facebookInstance = null;
        private gtApplication   mainApplication;

        #region savewipes
        /// <summary>
        /// These fields are static, so they outlive the DestroyImmediate in Restart. WipeSave sets
        /// them just before restarting.
        /// </summary>
        [HideInInspector]
        public static bool wipeSave = false;
        [HideInInspector]
        public static List<string> wipeSaveKeepLocalFriends = new List<string>();
        [HideInInspector]
        public bool restartGame = false; //used when wiping save to activate game save version expiration
        #endregion

        [HideInInspector]
        public Vector2 threshold2x = new Vector2(1920, 1080);

        [HideInInspector]
        public VariableTableInfo    variableTableInfo           = new VariableTableInfo();
        [HideInInspector]
        public string[]             currencyTypes               = new string[0];
        /// <summary>
        /// FirstTimeStartup raises any value below 1 to 1 before passing it to
        /// gtBufferManager.Create.
        /// </summary>
        [HideInInspector]
        public int                  loadBufferCount             = 1;
        [HideInInspector]
        public int                  maxABGroups                 = 20;
        [HideInInspector]
        public bool                 newNetUser                  = false;
        [HideInInspector]
        public bool                 disableAudio                = false;
        [HideInInspector]
        public bool                 ignoreAssetBundlesScenes    = false;
        [HideInInspector]
        public bool                 ignoreAssetBundlesGameData  = false;
        [HideInInspector]
        public bool                 doFade                      = true;
        [HideInInspector]
        public bool                 force2xInEditor             = false;
        [HideInInspector]
        public bool                 disableNetwork              = false;
        [HideInInspector]
        public bool                 forceUseAtlas               = false;
        [HideInInspector]
        public TextureAtlasInfo[]   textureAtlases;

        [HideInInspector]
        public STransitionInfo      transitionInfo;

        [HideInInspector]
        public BufferInfo           primaryLoadBuffer;
        [HideInInspector]
        public BufferInfo           secondaryLoadBuffer;
        [HideInInspector]
        public BufferInfo           serializationBuffer;
                
        [HideInInspector]
        public gtAnalyticsManager   analyticsManager;
        [HideInInspector]
        public gtTaskManager        taskManager;
        [HideInInspector]
        public ProjectManager       projectManager;
        /// <summary>
        /// Prefabs instantiated by CreateAdditionalComponents. Null slots are skipped.
        /// </summary>
        [HideInInspector]
        public pellaNo.Objects.gtComponent[] additionalComponents = new pellaNo.Objects.gtComponent[0];
        
        /// <summary>
        /// Set once the one-time part of FirstTimeStartup has run, so repeated Awake calls skip
        /// that part. Restart clears it again.
        /// </summary>
        private bool                isFirstTimeStartup      = false;
        /// <summary>
        /// OnApplicationPause swallows its first call by setting this flag. Only later calls reach
        /// the focus hooks.
        /// </summary>
        private bool                canCheckFocus           = false;
        private bool                hasDownloaded           = false;
        /// <summary>
        /// Two-step handoff. PostSceneChange sets sceneJustChanged, the next Update moves it to
        /// sceneChangeReady, and LateUpdate in that same frame raises the PostSceneChange event and
        /// clears it.
        /// </summary>
        private bool                sceneJustChanged        = false;
        private bool                sceneChangeReady        = false;
        private gtGameManager.GfxDeviceRenderer currentRenderer;
        private gtEventHandler      eventHandler;


        public static pellaNo.GameSystems.LocationData[] GetScenesInBuild()
        {
            return elriLiocenes.GetScenesInBuild();
        }
        public static LocationData GetLocationDataFromSceneName(string sceneName)
        {
            return elriLiocenes.GetLocationDataFromSceneName(sceneName);
        }
        public static void CreateFacebook(gtFacebook facebook)
        {
            facebookInstance = facebook;
        }
        /// <summary>
        /// Builds a new gtFacebook with the response callback and initialises it right away with
        /// the init and hide callbacks. Any earlier instance is replaced.
        /// </summary>
        public static void CreateFacebook(gtFacebook.FacebookResponse responeCallback, Facebook.InitDelegate initCallback, Facebook.HideUnityDelegate hideCallback)
        {
            facebookInstance = new gtFacebook(responeCallback);
            facebookInstance.Init(initCallback, hideCallback);
        }
        /// <summary>
        /// Does nothing if a singleton already exists or no gtGameManager is found in the loaded
        /// scenes. Otherwise it runs the found object's Awake by hand, which goes through the
        /// normal startup path.
        /// </summary>
        public static void CreateGameManager()
        {
            if (instance == null)
            {
                gtGameManager obj = FindObjectOfType(typeof(gtGameManager)) as gtGameManager;
                if (obj == null)
                {
                    return;
                }
                obj.Awake();
            }
        }
        /// <summary>
        /// Finds the scene by comparing the given int with gtHelpers.Hash of each build scene's
        /// Unity name, and the first match starts the transition. The profile timer starts before
        /// the search, whether or not a scene matches. Unlike the string overload, this one starts
        /// no bundle load and no availability check.
        /// </summary>
        public static void StartSceneTransition(int sceneName)
        {
            StarProfileManager.StartProfile("gtGameManager>TotalLoadSceneTime", "from start transition to end");

            LocationData[] sceneList = GetScenesInBuild();
            for (int x = 0; x < sceneList.Length; ++x)
            {
                string unityScene = sceneList[x].GetUnitySceneName();
                if (sceneName == gtHelpers.Hash(unityScene))
                {
                    instance.BeginSceneTransition(unityScene);
                    break;
                }
            }
        }
        /// <summary>
        /// Leaves a breadcrumb, fires analytics for certain scene pairs, and stops if the scene can
        /// neither be streamed nor found as an asset bundle. Otherwise it resets profiling, starts
        /// the scene bundle loading and begins the fade-out.
        /// </summary>
        public static void StartSceneTransition(string sceneName)
        {
            ZenmetorCrittercism.LeaveBreadcrumb("Scene Transition: " + sceneName);
            // Application.loadedLevelName is the scene being left. Opening "Store_clothing" from
            // "character_creation" counts as avatar customization, and opening it from anywhere
            // else counts as opening the clothing store.
            if (Application.loadedLevelName == "character_creation" && sceneName == "Store_clothing")
            {
                StarAnalyticsEvents.AvatarCustomizationEvent();
            }
            else if (sceneName == "Store_clothing")
            {
                StarAnalyticsEvents.OpenClothingStoreEvent();
            }
            if (Application.loadedLevelName == "RealRaps")
            {
                StarAnalyticsEvents.RapsExitEvent();
            }
            if (sceneName == "RealRaps")
            {
                StarAnalyticsEvents.RapsEnterEvent();
            }
            ZenmetorCrittercism.BeginTransaction("Scene Loading");
            GameNotificationManager.BlockForTransition();
            // Scene bundles are named after the lower-cased scene name plus "_scene", so
            // "Store_clothing" becomes "store_clothing_scene".
            string bundle = sceneName.ToLower() + "_scene";
            if( Application.CanStreamedLevelBeLoaded(sceneName) == false 
                && StarAssetBundleManager.Instance.DoesAssetBundleExist(bundle) == false)
            {
                // The "Scene Loading" transaction begun above is marked failed when neither a
                // streamed level nor a scene bundle exists.
                ZenmetorCrittercism.FailTransaction("Scene Loading");
                return;
            }
            StarProfileManager.ClearCumulativeTimes();
            StarProfileManager.StartProfile("gtGameManager>TotalLoadSceneTime", "from start transition to end");

            // The bundle load runs as a coroutine on the manager and is not waited on here.
            // EnterScene later asks for the same bundle and waits for it before loading the level.
            if (instance.ignoreAssetBundlesScenes == false && StarAssetBundleManager.Instance.DoesAssetBundleExist(bundle))
            {
                instance.StartCoroutine(StarAssetBundleManager.Instance.LoadAssetBundle(bundle, true));
            }
            instance.BeginSceneTransition(sceneName);
        }

        /// <summary>
        /// Handles a pending deep link only outside "loadscene" and once StarGameManager is no
        /// longer loading. Then it closes the "Scene Loading" transaction, starts the fade-in,
        /// unloads all bundles with a false argument, and stops the profile started by
        /// StartSceneTransition.
        /// </summary>
        public static void EndSceneTransition()
        {
            if (Application.loadedLevelName != "loadscene" && StarDeepLinkController.appWasOpenedFromDeepLink && !StarGameManager.Instance.IsLoading)
            {
                StarDeepLinkController.HandleDeepLink();
            }
            ZenmetorCrittercism.EndTransaction("Scene Loading");
            instance.FinishSceneTransition();
            
            StarAssetBundleManager.Instance.unloadAll(false);

            StarProfileManager.StopProfile("gtGameManager>TotalLoadSceneTime");
            StarProfileManager.GetCumulativeTimes();
        }

        /// <summary>
        /// Native entry point from the "AtlasWriter" plugin. FirstTimeStartup calls it once to fill
        /// currentRenderer.
        /// </summary>
        [DllImport("AtlasWriter", EntryPoint = "GetRenderingDevice")]
        private static extern int GetRenderingDevice();


        #region Event Handling
        /// <summary>
        /// These methods pass straight through to EventHandler, which is created on demand.
        /// </summary>
        public void AddCallback(Enum type, gtEventHandler.CallbackFunction func, object userData = null)
        {
            EventHandler.AddCallback(type, func, userData);
        }
        public void AddCallback(Enum type, MethodInfo method, object userData)
        {
            EventHandler.AddCallback(type, method, userData);
        }
        public void RemoveCallbacks(Enum type)
        {
            EventHandler.RemoveCallbacks(type);
        }
        public void RemoveCallbacks(Enum type, gtEventHandler.CallbackFunction func)
        {
            EventHandler.RemoveCallbacks(type, func);
        }
        public void Raise(gtEvent pEvent)
        {
            EventHandler.Raise(pEvent);
        }
        #endregion


        #region Scene Transitioning
        /// <summary>
        /// Set by ExitScene and read by EnterScene and PostSceneChange. It keeps its value until
        /// the next ExitScene.
        /// </summary>
        private string      nextSceneName = string.Empty;
        public string       NextSceneName { get { return nextSceneName; } }
        /// <summary>
        /// Runs the location's exit and the manager's PreSceneChange, which notifies components and
        /// starts the font clearing. It then records the target and loads the intermediate
        /// "TransitionScene". The outgoing scene's bundle is force-unloaded only when the target
        /// differs: leaving "RealRaps" for "Store_clothing" unloads "realraps_scene", while
        /// reloading the same scene keeps it.
        /// </summary>
        public void         ExitScene(string sceneName)
        {
            if (currentLocation)
            {
                currentLocation.ExitLocation();
            }

            StarProfileManager.StartProfile("gtGameManager>PreSceneChange", "running Pre Scene Change logic");

            instance.PreSceneChange(sceneName);
            StarProfileManager.StopProfile("gtGameManager>PreSceneChange");

            // The scene name is captured before LoadLevel so the comparison below uses the scene
            // being left.
            string unloadScene = Application.loadedLevelName;
            nextSceneName = sceneName;


            StarProfileManager.StartProfile("gtGameManager>LoadLevelUnity", "unity loadlevel call");
            Application.LoadLevel("TransitionScene");
            StarProfileManager.StopProfile("gtGameManager>LoadLevelUnity");

            if (unloadScene != nextSceneName)
            {
                StarAssetBundleManager.Instance.unloadAssetBundleForce( unloadScene.ToLower() + "_scene", true);
            }
        }
        /// <summary>
        /// Must run after ExitScene, since it works entirely from nextSceneName. It waits for the
        /// scene bundle when bundles are used and one exists, loads the target level, then runs
        /// PostSceneChange, which sets the flag behind the delayed PostSceneChange event.
        /// </summary>
        public IEnumerator  EnterScene()
        {   
            StarProfileManager.StartProfile("gtGameManager>LoadSceneAssetBundle", "Loading Scene Asset");
            if (instance.ignoreAssetBundlesScenes == false && StarAssetBundleManager.Instance.DoesAssetBundleExist(nextSceneName.ToLower() + "_scene"))
            {
                yield return StartCoroutine(StarAssetBundleManager.Instance.LoadAssetBundle( nextSceneName.ToLower() + "_scene", true));
            }
            StarProfileManager.StopProfile("gtGameManager>LoadSceneAssetBundle");
            StarProfileManager.StartProfile("gtGameManager>LoadLevelUnity", "unity loadlevel call");
            Application.LoadLevel(nextSceneName);
            StarProfileManager.StopProfile("gtGameManager>LoadLevelUnity");
            StarProfileManager.StartProfile("gtGameManager>PostSceneChange", "Post Scene Change logic");

            instance.PostSceneChange(nextSceneName);

            StarProfileManager.StopProfile("gtGameManager>PostSceneChange");
            yield break;
        }
        #endregion

        /// <summary>
        /// The base CheckCost allows every cost and the base SpendCost does nothing; subclasses
        /// override the int versions. The string overloads hash the name with gtHelpers.Hash and
        /// forward to them, so overrides see hashed ids, and the string CheckCost always passes
        /// showPopup as true.
        /// </summary>
        public virtual bool CheckCost(int costType, int amount, bool showPopup = true)
        {
            return true;    
        }
        public bool CheckCost(string costType, int amount)
        {
            return CheckCost(gtHelpers.Hash(costType), amount);
        }
        public virtual void SpendCost(int costType, int amount)
        {
        }
        public void SpendCost(string costType, int amount)
        {
            SpendCost(gtHelpers.Hash(costType), amount);
        }
        /// <summary>
        /// Called as this component is being destroyed.
        /// Good place to do any destroy cleanup.
        /// </summary>
        protected virtual void OnManagerDestroy()
        {
        }
        public virtual string GetLoadingMessage()
        {
            return loadingStatusText;
        }

        /// <summary>
        /// Loads the particular saves location
        /// </summary>
        /// <param name="forcedLastScene">Forces the game to load the specified location.</param>
        /// <returns> Returnss false if it cant load the location because its currently loading. </returns>
        public virtual bool LoadLastSaveLocation(string forcedLastScene = null)
        {
            if (IsLoading)
            {
                return false;
            }
            return true;
        }
        public virtual bool LoadPreviousLocation()
        {
            if (IsLoading)
            {
                return false;
            }
            return true;
        }

        public virtual void HandledGameEvent(string eventName, List<object> eventParams)
        {
        }

        
        #region Fun stuff
        /// <summary>
        /// Wipes the profile and resets the game manager
        /// </summary>
        public virtual void WipeSave(bool keepLocalFriends)
        {
            if (keepLocalFriends)
                wipeSaveKeepLocalFriends = new List<string>(StarPlayerInfo.Instance.LocalFriendPlayerZenmetorIDs);
            else
                wipeSaveKeepLocalFriends.Clear();
            wipeSave = true;
            Restart();
        }
        #endregion

        /// <summary>
        /// Testing function to allow me to restart the entire game manager
        /// </summary>
        public void Restart()
        {
            StartLoading();

            updatableComponentList.Clear();
            for (int x = componentList.Count - 1; x >= 0; --x)
            {
                componentList[x].DestroyComponent();
            }
            if (NetworkManager.Instance != null)
            {
                NetworkManager.Instance.ClearLongPollingPayloadSecurity();
            }
            StarChatManager.Clear();
            componentList.Clear();
            isFirstTimeStartup          = false;

            gtScriptableObject<gtStringManager>.Destroy();
            elriLiocenes.ClearInstance();
            gtScriptableObject<elriLiocenes>.Create();
            gtSingleton<QuestUIManager>.Destroy();
            gtSingleton<StarChatUIManager>.Destroy();
            
            // Detaching the fade object first keeps it from being destroyed along with the
            // manager's hierarchy, so it survives into "loadscene".
            if(transitionObject != null)
            {
                transitionObject.transform.SetParent(null, true);
            }
            // managerInstance is not reset to null here. After DestroyImmediate, Unity's
            // overloaded comparison treats it as null, so the manager in "loadscene" can claim the
            // singleton.
            DestroyImmediate(instance.gameObject);
            
            Application.LoadLevel("loadscene");
            isGameManagerLoading = true;
        }
                
        /// <summary>
        /// StartLoading resets both the stage and the flag, but FinishLoading clears only the flag
        /// and leaves currentLoadingStage where it is.
        /// </summary>
        public void StartLoading()
        {
            currentLoadingStage = (int)EBaseGameManagerLoad_Stage.WaitForLoadScreen;
            isGameManagerLoading = true; 
        }
        public void FinishLoading()
        {
            isGameManagerLoading = false;
        }
        /// <summary>
        /// Adds the component to both lists and hooks its Destroyed event. Adding the same
        /// component twice creates duplicate entries and callbacks.
        /// </summary>
        public void AddUpdatableGtComponent(IGtComponent component)
        {
            updatableComponentList.Add(component);
            AddGtComponent(component);
        }
        /// <summary>
        /// Matches the exact runtime type only, so subclasses of T are not found. The first
        /// registered match wins, and default(T), null for reference types, comes back when there
        /// is none.
        /// </summary>
        public T GetGtComponent<T>() where T : IGtComponent
        {
            Type componentType = typeof(T);
            for (int x = 0; x < componentList.Count; ++x)
            {
                if (componentList[x].GetType() == componentType)
                {
                    return (T)componentList[x];
                }
            }
            return default(T);
        }
        
        #region private methods
        /// <summary>
        /// Runs once from FirstTimeStartup in play mode. Overrides that skip the base call keep the
        /// project's run-in-background setting.
        /// </summary>
        protected virtual void OnFirstTimeStartup()
        {
            Application.runInBackground = false;
        }
        protected virtual void OnLoadTimeStartup()
        {
        }
        /// <summary>
        /// Called from Awake only when FirstTimeStartup returned true.
        /// </summary>
        protected virtual void OnStart()
        {
            if (!Application.isPlaying)
            {
            }
        }

        /// <summary>
        /// Called during the update loop of the game manager. 
        /// </summary>
        /// <param name="isLoading">True if the game manager is performing some sort of loading functionality.</param>
        protected virtual void OnUpdate(bool isLoading)
        {

        }
        protected virtual string OnRestart(bool destroyObject)
        {
            return elriLiocenes.GetLoadScene();
        }
        /// <summary>
        /// Reached from OnApplicationQuit and tears down the logger, string and localization
        /// singletons.
        /// </summary>
        protected virtual void OnAppExit()
        {
            gtLogger.Destroy();
            gtScriptableObject<gtStringManager>.Destroy();
            gtScriptableObject<gtLocalizationManager>.Destroy();            
        }
        /// <summary>
        /// Called when app has lost focus.
        /// <see cref="gtGameManager.skipFocusLoss"/> to ignore that it has lost focus.
        /// Could cause problems with network sockets.
        /// </summary>
        protected virtual void OnLoseFocus()
        {
        }
        protected virtual void OnGainFocus()
        {
        }
        protected virtual void OnEditorRecompile()
        {
            UpdateScenesInBuild();
        }
        /// <summary>
        /// UserData must hold a boxed bool; anything else throws on the cast. In play mode a
        /// required restart rebuilds the manager and then clears the language listeners, while
        /// false does nothing. Outside play mode the event is raised again on the manager's own
        /// handler.
        /// </summary>
        public virtual void OnLanguageChange(gtEvent locEvent)
        {
            bool restartRequired = (bool)locEvent.UserData;
            if (Application.isPlaying && restartRequired == true)
            {                
                instance.Restart();
                gtLocalizationManager.ClearLanguageChangeListeners();
            }
            else if (!Application.isPlaying)
            {
                Raise(locEvent);
            }
        }
        protected virtual bool OnLoad()
        {
            return true;
        }

        protected virtual void UpdateCheckCallback(bool success, int numAssets, string updateTitle, string updateMsg, object appJSONNode)
        {
        }

        /// <summary>
        /// PreFadeOut is raised before the guard, so it fires even for a request that is ignored
        /// while a fade-out runs, and the first target wins. The fade is skipped, and
        /// OnFadeOutComplete called at once, when there is no fade object, fading is off, or the
        /// object is already at alpha 1. Otherwise a tween of transitionDuration × 1000, for
        /// example 1500 for 1.5, calls it on completion.
        /// </summary>
        protected virtual void BeginSceneTransition(string sceneName)
        {
            EventHandler.Raise(new gtEvent(ESceneTransition_Type.PreFadeOut, sceneName));
            if (transitionType == TransitionType.FadeOut)
            {
                return;
            }

            if( gtStaticComponent<gtRewardManager>.Exists() )
                gtStaticComponent<gtRewardManager>.Instance.TriggerAllRewards();

            transitionType      = TransitionType.FadeOut;
            targetSceneToLoad   = sceneName;

            bool completeFade = false;
            if (transitionObject != null && transitionObject.Alpha == 1f)
            {
                completeFade = true;
            }
            if (transitionObject == null || (!doFade || completeFade))
            {
                OnFadeOutComplete(null);
            }
            else
            {

                transitionObject.ImageActive = true;
                gtTweener.AddTween(transitionObject, transitionInfo.transitionDuration * 1000f, gtTweener.EProgressStyle.EaseInOut, true)
                    .TweenAlpha(1, 0)
                    .WithCallback(OnFadeOutComplete);
            }
        }
        
        /// <summary>
        /// Runs the same tween as a scene fade-out, but with the caller's callback and without
        /// touching transitionType. OnFadeOutComplete and ExitScene are therefore not triggered.
        /// transitionObject must already exist.
        /// </summary>
        public void FadeOutWithCallback(gtTweenObject.TweenCallbackFunction tweenCb, object userData = null)
        {
            transitionObject.ImageActive = true;
            gtTweener.AddTween(transitionObject, transitionInfo.transitionDuration * 1000f, gtTweener.EProgressStyle.EaseInOut, true)
                .TweenAlpha(1, 0)
                .WithCallback(tweenCb, userData);
        }

        /// <summary>
        /// Skips the tween and completes at once when there is no fade object, fading is off, or
        /// the image is already inactive, since there is nothing left to fade away.
        /// </summary>
        protected virtual void FinishSceneTransition()
        {
            transitionType = TransitionType.FadeIn;
            EventHandler.RaiseEvent(ESceneTransition_Type.FadeInBegin);
            if (transitionObject != null)
            {
                transitionObject.TurnOffLoad();
            }
            if (transitionObject == null || (!doFade || !transitionObject.ImageActive))
            {
                OnFadeInComplete(null);
            }
            else
            {
                transitionObject.ImageActive = true;
                gtTweener.AddTween(transitionObject, transitionInfo.transitionDuration * 1000f, gtTweener.EProgressStyle.EaseInOut, true)
                    .TweenAlpha(0, 1)
                    .WithCallback(OnFadeInComplete);
            }
        }

        /// <summary>
        /// Starts the font clearing, which waits five frames and so runs after the new scene has
        /// begun loading. Then it notifies components in registration order.
        /// </summary>
        protected virtual void PreSceneChange(string sceneName)
        {
            StartCoroutine(ClearAllFontCharacterData());

            for (int x = 0; x < componentList.Count; ++x)
            {
                componentList[x].OnPreSceneChange(sceneName);
            }
        }
        /// <summary>
        /// Components hear OnSceneChange right away. The PostSceneChange event itself comes later,
        /// through the sceneJustChanged handoff in Update and LateUpdate.
        /// </summary>
        protected virtual void PostSceneChange(string sceneName)
        {
            sceneJustChanged = true;

            for (int x = 0; x < componentList.Count; ++x)
            {
                componentList[x].OnSceneChange();
            }
        }
        /// <summary>
        /// Also used as the tween callback, and its argument is ignored. The scene is exited only
        /// while transitionType is still FadeOut, and the target is cleared after ExitScene
        /// returns.
        /// </summary>
        protected virtual void OnFadeOutComplete(gtEvent evnt)
        {
            if (transitionObject != null) {
                transitionObject.TurnOnLoad();
            }

            if (transitionType == TransitionType.FadeOut) {
                instance.ExitScene(targetSceneToLoad);
                targetSceneToLoad = string.Empty;
            }
            transitionType = TransitionType.None;
        }
        /// <summary>
        /// Hides the fade image. In "loadscene" it also moves the stage to SetDeviceID, the first
        /// value of EBaseGameManagerLoad_Stage.
        /// </summary>
        protected virtual void OnFadeInComplete(gtEvent evnt)
        {
            if (transitionObject != null)
            {
                transitionObject.ImageActive = false;
            }
            if (Application.loadedLevelName.Equals("loadscene"))
            {
                currentLoadingStage = (int)EBaseGameManagerLoad_Stage.SetDeviceID;
            }
        }
        #endregion
        #region Utility
        /// <summary>
        /// In play mode, a second manager is refused and the first keeps the slot. Outside play
        /// mode, a newcomer always takes over, and if the old one is exactly the base gtGameManager
        /// while the newcomer is a subclass, the old GameObject is destroyed. DontDestroyOnLoad
        /// keeps the claiming object across level loads.
        /// </summary>
        protected bool CreateSingleton()
        {
            if (managerInstance != null && managerInstance != this)
            {
                if (Application.isPlaying)
                {
                    return false;
                }
                else if (managerInstance.GetType() == typeof(pellaNo.Manager.gtGameManager) && GetType() != typeof(pellaNo.Manager.gtGameManager))
                {
                    DestroyImmediate(managerInstance.gameObject);
                }
            }
            DontDestroyOnLoad(this);
            managerInstance = this;
            return true;
        }
        /// <summary>
        /// Waits five end-of-frame points, then visits active UI Text objects and sets
        /// characterInfo to null once per distinct font. A null font is added to the seen list too,
        /// so it is checked only once.
        /// </summary>
        private IEnumerator ClearAllFontCharacterData()
        {
            int waitFrames = 5;
            while (waitFrames > 0)
            {
                yield return new WaitForEndOfFrame();
                --waitFrames;
            }

            List<Font> clearedFonts = new List<Font>();
            UnityEngine.UI.Text[] textObjects = FindObjectsOfType<UnityEngine.UI.Text>();
            foreach (var textObject in textObjects)
            {
                if(!clearedFonts.Contains(textObject.font))
                {
                    clearedFonts.Add(textObject.font);
                    if (textObject.font != null)
                    {
                        textObject.font.characterInfo = null;
                    }
                }
            }
        }
        #endregion
        #region Initialization

        /// <summary>
        /// Forces these fields back to false or null on every FirstTimeStartup pass, overriding
        /// whatever was serialized for them.
        /// </summary>
        private void SetScriptDefines()
        {
            newNetUser          = false;
            disableNetwork      = false;
            debugHud            = null;
            force2xInEditor     = false;
            forceUseAtlas = false;
        }
        

        /// <summary>
        /// Returns false for a rejected duplicate, outside play mode, or when the one-time setup
        /// has already run. Steps before the isFirstTimeStartup check run on every successful
        /// play-mode call, and those after it run only once until Restart clears the flag.
        /// </summary>
        private bool FirstTimeStartup()
        {
            // A rejected duplicate destroys its own GameObject only when that object is not the
            // singleton's. A second manager on the same GameObject is left in place and carries
            // on.
            if (!CreateSingleton() && instance.gameObject != gameObject)
            {
                DestroyImmediate(gameObject);
                return false;
            }
            if (!Application.isPlaying)
            {
                return false;
            }
            
            SetScriptDefines();

            if (componentList == null)
            {
                componentList       = new List<IGtComponent>();
            }
            if (updatableComponentList == null)
            {
                updatableComponentList = new List<IGtComponent>();
            }

            GameObject assetBundlePrefab = new GameObject("BundleManager");
            DontDestroyOnLoad(assetBundlePrefab);
            assetBundlePrefab.AddComponent<StarAssetBundleManager>();

            Logger.SetAsSingleton();

            if (isFirstTimeStartup)
            {
                return false;
            }
            #region is first time startup
            // Outside debug builds, debug and audio overrides are switched off and focus loss is
            // always handled.
            if (Debug.isDebugBuild == false)
            {
                debugHud            = null;
                disableAudio        = false;
                skipFocusLoss       = false;
                force2xInEditor     = false;
            }
            isFirstTimeStartup = true;
            currentRenderer = (GfxDeviceRenderer)GetRenderingDevice();
            gtApplication.SetApplication(out mainApplication);
            gtHelpers.Random_Seed();
            gtDevice.CreateDeviceID();
            if (Application.isPlaying == false)
            {
                gtVariableTable.Create(variableTableInfo);
            }
            else
            {
                if(Debug.isDebugBuild  && debugHudObject == null && debugHud != null)
                {
                    debugHudObject = UnityEngine.Object.Instantiate(debugHud);
                    
                    debugHudObject.transform.SetParent(transform);
                    debugHudObject.transform.localScale = Vector3.one;
                }

                if (loadBufferCount < 1)
                {
                    loadBufferCount = 1;
                }
                gtBufferManager.Destroy();
                gtBufferManager.Create(primaryLoadBuffer, serializationBuffer, loadBufferCount);
                // The fade object is created only when fading is on and transitionInfo names a
                // prefab. As a child of the manager, it persists across scene loads with it.
                if (transitionObject == null && transitionInfo.transitionObject != null && doFade)
                {
                    transitionObject                        = UnityEngine.Object.Instantiate(transitionInfo.transitionObject);
                    transitionObject.transform.SetParent(transform);
                    transitionObject.transform.localScale   = Vector3.one;
                }
                gtTimer.Create();
                gtTweener.Create();

                // Overwrites any serialized default scene with the one elriLiocenes reports.
                defaultSceneName = elriLiocenes.GetDefaultScene();
            }
			
			AtlasManager.Initialize(this.textureAtlases);
            OnFirstTimeStartup();
            // In any scene other than "loadscene", the managers are created right away through
            // LoadTimeStartup. In "loadscene" this step is left out.
            if (!Application.loadedLevelName.Equals("loadscene"))
            {
                LoadTimeStartup();
            }
            
            #endregion
            return true;
        }

        /// <summary>
        /// Executed directly after OnFirstTimeStartup().
        /// <see cref="gtGameManager.OnLoadTimeStartup"/> for more information.
        /// </summary>
        public bool LoadTimeStartup()
        {

            gtScriptableObject<gtLocalizationManager>.Create();
            gtScriptableObject<gtStringManager>.Create();
            CreateSerializationManager();          
            gtVariableTable.Create(variableTableInfo);

            CreateTaskManager();
            CreateProjectManager();

            CreateAdditionalComponents();

            if (gtSingleton<ChatDataManager>.Exists())
                gtSingleton<ChatDataManager>.PostLoad();

            OnLoadTimeStartup();
            return true;
        }

        // separated this into a coroutine to allow us to yield while waiting for bundles.
        public IEnumerator LoadManagersCo()
        {
            //load string manager from a bundle
            //wait for bundles or timeout
            CreateSerializationManager();

            // Each data bundle is loaded and waited on before the managers that read it are
            // created, and unloaded once they exist. With ignoreAssetBundlesGameData set, these
            // waits are skipped and the managers are created directly.
            if (!ignoreAssetBundlesGameData)
            {
                //wait for an asset bundle or timeout the load
                yield return StartCoroutine(StarAssetBundleManager.Instance.LoadAssetBundle("strings", false));
            }
            gtScriptableObject<gtLocalizationManager>.Create();
            gtScriptableObject<gtStringManager>.Create();
            if (!ignoreAssetBundlesGameData)
            {
                StarAssetBundleManager.Instance.unloadAssetBundle("strings", true);
            }
            // This coroutine reports progress in eight increments of 1 before moving to the next
            // load stage, yielding a frame after most of them so the load screen can redraw.
            StarProjectLoadScene.IncLoadPercent(1);
            yield return null;
            //load the variable table from a asset bundle
            if (!ignoreAssetBundlesGameData)
            {
                //wait for an asset bundle or timeout the load
                yield return StartCoroutine(StarAssetBundleManager.Instance.LoadAssetBundle("lists", false));
            }
            gtVariableTable.Create(variableTableInfo);
            gtVariableTable.SetString("analyticType", "START");
            gtVariableTable.SetValue("currentmode", 2);
            // "mid" is stored in PlayerPrefs as "START" when absent, so the variable table always
            // receives a value for it.
            if (!PlayerPrefs.HasKey("mid"))
            {
                PlayerPrefs.SetString("mid", "START");
            }
            gtVariableTable.SetString("mid", PlayerPrefs.GetString("mid"));
            if (!ignoreAssetBundlesGameData)
            {
                StarAssetBundleManager.Instance.unloadAssetBundle("lists", true);
            }
            //download the asset data
            yield return StartCoroutine(StarGameDataDownload.Instance.DownloadABCasesCo());
            StarProjectLoadScene.IncLoadPercent(1);
            yield return null;

            //execute any code required for initializations of singletons that require the other managers and singletons loaded.

            ScriptManager.Instance.Init();//init so we can load the story justs like the rest of the game


            ProceduralsManager.Instance.Init();
            // RewardAmountsManager is fetched from the manager's own GameObject, so it has to be
            // attached there before this runs.
            GetComponent<RewardAmountsManager>().Init();
            StarProjectLoadScene.IncLoadPercent(1);
            
            CreateTaskManager(); // building the tasks

            StarProjectLoadScene.IncLoadPercent(1);

            CreateProjectManager();
            StarProjectLoadScene.IncLoadPercent(1);
            yield return null;

            CreateAdditionalComponents();
            StarProjectLoadScene.IncLoadPercent(1);
            yield return null;


            gtSingleton<ChatDataManager>.Create();
            if (gtSingleton<ChatDataManager>.Exists())
                gtSingleton<ChatDataManager>.PostLoad();

            if( GameNotificationManager.Exists)
                GameNotificationManager.Instance.PostLoad();

            StarProjectLoadScene.IncLoadPercent(1);
            yield return null;

            // The "tasks" bundle stays loaded while StarGameManager's own OnLoadTimeStartupCo
            // runs.
            if (!ignoreAssetBundlesGameData)
            {
                yield return StartCoroutine(StarAssetBundleManager.Instance.LoadAssetBundle("tasks", true));
            }
            
            yield return StartCoroutine( StarGameManager.Instance.OnLoadTimeStartupCo());

            if (!ignoreAssetBundlesGameData)
            {
                StarAssetBundleManager.Instance.unloadAssetBundle("commandlists", true);
            }

            // Runs after the bundle unloads so assets no longer referenced can be released. Then
            // the load stage advances and a save is requested.
            Resources.UnloadUnusedAssets();
            StarProjectLoadScene.IncLoadPercent(1);
            yield return null;
            StarProjectLoadScene.NextLoadStage(null); //increment 1/10
            StarGameManager.Instance.DemandSave(false);
                      
        }

        /// <summary>
        /// Each call adds a new child object with its own serializer and initialises it at once.
        /// LoadTimeStartup and LoadManagersCo each call it.
        /// </summary>
        private void CreateSerializationManager()
        {
            StarProtoBufSerialization serializationManager = null;
            GameObject componentObject = new GameObject("StarProtoBufSerialization");
            serializationManager = componentObject.AddComponent<StarProtoBufSerialization>();
            componentObject.transform.SetParent(transform);
            serializationManager.Init();
        }

        /// <summary>
        /// A null prefab yields nothing. Otherwise the clone is parented under the manager and
        /// registered, but not as an updatable component.
        /// </summary>
        private void CreateProjectManager()
        {
            ProjectManager newComponent = null;
            CreateComponent(projectManager, out newComponent);
            if (newComponent != null)
            {
                newComponent.transform.SetParent(transform);
                AddGtComponent(newComponent);
            }
        }

        private void CreateTaskManager()
        {
            gtTaskManager manager = null;
            CreateComponent(taskManager, out manager);
            if (manager == null)
            {
                return;
            }
            manager.transform.parent = transform;
            AddGtComponent(manager);
        }
        
        /// <summary>
        /// Every call instantiates fresh copies of all non-null prefabs, so calling it twice
        /// registers duplicates.
        /// </summary>
        public void CreateAdditionalComponents()
        {
            for (int x = 0; x < additionalComponents.Length; ++x)
            {
                if (additionalComponents[x] == null)
                {
                    continue;
                }

                pellaNo.Objects.gtComponent newComponent = null;
                CreateComponent(additionalComponents[x], out newComponent);
                if (newComponent != null)
                {
                    newComponent.transform.SetParent(transform);
                    AddGtComponent(newComponent);
                }
            }
        }
        /// <summary>
        /// Clones the prefab with Instantiate, or yields null when the prefab is null. The clone
        /// starts at the scene root until the caller reparents it.
        /// </summary>
        private void CreateComponent<T>(T prefab, out T result) where T : pellaNo.Objects.gtComponent
        {
            result = null;
            if (prefab == null)
            {
                result = null;
                return;
            }
            if (result == null && prefab != null)
            {
                result = UnityEngine.Object.Instantiate(prefab);
            }
        }
        #endregion Initialization
        #region Component Stuff
        /// <summary>
        /// Removes the first occurrence of the destroyed component from both lists, then sweeps out
        /// null entries, restarting the scan after each removal. For example, [A, null, B, null]
        /// takes three passes. The checks go through the interface type, so they compare references
        /// and only true nulls are removed.
        /// </summary>
        private void OnComponentDestroyed(gtEvent evnt)
        {

            componentList.Remove(evnt.UserData as IGtComponent);
            updatableComponentList.Remove(evnt.UserData as IGtComponent);
            bool exitWhileLoop = false;
            while (!exitWhileLoop)
            {
                exitWhileLoop = true;
                for (int x = 0; x < componentList.Count; ++x)
                {
                    if (componentList[x] == null)
                    {
                        exitWhileLoop = false;
                        componentList.RemoveAt(x);
                        break;
                    }
                }
            }
            exitWhileLoop = false;
            while (!exitWhileLoop)
            {
                exitWhileLoop = true;
                for (int x = 0; x < updatableComponentList.Count; ++x)
                {
                    if (updatableComponentList[x] == null)
                    {
                        exitWhileLoop = false;
                        updatableComponentList.RemoveAt(x);
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Hooks the component's Destroyed event so OnComponentDestroyed can drop it from both
        /// lists.
        /// </summary>
        private void AddGtComponent(IGtComponent component)
        {
            componentList.Add(component);
            component.EventHandler.AddCallback(EObjectEvent_Type.Destroyed, OnComponentDestroyed, null);
        }
        #endregion

        #region Update Loop
        #region Unity Callbacks
        /// <summary>
        /// Public so CreateGameManager and Update can call it directly. The first four steps run on
        /// every call, even for a duplicate that FirstTimeStartup then destroys.
        /// </summary>
        public void Awake()
        {
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
            APluginManager.InitPluginsInAwake();
            gtHelpers.SetIs2xDevice();
            StarLoggerInit.InitializeStarLogger();

            if (FirstTimeStartup())
            {
                OnStart();
            }
        }

        /// <summary>
        /// Runs Awake again whenever the singleton is gone, then stops outside play mode. In play
        /// mode, back key, timers, tweens and queued events update first, then components unless
        /// loading, then the scene flag handoff, and last OnUpdate.
        /// </summary>
        public void Update()
        {
            if (managerInstance == null)
            {
                Awake();
            }
            if (!Application.isPlaying)
            {
                return;
            }
            
            if (BackKeyManager.Exists)
                BackKeyManager.Instance.CheckBackKey();
            gtTimer.Update();
            gtTweener.Update();
            gtEventManager.Update();
            
            if (!IsLoading)
            {
                for (int x = 0; x < updatableComponentList.Count; ++x)
                {
                     if(updatableComponentList[x] != null)
                     {
                         updatableComponentList[x].Update();
                     }
                }
            }
            if (sceneJustChanged)
            {
                sceneJustChanged = false;
                sceneChangeReady = true;
            }
            
            OnUpdate(isGameManagerLoading);
        }
        /// <summary>
        /// Raises PostSceneChange with the scene loaded at that moment, once per handoff from
        /// Update.
        /// </summary>
        private void LateUpdate()
        {
            if (sceneChangeReady)
            {
                sceneChangeReady = false;
                EventHandler.Raise(new gtEvent(ESceneTransition_Type.PostSceneChange, Application.loadedLevelName));
            }
        }

        /// <summary>
        /// Only the current singleton runs teardown. A rejected duplicate destroyed in
        /// FirstTimeStartup skips it.
        /// </summary>
        public void OnDestroy()
        {
            if (managerInstance && managerInstance == this)
            {
                OnManagerDestroy();
                AtlasManager.Cleanup();             
                AssetBundleManager.UnloadAll();
            }
        }

        public void OnApplicationQuit()
        {
            OnAppExit();
        }
        /// <summary>
        /// Unity passes true when the app pauses, so true reaches OnLoseFocus and false reaches
        /// OnGainFocus. The very first call is swallowed.
        /// </summary>
        public void OnApplicationPause(bool focusStatus)
        {
            if (!canCheckFocus)
            {
                canCheckFocus = true;
                return;
            }
            if (focusStatus == false)
            {
                OnGainFocus();
            }
            else
            {
                OnLoseFocus();
            }
        }
        #endregion
       
        #endregion Update Loop

        #region SceneManagement
        public void UpdateScenesInBuild()
        {
            elriLiocenes.UpdateScenesInBuild();
        }
        #endregion
    }
}
