using System;
using System.Collections;
using System.Collections.Generic;
using pellaNo;
using pellaNo.Collections;

/// <summary>
/// Keeps per-package copies of a quest package's variables and swaps them into the global variable
/// table around saves and level loads.
/// </summary>
public class QuestPackageVarSnapshot {
    public QuestPackage package { get; private set; }
    private gtHashTable<int> vars = new gtHashTable<int>();
    private gtHashTable<int> saveCache;

    public QuestPackageVarSnapshot(QuestPackage package)
    {
        this.package = package;
    }

    // This allows us to have unique variables. In case two packages use the same variable name. 
    private int GetLocalVarHash(string varName)
    {
        // Lowercased, so variable names differing only by case map to the same hash.
        string varNameAndPackage = ("PACKAGE_" + package.name + "_" + varName).ToLower();
        return gtHelpers.Hash(varNameAndPackage);
    }

    public void OnPackageLoad()
    {
        // Record variable values on open
        foreach (string v in package.variables)
        {
            int varHash = GetLocalVarHash(v);
            vars[varHash] = gtVariableTable.GetValue(varHash);
        }

        // Make sure we grab global variables before and after a save.
        gtVariableTable.OnPreSave += OnPreSave;
        gtVariableTable.OnPostSave += OnPostSave;
    }

    public void OnPackageUnload()
    {
        gtVariableTable.OnPreSave -= OnPreSave;
        gtVariableTable.OnPostSave -= OnPostSave;
    }

    // Changing the checkpoint re-snapshots all local variables
    public void OnSetCheckpoint()
    {
        gtHashTable<int> newVars = new gtHashTable<int>();
        foreach (var k in vars.Keys)
            newVars.Add(k, gtVariableTable.GetValue((int)k));
        vars = newVars;
    }

    public void UpdateSnapshotedVariable(int varHash)
    {
        if (!vars.ContainsKey(varHash))
            return;
        // Remove then Add replaces the value; keys not in the snapshot are ignored.
        vars.Remove(varHash);
        vars.Add(varHash, gtVariableTable.GetValue(varHash));
    }

    public void OnLevelLoad()
    {
        // Write the snapshotted values into the global variables
        SetToGlobal(vars);
    }

    /// <summary>
    /// Puts the snapshotted values into the globals for the save and keeps the live ones in
    /// saveCache; OnPostSave restores them.
    /// </summary>
    public void OnPreSave()
    {
        // Change events are silenced so the temporary swap does not trigger scripts.
        gtVariableTable.SilenceVarChangedEvent = true;
        saveCache = new gtHashTable<int>();
        // Grab Global Variables, and save and replace with Local ones
        foreach (DictionaryEntry pair in vars)
        {
            saveCache.Add(pair.Key, gtVariableTable.GetValue((int)pair.Key));
            gtVariableTable.SetValue((int)pair.Key, (int)pair.Value);
        }
        gtVariableTable.SilenceVarChangedEvent = false;
    }

    public void OnPostSave()
    {
        if (saveCache != null)
        {
            SetToGlobal(saveCache);
            saveCache = null;
        }
    }

    private void SetToGlobal(gtHashTable<int> table)
    {
        gtVariableTable.SilenceVarChangedEvent = true;
        // Write the table's values into the global variables
        foreach (DictionaryEntry pair in table)
            gtVariableTable.SetValue((int)pair.Key, (int)pair.Value);
        gtVariableTable.SilenceVarChangedEvent = false;
    }
}
