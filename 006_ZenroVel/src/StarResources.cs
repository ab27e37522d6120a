/*
 * Loads an asset by path from three sources in order. First comes an A/B test override in
 * StarGameDataDownload keyed by file name, then a cached bundle file from StarAssetBundleManager,
 * then Resources.Load on the full path. The first two are tried only when StarAssetBundleManager
 * has an instance.
 */
using UnityEngine;
using System;


/// <summary>
/// Loads bundles asset files when the file source remains the same as the current version 
/// otherwise loads from resource folder
/// </summary>
public class StarResources : MonoBehaviour
{
    private static string errorString = string.Empty;

    public static bool HaveError()
    {
        return !string.IsNullOrEmpty(errorString);
    }

    /// <summary>
    /// Clears errorString and reports whether it held text; it writes no log itself.
    /// </summary>
    public static bool LogErrorString()
    {
        if (string.IsNullOrEmpty(errorString))
            return false;
        errorString = string.Empty;
        return true;
    }
    public static T Load<T>(string filePath, string bundleName = "") where T : UnityEngine.Object
    {
        errorString = string.Empty;
        T returnValue = null;
        if (StarAssetBundleManager.Instance != null)
        {
            string subFolder = string.Empty;
            string tempFilePath = filePath;
            if (filePath.Contains("GameContent"))
            {

                // For "GameContent" paths, the second path segment, lower-cased, becomes the cache
                // subfolder; a path with only one slash leaves the subfolder empty.
                int gameData = filePath.IndexOf("/");
                // Example: "GameContent/Release1/Items/sword" gives subfolder "release1", file
                // name "sword" and, with no bundle name given, bundle "sword".
                int releaseFolder = filePath.Substring(gameData + 1).IndexOf("/");
                if (releaseFolder >= 0)
                    subFolder = filePath.Substring(gameData + 1, releaseFolder).ToLower();
            }
            if (tempFilePath.Contains("/"))
            {
                tempFilePath = tempFilePath.Substring(tempFilePath.LastIndexOf('/') + 1);
            }
            if (bundleName.Contains("/"))
            {
                bundleName = bundleName.Substring(bundleName.LastIndexOf('/') + 1);
            }

            if (bundleName == string.Empty)
                bundleName = tempFilePath;

            // StarGameDataDownload.Instance must exist whenever the bundle manager does, or this
            // lookup fails.
            if (StarGameDataDownload.Instance.abTestFiles.ContainsKey(tempFilePath.ToLower()))
                return StarGameDataDownload.Instance.abTestFiles[tempFilePath.ToLower()] as T;
            
            // ".blsp" files are looked up with an extra ".bytes" suffix.
            if ( tempFilePath.Contains( ".blsp" ) )
                tempFilePath = tempFilePath + ".bytes";

            // The bundle name has spaces turned into underscores to match the names registered
            // from the data manifest.
            returnValue = StarAssetBundleManager.Instance.LoadCacheAssetFile<T>(bundleName.ToLower().Replace(" ", "_") , subFolder , tempFilePath.ToLower());
            if (returnValue == null)
                errorString += "Failed to find file [" + bundleName + "] in cache objects";
            else
                StarLogger.Log("bundle obj:" + filePath);
        }
        if (returnValue == null)
            returnValue = Resources.Load<T>(filePath);
        if (returnValue == null)
            errorString += (" Failed to find from resource folder for  [" + filePath + "]\n");
        if (returnValue == null)
            LogErrorString();
        // errorString ends empty on every return, so HaveError reads false once Load returns.
        errorString = string.Empty;
        return returnValue;
    }
}
