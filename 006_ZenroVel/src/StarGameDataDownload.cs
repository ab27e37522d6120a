/*
 * Drives the data side of startup. The client manifest decides on update prompts and picks the
 * asset bundle data version. The data manifest registers each listed bundle with
 * StarAssetBundleManager, and an "abtests" bundle assigns the player to A/B groups whose override
 * text assets are kept in abTestFiles. One instance lives on a persistent "StarDownloadManager"
 * object, created by SetupDataObject together with the StarAssetBundleManager that every step
 * relies on. Download failures are written to the static GameDataError string, not thrown, so
 * callers check it after the coroutine ends.
 */
using System;
using System.Collections;
using pellaNo.Manager;
using System.Collections.Generic;
using UnityEngine;
using pellaNo;
using SimpleJSON;

/// <summary>
/// handles downloading of game's asset bundles
/// </summary>
public class StarGameDataDownload : MonoBehaviour
{
    /// <summary>
    /// Keys are asset file names, lower-cased and without ".csv". StarResources.Load returns these
    /// ahead of any bundle or resource with the same file name.
    /// </summary>
    public Dictionary<string, TextAsset> abTestFiles = new Dictionary<string, TextAsset>();
    /// <summary>
    /// singleton part
    /// </summary>
    protected static StarGameDataDownload s_GDInstance = null;
    public static StarGameDataDownload Instance
    {
        get
        {
            return s_GDInstance;
        }
    }
    /// <summary>
    /// Keeps the first instance. A later one on another object destroys that whole object; one on
    /// the same object just returns without initialising.
    /// </summary>
    public void Awake()
    {
        if (s_GDInstance != null)
        {
            // If a Singleton already exists and you find
            // another reference in scene, destroy it!
            if (s_GDInstance.gameObject != gameObject)
            {
                DestroyImmediate(gameObject);
            }
            return;
        }
        s_GDInstance = this;
        InitManifestLoader();
    }

    #region MOTD
    private void DialogUpdate(object empty)
    {
        AIAPManager.Instance.LaunchRateGame();
    }

    #endregion MOTD

    /// <summary>
    /// The old object is destroyed immediately so that it already reads as null under Unity's
    /// equality check when the new component's Awake runs inside AddComponent. The new component
    /// then takes over as the singleton.
    /// </summary>
    public static void SetupDataObject()
    {
        if (GameObject.Find("StarDownloadManager"))
        {
            StarAssetBundleManager.Instance.unloadAllForce(true);
            DestroyImmediate( GameObject.Find("StarDownloadManager"));
        }
        GameObject DataDownload = new GameObject("StarDownloadManager");
        DataDownload.AddComponent<StarGameDataDownload>();
        DataDownload.AddComponent<StarAssetBundleManager>();
        DontDestroyOnLoad(DataDownload);
    }

    /// <summary>
    /// Resets the per-load state. Awake calls it, so it runs once for each instance that becomes
    /// the singleton.
    /// </summary>
    public void InitManifestLoader()
    {
        StarCacheableObject.Init();
        appliedABCases.Clear();
        abTestFiles.Clear();
    }

    /// <summary>
    /// Empty means the last manifest download succeeded; each download coroutine clears it on
    /// entry.
    /// </summary>
    public static string GameDataError = string.Empty;

    #region Manifest Loading
    public IEnumerator DownloadClientManifest(string clientManifestURL)
    {
        GameDataError = string.Empty;
        WWW ClientManifest = null;
        ClientManifest = new WWW( clientManifestURL );
        yield return ClientManifest;
        // On failure the message names the app version and URL, and parsing is skipped.
        if (ClientManifest.error != null)
        {
            GameDataError = "Error downloading version " + pellaNo.gtApplication.GetAppVersion() + " client manifest at" + clientManifestURL + ".\n Error:\n" + ClientManifest.error;
            ClientManifest.Dispose();
            yield break;
        }
        yield return StartCoroutine(ParseClientManifest(ClientManifest));
        ClientManifest.Dispose();
    }

    IEnumerator ParseClientManifest(WWW ManifestFile)
    {
        JSONClass data = JSON.Parse(ManifestFile.text).AsObject;
        if (data.ContainsKey("DownloadManifest"))
        {
            // Only the first element of the DownloadManifest array is read; a manifest without
            // that key leaves the data version unchanged.
            JSONNode ecoData = data["DownloadManifest"].AsArray[0];
            yield return StartCoroutine(ParseClientVersion(ecoData.AsObject));
        }

    }

    private IEnumerator ParseClientVersion(JSONClass data)
    {
        // A forced update waits for the dialog to close, then restarts the loading process and
        // stops, so no data version is set on this pass.
        if (data.ContainsKey("forceUpdate") && data["forceUpdate"].AsBool)
        {
            StarGameManager.Instance.SetupDialogError(string.Empty, "An update for Spotlight Tycoon is available!", "Update Now", DialogUpdate , null);
            while (StarDialogManager.Instance.isOpened)
                yield return null;

            StarProjectLoadScene.Instance.LoadingProcess();
            yield break;
        }
        else if( data.ContainsKey("availableUpdate") && data["availableUpdate"].AsBool)
        {
            // An optional update only waits for the dialog to close, then goes on to choose the
            // data version.
            StarGameManager.Instance.SetupDialogError(string.Empty, "An update for Spotlight Tycoon is available! Would you like to download it now?", "Yes", "No", DialogUpdate, null);
            while (StarDialogManager.Instance.isOpened)
                yield return null;
        }

        // Starts at "A" and takes the entry with the highest first character among those whose
        // release date passes IsPastStringDate. Example: released "B" and "D" give "D". Only the
        // first character is compared, so on a tie the earlier entry stays. An empty version
        // throws on [0], and the empty catch skips it.
        string dataVersion = "A";
        foreach (JSONNode nodeData in data["dataVersions"].AsArray)
        {
            string tempDataVersionID = string.Empty;
            if (gtHelpers.IsPastStringDate(nodeData["release"].Value))
                tempDataVersionID = nodeData["version"];
            else
                continue;

            try
            {
                dataVersion = dataVersion[0] < tempDataVersionID[0] ? tempDataVersionID : dataVersion;
            }
            catch
            {
            }
        }
        StarAssetBundleManager.Instance.SetAssetBundleVersion(dataVersion);
    }
    
    public IEnumerator DownloadDataManifest(string pathURL, string dataManifestFile)
    {
        GameDataError = string.Empty;
        // pathURL and the file name are joined directly, with no separator added.
        WWW DataManifest = new WWW(pathURL + dataManifestFile);
        yield return DataManifest;
        if (DataManifest.error != null)
        {
            GameDataError = "Error downloading version " + pellaNo.gtApplication.GetAppVersion() + " data Manifest at " + pathURL + dataManifestFile + "\n Error:\n" + DataManifest.error;
            DataManifest.Dispose();
            yield break;
        }
        ParseDataManifest(DataManifest, pathURL);
        DataManifest.Dispose();
        yield break;
    }

    private void ParseDataManifest(WWW ManifestFile, string pathURL)
    {
        JSONClass data = JSON.Parse(ManifestFile.text).AsObject;
        // Each entry of the dataVersion array becomes one registered bundle, unless the size
        // filter in ParseAssetNode drops it.
        foreach (JSONNode node in data["dataVersion"].AsArray)
        {
            ParseAssetNode(node, pathURL);
        }
    }

    private void ParseAssetNode(JSONNode data, string pathURL)
    {
        StarAssetBundleManager.StarAssetBundleObject tempAsset = new StarAssetBundleManager.StarAssetBundleObject();
        tempAsset.m_fileName = data["name"].Value;
        tempAsset.m_Checksum = data["crc"].Value;
        // The crc string also becomes the bundle's Hash128 version.
        tempAsset.m_Version = Hash128.Parse(tempAsset.m_Checksum);
        tempAsset.m_fileName = tempAsset.m_fileName.Replace(' ', '_');

        string checksumString = WWW.EscapeURL(tempAsset.m_fileName.Replace(' ', '_'));
        // Example: name "my file.bin" with crc "ab12" gives file name "my_file.bin" and URL
        // pathURL/my_file.bin/ab12/my_file.bin.
        tempAsset.m_URL = pathURL + "/" + checksumString + "/" + tempAsset.m_Checksum + "/" + checksumString;
        if (tempAsset.m_URL.Contains("file://"))
        {
            tempAsset.m_Local = true;
        }

        // Any name containing ".bin" is flagged as a cache object.
        if (tempAsset.m_fileName.Contains(".bin"))
        {
            tempAsset.m_CacheObj = true;
        }


        string assetSize = data["assetSize"].Value;
        // An empty size always registers. "2x" registers only on 2x devices, and any other size
        // registers only on devices that are not 2x.
        if (assetSize != string.Empty)
        {
            if (assetSize == "2x" && !gtHelpers.GetIs2xDevice())
                return;
            else if (assetSize != "2x" && gtHelpers.GetIs2xDevice())
                return;
        }

        StarAssetBundleManager.Instance.AddAvailableAssetBundle(tempAsset);
    }

    #endregion Manifest Loading

    #region testCases

    /// <summary>
    /// Starts the A/B case coroutine on this component and returns at once.
    /// </summary>
    public void DownloadTestCases(string testCasesURL)
    {
        StartCoroutine(DownloadABCasesCo());
    }

    /// <summary>
    /// Does not advance the load stage; LoadManagersCo, which waits on it, does.
    /// </summary>
    public IEnumerator DownloadABCasesCo()
    {
        // Clears earlier results so that a reload does not repeat entries in appliedABCases.
        appliedABCases.Clear();
        TextAsset testCases = null;
        yield return StartCoroutine(StarAssetBundleManager.Instance.LoadAssetBundle("abtests", false));
        if (StarAssetBundleManager.Instance.IsAssetBundleLoaded("abtests"))
            testCases = StarAssetBundleManager.Instance.LoadAssetFile<TextAsset>("abtests", "ABTests");
        // If the "abtests" bundle or its "ABTests" asset is missing, the coroutine ends with no
        // test variables set.
        if (testCases == null)
        {
            yield break;
        }

        byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(testCases.text);
        System.IO.MemoryStream stream = new System.IO.MemoryStream(byteArray);

        using (System.IO.StreamReader sr = new System.IO.StreamReader(stream))
        {
            // The first line is a header. Each following line is one test case, parsed and awaited
            // in turn so that bundle loads do not overlap.
            sr.ReadLine(); // column names
            while (sr.Peek() != -1)
            {
                string testCase = sr.ReadLine();
                yield return StartCoroutine(ParseTestCase(testCase));
            }
        }
        // The enrolled groups are reported and the A/B analytics event fires only after every line
        // has been handled.
        ZenmetorCrittercism.SetValue(PrintTestGroups(), "abGroup");
        StarAnalyticsEvents.ABTestEvent();
    }

    IEnumerator ParseTestCase(string TestCaseData)
    {
        // Expected columns are name, requirements, groups as name=percent pairs split by ';',
        // start date and end date. RemoveEmptyEntries drops empty columns, so later ones shift
        // left; with fewer than five fields the line sets nothing.
        string[] TestCaseFields = TestCaseData.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

        if (TestCaseFields.Length < 5)
        {
            yield break;
        }

        string caseName = (TestCaseFields[0].ToLower()).Replace("\"", string.Empty);
        string requirements = (TestCaseFields[1]).Replace("\"", string.Empty);
        // Unmet requirements, or abtest_off set to 1, set the case and each of its groups to 0.
        if (!StarQuestEventHandler.CheckRequirements(requirements) || gtVariableTable.GetValue("abtest_off") == 1)
        {
            gtVariableTable.SetValue(caseName, 0);
            string groupNames = (TestCaseFields[2]).Replace("\"", string.Empty);
            foreach (string groupInfo in groupNames.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                gtVariableTable.SetValue(groupInfo.Split('=')[0].Replace("\"", string.Empty), 0);
            }
            yield break;
        }

        string start = (TestCaseFields[3]).Replace("\"", string.Empty);
        string end = (TestCaseFields[4]).Replace("\"", string.Empty);

        // Unless IsPastStringDate accepts the start and rejects the end, the case and its groups
        // are likewise set to 0.
        if (!gtHelpers.IsPastStringDate(start) || gtHelpers.IsPastStringDate(end))
        {
            gtVariableTable.SetValue(caseName, 0);
            string groupNames = (TestCaseFields[2]).Replace("\"", string.Empty);
            foreach (string groupInfo in groupNames.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                gtVariableTable.SetValue(groupInfo.Split('=')[0].Replace("\"", string.Empty), 0);
            }
            yield break;
        }

        gtVariableTable.SetValue(caseName, 1);

        // The bucket comes from hashing player id plus case name, so it stays the same for a
        // player. Example: groups "ctrl=50;var=50" with bucket 73: ctrl reaches a running total of
        // 50 and var reaches 100, so var is picked. Every group is first set to 0, and if the
        // totals never pass the bucket no group is picked.
        int abTestGroup = Mathf.Abs(gtHelpers.Hash(NetworkUserProxy.Instance.ZenmetorId + caseName)) % 100;
        string enrolledGroupName = string.Empty;
        bool groupSet = false;
        int groupCountTotal = 0;
        string groups = (TestCaseFields[2]).Replace("\"", string.Empty);
        foreach (string groupInfo in groups.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
        {
            string groupName = groupInfo.Split('=')[0].Replace("\"", string.Empty);
            gtVariableTable.SetValue(groupName, 0);
            groupCountTotal += int.Parse(groupInfo.Split('=')[1]);
            if (abTestGroup < groupCountTotal && !groupSet)
            {
                groupSet = true;
                gtVariableTable.SetValue(groupName, 1);
                enrolledGroupName = groupName;
            }
        }

        // The bundle name is the case and group, lower-cased, e.g. "shop_var"; with no group
        // picked the name ends in "_".
        yield return StartCoroutine(StarAssetBundleManager.Instance.LoadAssetBundle((caseName + "_" + enrolledGroupName).ToLower(), false));
        if (StarAssetBundleManager.Instance.IsAssetBundleLoaded((caseName + "_" + enrolledGroupName).ToLower()))
        {
            // The group flag, the applied files and the record are set only when the bundle
            // loaded; otherwise the group stays 0 from the loop.
            gtVariableTable.SetValue(enrolledGroupName, 1);
            ApplyTestCaseData(caseName, enrolledGroupName);
            appliedABCases.Add(new Pair<string, string>(caseName, enrolledGroupName));
            StarAssetBundleManager.Instance.unloadAssetBundle((caseName + "_" + enrolledGroupName).ToLower());
        }
    }

    private void ApplyTestCaseData(string caseName, string groupName)
    {
        string[] assetNames = StarAssetBundleManager.Instance.GetAllAssetNames((caseName + "_" + groupName).ToLower());
        foreach (string assetPath in assetNames)
        {
            // Keeps the text after the last '/'. Example: "assets/x/prices.csv" loads "prices.csv"
            // and is stored as "prices". Dictionary.Add throws if two assets share a key.
            string assetName = assetPath.Substring(assetPath.LastIndexOf("/") + 1);
            TextAsset tempAsset = null;
            tempAsset = StarAssetBundleManager.Instance.LoadAssetFile<TextAsset>((caseName + "_" + groupName).ToLower(), assetName);
            if (tempAsset == null)
                continue;

            abTestFiles.Add(assetName.ToLower().Replace(".csv", string.Empty), tempAsset);
        }
    }

    /// <summary>
    /// Joins one entry per applied case with no separator, e.g. Active AB test:"shop" group:"var".
    /// </summary>
    public static string PrintTestGroups()
    {
        string testGroupLog = string.Empty;
        for (int i = 0; i < appliedABCases.Count; i++)
        {
            testGroupLog += "Active AB test:\"" + appliedABCases[i].First + "\" group:\"" + appliedABCases[i].Second + "\"";
        }
        return testGroupLog;
    }

    /// <summary>
    /// Lists case names, each followed by ';', in the order they were applied. TestGroupNames uses
    /// the same order, so positions line up.
    /// </summary>
    public static string TestCasesNames()
    {
        string testCaseNames = string.Empty;
        for (int i = 0; i < appliedABCases.Count; i++)
        {
            testCaseNames += appliedABCases[i].First + ";";
        }
        return testCaseNames;
    }

    public static string TestGroupNames()
    {
        string testGroupNames = string.Empty;
        for (int i = 0; i < appliedABCases.Count; i++)
        {
            testGroupNames += appliedABCases[i].Second + ";";
        }
        return testGroupNames;
    }
    #endregion testCases
    /// <summary>
    /// Static, so it survives when the instance is replaced; InitManifestLoader and
    /// DownloadABCasesCo clear it.
    /// </summary>
    private static List<Pair<string, string>> appliedABCases = new List<Pair<string, string>>();
}
