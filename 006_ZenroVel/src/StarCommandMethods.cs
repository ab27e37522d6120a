/*
 * Loads project tuning data from a command buffer file: RunCommandList starts the buffer with a
 * handler and then drains DoCommand until no command is active, so every command is handled before
 * it returns. HandleCommands sends each command by name to a builder that reads string parameters
 * named "param1" and up, parses the numbers and registers the struct with ProjectManager. Empty or
 * absent optional numbers keep the struct's defaults, while text that is not a number makes Parse
 * throw FormatException.
 */
using UnityEngine;
using System.Linq;
using pellaNo.Objects;
using pellaNo.Manager;
using pellaNo.Collections;
using pellaNo.GameSystems;   
using System.Globalization;

public class StarCommandMethods
{ 
    /// <summary>
    /// A null handler falls back to HandleCommands; if RunCommandBuffer does not return kSuccess,
    /// nothing runs and no error is passed back.
    /// </summary>
    public static void RunCommandList(string fileName, gtCommandBufferManager.HandleCommandCB CommandCB = null)
    {
        if (CommandCB == null)
        {
            CommandCB = HandleCommands;
        }

        BlErrorCode err = gtStaticComponent<gtCommandBufferManager>.Instance.RunCommandBuffer(fileName, CommandCB);

        if (err == BlErrorCode.kSuccess)
        {
            // Processes commands one by one until HasActiveCommand reports none are left.
            while (gtStaticComponent<gtCommandBufferManager>.Instance.HasActiveCommand())
            {
                gtStaticComponent<gtCommandBufferManager>.Instance.DoCommand();
            }
        }
    }

    /// <summary>
    /// Uses separate ifs, not else-ifs. Unknown names are ignored, and it returns true for every
    /// command.
    /// </summary>
    private static bool HandleCommands(gtCommand cmd)
    {
        if (cmd.Name == "add_role")
        {
            AddRole(cmd);
        }

        if (cmd.Name == "add_threshold")
        {
            AddThreshold(cmd);
        }

        if (cmd.Name == "add_prefix")
        {
            AddPrefix(cmd);
        }

        if (cmd.Name == "add_famerank")
        {
            AddFameRank(cmd);
        }


        return true;
    }

    /// <summary>
    /// The id is the hash of the name in param1, and params 2 to 10 are optional. The int fields
    /// parse with the current culture, the float fields with the invariant culture.
    /// </summary>
    public static void AddRole(gtCommand cmd)
    {
        SProjectRole r = new SProjectRole();

        string param1 = (string)cmd.GetParameter("param1");
        r.name = param1;
        r.id = gtHelpers.Hash(param1);
        string param2 = (string)cmd.GetParameter("param2");
        if (param2 != null && param2 != string.Empty)
        {
            r.levelReq = int.Parse(param2);
        }
        string param3 = (string)cmd.GetParameter("param3");
        if (param3 != null && param3 != string.Empty)
        {
            r.fameMin = int.Parse(param3);
        }
        string param4 = (string)cmd.GetParameter("param4");
        if (param4 != null && param4 != string.Empty)
        {
            r.fameMax = int.Parse(param4);
        }
        string param5 = (string)cmd.GetParameter("param5");
        if (param5 != null && param5 != string.Empty)
        {
            r.timeSeconds = int.Parse(param5);
        }
        string param6 = (string)cmd.GetParameter("param6");
        if (param6 != null && param6 != string.Empty)
        {
            r.targetPerformance = int.Parse(param6);
        }
        string param7 = (string)cmd.GetParameter("param7");
        if (param7 != null && param7 != string.Empty)
        {
            r.fameRewardMin = float.Parse(param7, CultureInfo.InvariantCulture);
        }
        string param8 = (string)cmd.GetParameter("param8");
        if (param8 != null && param8 != string.Empty)
        {
            r.fameRewardMax = float.Parse(param8, CultureInfo.InvariantCulture);
        }
        string param9 = (string)cmd.GetParameter("param9");
        if (param9 != null && param9 != string.Empty)
        {
            r.relationRewardMin = int.Parse(param9);
        }
        string param10 = (string)cmd.GetParameter("param10");
        if (param10 != null && param10 != string.Empty)
        {
            r.relationRewardMax = int.Parse(param10);
        }


        // Needs param11, because Split on null throws. Its format is "name=min:max;..." so
        // "gold=10:20;xp=5:8" gives two rewards, keyed by the hash of each name.
        string param11 = (string)cmd.GetParameter("param11");
        r.projectRewards = new gtHashTable<SProjectReward>();
        string[] resourceSplit = param11.Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < resourceSplit.Count(); i++)
        {
            // Entries without '=' are skipped here, yet numProjectRewards still counts every split
            // entry.
            if (resourceSplit[i].Contains("="))
            {
                string resName = resourceSplit[i].Split(new char[] { '=' }, System.StringSplitOptions.RemoveEmptyEntries)[0];
                int id = gtHelpers.Hash(resName);

                string rangeString = resourceSplit[i].Split(new char[] { '=' }, System.StringSplitOptions.RemoveEmptyEntries)[1];
                // A repeated resource name replaces the earlier reward, so the last one wins.
                r.projectRewards[id] = new SProjectReward();
                r.projectRewards[id].minReward = int.Parse(rangeString.Split(new char[] { ':' }, System.StringSplitOptions.RemoveEmptyEntries)[0]);
                r.projectRewards[id].maxReward = int.Parse(rangeString.Split(new char[] { ':' }, System.StringSplitOptions.RemoveEmptyEntries)[1]);
            }
        }
        r.numProjectRewards = resourceSplit.Count();

        gtStaticComponent<ProjectManager>.Instance.AddProjectRole(r);
    }

    /// <summary>
    /// Every field is optional; missing values keep the struct's defaults.
    /// </summary>
    public static void AddThreshold(gtCommand cmd)
    {
        SAuditionThreshold at = new SAuditionThreshold();
        string param1 = (string)cmd.GetParameter("param1");
        if (param1 != null && param1 != string.Empty)
        {
            at.level = int.Parse(param1);
        }

        string param2 = (string)cmd.GetParameter("param2");
        if (param2 != null && param2 != string.Empty)
        {
            at.minProfessional = int.Parse(param2);
        }

        string param3 = (string)cmd.GetParameter("param3");
        if (param3 != null && param3 != string.Empty)
        {
            at.maxProfessional = int.Parse(param3);
        }

        gtStaticComponent<ProjectManager>.Instance.AddAuditionThreshold(at);
    }

    /// <summary>
    /// The name comes from param1, but the id is the hash of param2, unlike AddRole.
    /// </summary>
    public static void AddPrefix(gtCommand cmd)
    {
        SProjectPrefix p = new SProjectPrefix();
        string param1 = (string)cmd.GetParameter("param1");
        p.name = param1;

        string param2 = (string)cmd.GetParameter("param2");
        p.id = gtHelpers.Hash(param2);
        string param3 = (string)cmd.GetParameter("param3");
        if (param3 != null && param3 != string.Empty)
        {
            p.levelReq = int.Parse(param3);
        }
        string param4 = (string)cmd.GetParameter("param4");
        if (param4 != null && param4 != string.Empty)
        {
            p.fameMin = int.Parse(param4);
        }
        string param5 = (string)cmd.GetParameter("param5");
        if (param5 != null && param5 != string.Empty)
        {
            p.fameMax = int.Parse(param5);
        }
        string param7 = (string)cmd.GetParameter("param7");
        if (param7 != null && param7 != string.Empty)
        {
            // Parsed as a double with the invariant culture, then narrowed to float.
            p.fameRewardScale = (float)double.Parse(param7, CultureInfo.InvariantCulture);
        }

        // Needs param6. Each entry must have text on both sides of '=', or the [1] index throws;
        // "a=1.5" gives scale 1.5 under the hash of "a".
        string param6 = (string)cmd.GetParameter("param6");
        p.projectRewardScales = new gtHashTable<SProjectRewardScale>();
        string[] resourceSplit = param6.Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < resourceSplit.Count(); i++)
        {
            string resourceType = resourceSplit[i].Split(new char[] { '=' }, System.StringSplitOptions.RemoveEmptyEntries)[0];
            string scale = resourceSplit[i].Split(new char[] { '=' }, System.StringSplitOptions.RemoveEmptyEntries)[1];
            int resourceId = gtHelpers.Hash(resourceType);
            p.projectRewardScales[resourceId] = new SProjectRewardScale();
            p.projectRewardScales[resourceId].scale = (float)double.Parse(scale, CultureInfo.InvariantCulture);
        }
        // This counts entries in param6: "a=1;b=2" gives 2.
        p.numProjectRewardScales = resourceSplit.Count(); // This is suppose to be ok as long as new values are just added to the serialized data

        gtStaticComponent<ProjectManager>.Instance.AddProjectPrefix(p);
    }

    public static void AddFameRank(gtCommand cmd)
    {

    }
}
