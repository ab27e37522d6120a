/*
 * Builds a list under this object of global variables and active script-package variables. Each
 * entry shows the name and value, with buttons that add or subtract one. Start checks the
 * templates, clones one collapsible section per variable source, destroys the templates, then
 * subscribes to variable-change events. Each entry is stored with the hash of its lowercase full
 * name, which OnVariableChangedEvent uses to refresh the right label. OnDestroy drops the
 * subscription.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using gtVariableValue = System.Int32;

public class VariableModifier : MonoBehaviour
{
    /// <summary>
    /// Longer names are cut to 64 characters plus "...", so a 70-character name shows only its
    /// first 64 characters before ": value".
    /// </summary>
    const int maxDisplayCharacters = 64;

    [SerializeField]
    GameObject LabelTemplate;
    [SerializeField]
    GameObject EntryTemplate;
    List<VariableButton> buttons = new List<VariableButton>();

	void Start ()
    {
        // Without both templates nothing can be cloned, so the component disables itself and never
        // subscribes.
        if (EntryTemplate == null || LabelTemplate == null)
        {
            enabled = false;
            return;
        }

        if (!VerifyVariableEntryTemplate())
        {
            enabled = false;
            return;
        }

        // If the variable table isn't ready, Start stops here with the component still enabled,
        // the templates left in place and no subscription.
        if (!pellaNo.gtVariableTable.IsInititialized())
        {
            return;
        }

        GlobalVariables GV = StarResources.Load<GlobalVariables>("GameContent/Variables/GlobalVariables");

        if (GV == null)
        {
            return;
        }

        List<string> globalVars = new List<string>();

        foreach (ScriptVariable SV in GV.Variables)
        {
            globalVars.Add(SV.varName);
        }

        BuildPackageVariableList("Globals", globalVars);

        List<string> packageList = ScriptManager.Instance.GetActivePackageList();

        foreach(string packageName in packageList)
        {
            QuestPackage package = StarResources.Load<QuestPackage>("GameContent/Quests/" + packageName);

            if (package != null)
            {
                // The package's variables are copied into a new list because
                // BuildPackageVariableList sorts the list it receives in place.
                BuildPackageVariableList(package.name, new List<string>(package.variables));
            }
        }

        // The templates are destroyed only after every section has been cloned from them.
        Destroy(LabelTemplate);
        Destroy(EntryTemplate);

        if (pellaNo.Manager.gtGameManager.instance != null)
        {
            pellaNo.Manager.gtGameManager.instance.AddCallback(pellaNo.EVariableTable_Type.VariableChanged, OnVariableChangedEvent);
        }
    }

    private void OnDestroy()
    {
        if (pellaNo.Manager.gtGameManager.instance != null)
        {
            pellaNo.Manager.gtGameManager.instance.RemoveCallbacks(pellaNo.EVariableTable_Type.VariableChanged, OnVariableChangedEvent);
        }
    }

    void BuildPackageVariableList(string packageName, List<string> vars)
    {
        if (vars.Count == 0)
            return;

        List<GameObject> entries = new List<GameObject>();
        GameObject package = Instantiate(LabelTemplate);
        package.transform.SetParent(transform, false);

        Text name = package.GetComponentInChildren<Text>();
        name.text = packageName;

        bool active = true;
        Button header = package.GetComponent<Button>();

        if (header != null)
        {
            // The closure captures this section's own active flag and entries list, so each header
            // click shows or hides only its own entries.
            header.onClick.AddListener(() =>
            {
                active = !active;

                for (int i = 0; i < entries.Count; i++)
                {
                    entries[i].SetActive(active);
                }
            });
        }

        // Package variables live under PACKAGE_<package>_<name>, the same form
        // VariableSelector.GetFullName builds for package scope. Globals use the bare name.
        string prefix = packageName == "Globals" ? string.Empty : "PACKAGE_" + packageName + "_";

        vars.Sort(new Utilities.AlphanumericComparer());

        for (int i = 0; i < vars.Count; i++)
        {
            string varName = vars[i];
            GameObject entry = Instantiate(EntryTemplate);

            if (PopulateVariableEntry(entry, varName, prefix))
            {
                VariableButton VB;

                VB.name = varName;
                // The hash of the lowercase full name is the key that change events carry in
                // UserData, and it is the same form VariableChanged compares against.
                VB.hash = gtHelpers.Hash((prefix + varName).ToLower());
                VB.label = Utilities.FindGameObjectInAll(entry, "Name").GetComponentInChildren<Text>();

                buttons.Add(VB);
                entries.Add(entry);
            }
        }
    }

    /// <summary>
    /// Returns true only when EntryTemplate has descendants named Panel (with a Text), Inc and Dec
    /// (each with a Button).
    /// </summary>
    public bool VerifyVariableEntryTemplate()
    {
        GameObject panel = Utilities.FindGameObjectInAll(EntryTemplate, "Panel");
        GameObject incButton = Utilities.FindGameObjectInAll(EntryTemplate, "Inc");
        GameObject decButton = Utilities.FindGameObjectInAll(EntryTemplate, "Dec");

        if (panel == null || incButton == null || decButton == null)
            return false;

        Text panelText = panel.GetComponentInChildren<Text>();
        Button inc = incButton.GetComponent<Button>();
        Button dec = decButton.GetComponent<Button>();

        if (panelText == null || inc == null || dec == null)
            return false;

        return true;
    }

    public bool PopulateVariableEntry(GameObject entry, string variableName, string prefix)
    {
        if (entry == null)
            return false;

        entry.name = variableName + "Entry";
        entry.transform.SetParent(transform, false);

        Text name = Utilities.FindGameObjectInAll(entry, "Name").GetComponentInChildren<Text>();
        // The value is read through the prefixed name, so variable "count" in package "Intro" is
        // read as "PACKAGE_Intro_count".
        name.text = (variableName.Length > maxDisplayCharacters ? variableName.Substring(0, maxDisplayCharacters) + "..." : variableName) + ": " + pellaNo.gtVariableTable.GetValue(prefix + variableName).ToString();

        Button incButton = Utilities.FindGameObjectInAll(entry, "Inc").GetComponent<Button>();
        incButton.onClick.AddListener(() =>
        {
            // Reads the current value and writes it back plus one. This handler leaves the label
            // alone, and refreshing it is left to OnVariableChangedEvent.
            pellaNo.gtVariableTable.SetValue(prefix + variableName, pellaNo.gtVariableTable.GetValue(prefix + variableName) + 1);
        });

        Button decButton = Utilities.FindGameObjectInAll(entry, "Dec").GetComponent<Button>();
        decButton.onClick.AddListener(() =>
        {
            pellaNo.gtVariableTable.SetValue(prefix + variableName, pellaNo.gtVariableTable.GetValue(prefix + variableName) - 1);
        });

        return true;
    }

    public void OnVariableChangedEvent(pellaNo.gtEvent e)
    {
        // UserData must hold a boxed int hash. FindIndex returns only the first entry with that
        // hash, and -1 leaves every label unchanged.
        int varHash = (int)e.UserData;
        int varButton = buttons.FindIndex(a => a.hash == varHash);

        if (varButton > -1)
        {
            buttons[varButton].label.text = (buttons[varButton].name.Length > maxDisplayCharacters ? buttons[varButton].name.Substring(0, maxDisplayCharacters) + "..." : buttons[varButton].name) + ": " + pellaNo.gtVariableTable.GetValue(buttons[varButton].hash).ToString();
        }
    }

    /// <summary>
    /// Pairs a listed variable's display name and label with its name hash so change events can
    /// find it.
    /// </summary>
    private struct VariableButton
    {
        public int hash;
        public string name;
        public Text label;
    }
}
