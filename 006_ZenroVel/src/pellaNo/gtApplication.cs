using pellaNo.Objects;
using UnityEngine;
using System;

namespace pellaNo
{
    /// <summary>
    /// This class acts as a secure means of accessing the Application settings
    /// such as the user version, bundle ID etc.  Build numbers and changelists
    /// can also be stored at runtime in this object
    /// </summary>
    public class gtApplication : gtScriptableObject<gtApplication>
    {
        public enum EBuildType
        {
            Debug,
            Release,
            Distribution
        }

        private static gtApplication Instance
        {
			
            get
            {
                if (instance == null)
                {
                    Create();
                }
				
                return instance;
            }
			
        }
		
        // This is the name used to load the asset at runtime, If you delete this asset
        // This is the name that must be used to create it again
        private const string appSettingsAssetName = "AppSettings";
        // This string should reflect the string stored in the Mac build plist
        // We don't store this under a preprocessor so we can call it from the editor
        [HideInInspector]
        public string bundleIdString;
        /// <summary>
        /// Public User-friendly name of the application
        /// </summary>
        [HideInInspector]
        public string appName = "AppName";
        /// <summary>
        /// Current version of the application 
        /// </summary>
        [HideInInspector]
        public string appVersion = "1.2.0";
        /// <summary>
        /// Build number, this should be incremental with each build
        /// </summary>
        [HideInInspector]
        public string buildNumber = "0";
        /// <summary>
        /// Changelist from perforce
        /// </summary>
        [HideInInspector]
        public string changelist = "0";
        /// <summary>
        /// Date the build was made
        /// </summary>
        [HideInInspector]
        public string buildDate = "12.31.9999";
        /// <summary>
        /// The build type - Such as Debug or Release
        /// </summary>
        [HideInInspector]
        public EBuildType buildType;
		
        public static void SetApplication(out gtApplication app)
        {
            app = Instance;
        }
        /// <summary>
        /// Sets the application name
        /// </summary>
        /// <param name="appName"></param>
        public static void SetAppName(string appName)
        {
            Instance.appName = appName;
        }
        /// <summary>
        /// Sets the application version
        /// </summary>
        /// <param name="appVersion"></param>
        public static void SetAppVersion(string appVersion)
        {
            Instance.appVersion = appVersion;
        }
        /// <summary>
        /// Sets the build number
        /// </summary>
        /// <param name="buildNumber"></param>
        public static void SetBuildNumber(string buildNumber)
        {
            Instance.buildNumber = buildNumber;
        }
        /// <summary>
        /// Sets the Changelist
        /// </summary>
        /// <param name="changelist"></param>
        public static void SetChangelist(string changelist)
        {
            Instance.changelist = changelist;
        }
        /// <summary>
        /// Sets the Date
        /// </summary>
        /// <param name="buildDate"></param>
        public static void SetBuildDate(string buildDate)
        {
            Instance.buildDate = buildDate;
        }
        /// <summary>
        /// Gets the application name
        /// </summary>
        public static string GetAppName()
        {
            return Instance.appName;
        }
        /// <summary>
        /// Gets the application version
        /// </summary>
        public static string GetAppVersion()
        {
            return Instance.appVersion;
        }
        /// <summary>
        /// Sets the bundle's ID
        /// </summary>
        /// <param name="bundleIdString"></param>
        public static void SetBundleId(string bundleIdString)
        {
            Instance.bundleIdString = bundleIdString;
        }
        /// <summary>
        /// Gets the bundle's ID - BundleID is protected in some editions of the SDK
        /// </summary>
        public static string GetBundleId()
        {
            return Instance.bundleIdString;
        }
        /// <summary>
        /// Gets the applications build type
        /// </summary>
        public static EBuildType GetApplicationBuildType()
        {
            return Instance.buildType;
        }
        /// <summary>
        /// Gets the build number
        /// </summary>
        public static string GetBuildNumber()
        {
            return Instance.buildNumber;
        }
        /// <summary>
        /// Gets the changelist
        /// </summary>
        public static string GetChangelist()
        {
            return Instance.changelist;
        }
        /// <summary>
        /// Gets the build date
        /// </summary>
        public static string GetBuildDate()
        {
            return Instance.buildDate;
        }
        /// <summary>
        /// Gets the Build string so we can print it out months later and tell which build we were using
        /// </summary>
        public static string GetBuildInfoString()
        {
			string changelist = " Debug ";
			string buildinfo = " " + GetBuildNumber() + " ";
			string cl = " (" + GetChangelist() + ") ";
			string bd = GetBuildDate();
			string av = GetAppVersion();
			string assetbundle = StarAssetBundleManager.Instance.GetAssetBundleVersion();

			
			string ISmall = " TEST ";
			string isbuild = "F";
			
#if DISTRELEASE
			ISmall = " PROD ";
#endif
			changelist = " Live ";
			ISmall = string.Empty;
			cl = string.Empty;
			
			string assetBundleName = string.Empty;
			if(string.IsNullOrEmpty(PlayerPrefs.GetString("assetBundle"))) {
				assetBundleName = av + isbuild + "_" + assetbundle + isbuild  + ISmall + changelist;
			} else {
				assetBundleName = av + isbuild + "_" + PlayerPrefs.GetString("assetBundle") + ISmall + changelist;
			}
			
			string info = assetBundleName + buildinfo + cl + bd;
			
			info = info.Replace("  ", " ");
			return info;
		}
		
        protected override string GetAssetName()
        {
            return appSettingsAssetName;
        }

    }
}
