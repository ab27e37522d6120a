/*
 * Fetches settings for the current app version at startup. It first reads a CSV of key,value pairs
 * from the "prod" folder of the config root, then a message CSV whose message may appear in a
 * dialog. Values go into a static dictionary read through GetServerConfigValue, which returns an
 * empty string for unknown keys. Each branch, failures included, advances StarProjectLoadScene's
 * load stage once, either directly or through the dialog's OK button.
 */
using UnityEngine;
using System.IO;
using System.Collections;
using System;
using pellaNo;
using System.Collections.Generic;

public class StarServerEndpoint
{
    static Dictionary<string, string> ConfigKeyValues = new Dictionary<string, string>();

    public static void CallServerConfig()
    {
        string subFolder = string.Empty;
        subFolder = "prod";

        string serverRootEndPoint = "https://config.example/GlobalConfig";
        if (subFolder != string.Empty)
            serverRootEndPoint = serverRootEndPoint + "/" + subFolder;

        StarGameManager.Instance.StartCoroutine(WebRequestServerConfig(serverRootEndPoint));

    }

    /// <summary>
    /// URLs take the form &lt;root&gt;/config_&lt;version&gt;.csv and
    /// &lt;root&gt;/message_&lt;version&gt;/EN/message.csv.
    /// </summary>
    static IEnumerator WebRequestServerConfig(string URL)
    {
        string configFile = URL + "/config_" + pellaNo.gtApplication.GetAppVersion() + ".csv";
        WWW serverConfig = new WWW(configFile);
        yield return serverConfig;
        if (serverConfig.error != null)
        {
            StarProjectLoadScene.NextLoadStage();
            yield break;
        }
        // A parse exception still advances the stage; pairs read before it stay in the dictionary.
        try
        {
            ReadConfigFile(serverConfig);
        }
        catch (Exception)
        {
            StarProjectLoadScene.NextLoadStage();
            yield break;
        }

        string messageFile = URL + "/message_" + pellaNo.gtApplication.GetAppVersion() + "/EN/message.csv";
        WWW serverMOTD = new WWW(messageFile);
        yield return serverMOTD;
        if (serverMOTD.error != null)
        {
            StarProjectLoadScene.NextLoadStage();
            yield break;
        }
        try
        {
            ReadMessageFile(serverMOTD);
        }
        catch (Exception)
        {
            StarProjectLoadScene.NextLoadStage();
        }

    }

    /// <summary>
    /// Skips the header, then takes the first two non-empty comma-separated fields of each line as
    /// key and value, so values cannot contain commas. A short line or a key already present
    /// throws, and the caller catches it.
    /// </summary>
    static void ReadConfigFile(WWW serverConfig)
    {
        StringReader sr = new StringReader(serverConfig.text);
        string line = sr.ReadLine(); // column names
        while (true)
        {
            line = sr.ReadLine();
            if (line == null)
                break;
            string key = line.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)[0];
            string value = line.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)[1];
            ConfigKeyValues.Add(key, value);
        }
    }

    public static string GetServerConfigValue(string key)
    {
        if (ConfigKeyValues.ContainsKey(key))
            return ConfigKeyValues[key];
        else
            return string.Empty;
    }
    #region MOTD

    /// <summary>
    /// OK advances the load stage, then hides the dialog.
    /// </summary>
    static void DialogOkay(object empty)
    {
        StarProjectLoadScene.NextLoadStage();
        StarDialogManager.Instance.Hide();
    }

    /// <summary>
    /// Only the second line is read. It needs five non-empty fields: version, text, a second text,
    /// expiry and a show-always flag; fewer fields throw.
    /// </summary>
    static void ReadMessageFile(WWW serverMOTD)
    {
        StringReader sr = new StringReader(serverMOTD.text);
        string line = sr.ReadLine(); // column names
        line = sr.ReadLine(); // message
        if (line != null)
        {
            string messageVersion = line.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)[0];
            string messageText = line.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)[1];
            string messageText0 = line.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)[2];
            string messageExpire = line.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)[3];
            string messageShowAlways = line.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)[4];
            string lastMOTDseen = PlayerPrefs.GetString("MOTD");
            // The hash of the text is saved under "MOTD" before the dialog opens. The same text
            // then shows only once unless the show-always field is exactly "true".
            string MOTDHash = gtHelpers.Hash(messageText).ToString();
            // The dialog appears only when IsPastStringDate accepts the expiry field; in every
            // other case the stage advances directly.
            if (gtHelpers.IsPastStringDate(messageExpire))
            {
                if (messageShowAlways == "true" || lastMOTDseen != MOTDHash)
                {
                    PlayerPrefs.SetString("MOTD", MOTDHash);
                    StarDialogManager.Instance.SetupDialog(string.Empty, messageText, "OK", DialogOkay);
                }
                else
                    StarProjectLoadScene.NextLoadStage();
            }
            else
                StarProjectLoadScene.NextLoadStage();
        }
        else
        {
            StarProjectLoadScene.NextLoadStage();
            return;
        }
    }
    #endregion MOTD
}
