/*
 * Holds the start-up sequence for the native plugin managers, plus two app-wide settings.
 * InitPluginsInAwake creates the Java tools, purchase, ads and notification managers.
 * InitPluginsInStart then starts stats, social and other managers and builds the analytics
 * integrations from AStatsManager.analytics, so it must follow both its own AStatsManager.Init
 * call and the Awake step. UpdatePluginsInfo hooks the owned-item query to scene fade-in and
 * pushes user data, push registration and the social achievement handlers. The vocal weight and
 * offset are static values that change only through their string setters.
 */
using Zenmetor.Plugins;

public class APluginManager
{
    /// <summary>
    /// Set in InitPluginsInStart and read by AIAPManager.RequestPurchase, so purchases must wait
    /// until that step has run.
    /// </summary>
    public static AInAppPurchaseZenmetorAnalyticsIntegration mAInAppPurchaseZenmetorAnalyticsIntegration;
    
    /// <summary>
    /// Set in InitPluginsInStart and used by ASocialManager's sign-in and sign-out, which therefore
    /// need that step first.
    /// </summary>
    public static ASocialZenmetorAnalyticsIntegration mASocialZenmetorAnalyticsIntegration;
    
    public static void InitPluginsInAwake()
    {
        AJavaTools.Init(null);
        AJavaTools.Permissions.PermissionRequestCompleted += new System.EventHandler<Zenmetor.Plugins.AJavaTools.PermissionRequestCompletedEventArgs>(APluginManager.OnPermissionRequestCompleted);
        AIAPManager.Init();
        AAdsManager.Init();
        ANotificationManager.Init();
    }
    
    public static void InitPluginsInStart()
    {
        AStatsManager.Init();
        ASocialManager.Init();
        ACSManager.Init();
        BackKeyManager.Init();
        // The network plugin starts only when this property is true, with true passed as the
        // fallback value.
        if (AJavaTools.Properties.GetPropertyBool("PACKETZOOM_ENABLED", true))
        {
            PZAndroid.Init("YOUR_PACKETZOOM_APP_ID", "YOUR_PACKETZOOM_APP_KEY");
        }
        // These integrations need AStatsManager.Init, run just above, and AAdsManager.Init, run in
        // InitPluginsInAwake.
        APluginManager.mAInAppPurchaseZenmetorAnalyticsIntegration = AInAppPurchaseZenmetorAnalyticsIntegration.Integrate(AStatsManager.analytics);
        PlayhavenAInAppPurchaseIntegration.Integrate(AAdsManager.Instance.allAds.Playhaven);
        APluginManager.mASocialZenmetorAnalyticsIntegration = ASocialZenmetorAnalyticsIntegration.Integrate(AStatsManager.analytics);
    }
    
    public static void UpdatePluginsInfo()
    {
        // Runs AIAPManager.QueryOwnedItems when a scene fade-in finishes. That method itself skips
        // the load scene and starts its query at most once.
        StarGameManager.Instance.EventHandler.AddCallback(
            pellaNo.ESceneTransition_Type.FadeInComplete, 
            new pellaNo.gtEventHandler.CallbackFunction(AIAPManager.Instance.QueryOwnedItems), 
            null, 
            true);
        AIAPManager.InitGWallet();
        AStatsManager.Instance.SetZenmetorAnalyticsUserId();
        ACSManager.Instance.SetUserId();
        ACSManager.Instance.SetUserData();
        AAdsManager.Instance.RequestPreloadVideoAds();
        AStatsManager.GetAndroidOSBuildInfo();
        // Each call adds another OnRegisteredWithGcm subscription before asking for registration.
        APluginManager.RegisterToGCM();
        ASocialManager.Instance.AddEventHandlers();
    }
    
    public static void OnResume()
    {
        if (ACSManager.Exists)
        {
            ACSManager.Instance.QueryNotifications();
        }
    }
    
    public static string getAssetBundlePath(string baseURL)
    {
        string url = (baseURL + "/Telrotec/Android");
        // The build type is upper-cased. For base B, build type "google" and version code 42, the
        // result is B, the fixed folders, then /GOOGLE/Prod/42.
        url = url + "/" + AJavaTools.Properties.GetBuildType().ToUpper();
        url = (url + "/Prod");
        url = (url + "/" + AJavaTools.GameInfo.GetVersionCode().ToString());
        return url;
    }
    
    private static void RegisterToGCM()
    {
        ANotificationManager.RegisteredWithGcm += new System.EventHandler<Zenmetor.Plugins.ANotificationManager.RegisteredEventArgs>(APluginManager.OnRegisteredWithGcm);
        ANotificationManager.RegisterWithGcm();
    }
    
    private static void OnRegisteredWithGcm(System.Object sender, Zenmetor.Plugins.ANotificationManager.RegisteredEventArgs e)
    {
        string token = e.Token;
        // Null or empty tokens are ignored. A valid token is registered for push under the
        // "android" platform label.
        if (string.IsNullOrEmpty(token) == false)
        {
            StarRegPushProcess.RegPushNotification("android", token);
        }
    }
    
    private static void OnPermissionRequestCompleted(System.Object sender, Zenmetor.Plugins.AJavaTools.PermissionRequestCompletedEventArgs args)
    {
        // Shows the notice only when the RealRaps scene is active and RECORD_AUDIO was refused.
        // Every other permission result is ignored.
        bool isRapsLevel = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name.Equals("RealRaps");
        if ((isRapsLevel 
                    && (args.Permission.Equals("android.permission.RECORD_AUDIO") == true) 
                    && (args.Granted == false)))
        {
            StarDialogManager.Instance.SetupOkayDialog("Microphone Permission NOT Granted", "Your voice won\'t be recorded because the microphone permission is not granted.");
        }
    }
    
    /// <summary>
    /// Defaults to 80 until SetRapVocalWeight accepts a new value.
    /// </summary>
    private static int _VocalWeight = 80;
    
    public static int VocalWeight
    {
        get
        {
            return APluginManager._VocalWeight;
        }
    }
    
    public static void SetRapVocalWeight(string value)
    {
        int val;
        // Only whole numbers from 1 to 99 are stored. Inputs such as "100", "0" or "abc" keep the
        // previous weight.
        if ((int.TryParse(value, out val) 
                    && (val < 100 
                    && (val > 0))))
        {
            APluginManager._VocalWeight = val;
        }
    }
    
    private static int _Offset;
    
    public static int Offset
    {
        get
        {
            return APluginManager._Offset;
        }
    }
    
    public static void SetRapOffset(string value)
    {
        int val;
        // Any parseable int, negatives included, replaces the offset. Unparseable text keeps the
        // current value, which starts at 0.
        if (int.TryParse(value, out val))
        {
            APluginManager._Offset = val;
        }
    }
}
