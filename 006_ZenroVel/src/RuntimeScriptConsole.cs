/*
 * Shows a rolling log of script debug events in a UI Text. Start subscribes OnLog to
 * DebugScriptLog events through gtGameManager, and OnDestroy removes it. Each event carrying
 * ScriptManager.DebugLogData is formatted by its type and appended, only the newest 32 entries are
 * kept, and the whole text is rebuilt on every event. Trigger and action numbers are 1-based, so
 * the formatters subtract one to index the script's lists.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using pellaNo;
using pellaNo.Manager;
using pellaNo.Collections;

public class RuntimeScriptConsole : MonoBehaviour
{
    public Text logText;
    private List<string> entries = new List<string>();

    private void Start()
    {
        if (gtGameManager.instance != null)
            gtGameManager.instance.AddCallback(EDebug_Type.DebugScriptLog, OnLog, null);
    }

    private void OnDestroy()
    {
        if (gtGameManager.instance != null)
            gtGameManager.instance.RemoveCallbacks(EDebug_Type.DebugScriptLog, OnLog);
    }

    private void OnLog(gtEvent e)
    {
        var data = e.UserData as ScriptManager.DebugLogData;
        if (data != null)
            AddToLog(data);
    }

    private void AddToLog(ScriptManager.DebugLogData newEntry)
    {
        var val = string.Empty;
        // Types other than Error, Trigger and Action add an empty entry, which still counts toward
        // the limit.
        switch (newEntry.dataType)
        {
            case ScriptManager.DebugLogData.Type.Error: val = DrawError(newEntry); break;
            case ScriptManager.DebugLogData.Type.Trigger: val = DrawTrigger(newEntry); break;
            case ScriptManager.DebugLogData.Type.Action: val = DrawAction(newEntry); break;
        }
        entries.Add(val);
        // Each entry begins with a newline, so joining them gives one line per entry.
        if (entries.Count > 32)
            entries.RemoveAt(0);

        System.Text.StringBuilder str = new System.Text.StringBuilder(4096);

        foreach (var s in entries)
            str.Append(s);

        // With no Text assigned, entries are still collected but nothing is displayed.
        if (logText != null)
        {
            logText.supportRichText = true;
            logText.text = str.ToString();
        }
    }

    /// <summary>
    /// Formats an error with a red label, followed by the package, script, trigger and action names
    /// and the message.
    /// </summary>
    private string DrawError(ScriptManager.DebugLogData entry)
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder(128);
        sb.Append("\n<color=red>Error: </color>Package: ");
        sb.Append(entry.packageName);
        sb.Append(", Script: ");
        sb.Append(entry.script.name);
        sb.Append(", Trigger: (");
        sb.Append(entry.triggerNum);
        sb.Append(") ");
        // The trigger type is only read when the trigger number is within the trigger list.
        if (entry.script.Triggers.Count <= entry.triggerNum - 1)
            sb.Append("DrawError: out of index");
        else
            sb.Append(entry.script.Triggers[entry.triggerNum - 1].GetTriggerType().ToString());
        sb.Append(", Action: (");
        sb.Append(entry.actionNum);
        sb.Append(") ");
        // The action name needs both indexes in range, so the trigger index is checked again
        // before the action index. Example: actionNum 4 on a trigger with three actions gives 3 <=
        // 3, so the note is printed.
        if (entry.script.Triggers.Count <= entry.triggerNum - 1)
            sb.Append("DrawError: out of index");
        else if (entry.script.Triggers[entry.triggerNum - 1].Actions.Count <= entry.actionNum - 1)
            sb.Append("DrawError: out of index");
        else
            sb.Append(entry.script.Triggers[entry.triggerNum - 1].Actions[entry.actionNum - 1].GetActionType().ToString());
        sb.Append(" -- ");
        sb.Append(entry.message);
        return sb.ToString();
    }

    /// <summary>
    /// Any exception while formatting, such as a trigger number outside the list, is logged to the
    /// Unity console, and the entry becomes an empty string.
    /// </summary>
    private string DrawTrigger(ScriptManager.DebugLogData entry)
    {
        try
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder(128);
            sb.Append("\nPackage: ");
            sb.Append(entry.packageName);
            sb.Append(", Script: ");
            sb.Append(entry.script.name);
            sb.Append(", Trigger: (");
            sb.Append(entry.triggerNum);
            sb.Append(") ");
            sb.Append(entry.script.Triggers[entry.triggerNum - 1].GetTriggerType().ToString());

            // Comment and Tag are appended only when they are set.
            if (!string.IsNullOrEmpty(entry.script.Triggers[entry.triggerNum - 1].Comment))
            {
                sb.Append(" Comment: ");
                sb.Append(entry.script.Triggers[entry.triggerNum - 1].Comment);
            }
            if (!string.IsNullOrEmpty(entry.script.Triggers[entry.triggerNum - 1].Tag))
            {
                sb.Append(" Tag: ");
                sb.Append(entry.script.Triggers[entry.triggerNum - 1].Tag);
            }
            return sb.ToString();
        }
        catch (System.Exception e)
        {
            Debug.LogException(e);
        }

        return string.Empty;
    }

    /// <summary>
    /// Only a missing script is checked, and the entry then ends after NOT FOUND. The trigger and
    /// action indexes are read directly.
    /// </summary>
    private string DrawAction(ScriptManager.DebugLogData entry)
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder(128);
        sb.Append("\nPackage: ");
        sb.Append(entry.packageName);
        sb.Append(", Script: ");
        if (entry.script != null)
            sb.Append(entry.script.name);
        else
        {
            sb.Append("NOT FOUND");
            return sb.ToString();
        }
        sb.Append(", Trigger: (");
        sb.Append(entry.triggerNum);
        sb.Append(") ");
        sb.Append(entry.script.Triggers[entry.triggerNum - 1].GetTriggerType().ToString());
        sb.Append(", Action: (");
        sb.Append(entry.actionNum);
        sb.Append(") ");
        sb.Append(entry.script.Triggers[entry.triggerNum - 1].Actions[entry.actionNum - 1].GetActionType().ToString());

        if (!string.IsNullOrEmpty(entry.script.Triggers[entry.triggerNum - 1].Actions[entry.actionNum - 1].Comment))
        {
            sb.Append(" Comment: ");
            sb.Append(entry.script.Triggers[entry.triggerNum - 1].Actions[entry.actionNum - 1].Comment);
        }
        if (!string.IsNullOrEmpty(entry.script.Triggers[entry.triggerNum - 1].Actions[entry.actionNum - 1].Tag))
        {
            sb.Append(" Tag: ");
            sb.Append(entry.script.Triggers[entry.triggerNum - 1].Actions[entry.actionNum - 1].Tag);
        }
        return sb.ToString();
    }
}
