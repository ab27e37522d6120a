/*
 * Debug panel that clones a template button once for each package ScriptManager lists, colours
 * active ones green, and lets each button load or unload its package. Awake builds the list.
 * Update retries only while ScriptManager.Instance is missing, because a finished build disables
 * the component.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class QuestPackageJumper : MonoBehaviour {
    [SerializeField]
    private GameObject btnTemplate;

    private void Awake()
    {
        // Falls back to a child named JumpButton; without any template, the component switches
        // itself off.
        if (btnTemplate == null)
            btnTemplate = Utilities.FindGameObjectInAll(gameObject, "JumpButton", 0);
        if (btnTemplate == null)
        {
            enabled = false;
            return;
        }

        BuildList();
    }

    private void Update()
    {
        BuildList();
    }

    private void BuildList()
    {
        if (ScriptManager.Instance == null)
            return;

        var packages = ScriptManager.Instance.GetPackageList();
        var activePackages = ScriptManager.Instance.GetActivePackageList();
        int count = 0;
        foreach (var p in packages)
        {
            GameObject btnObj = Instantiate(btnTemplate);
            if (btnObj == null) return;

            Text txt = btnObj.GetComponentInChildren<Text>();
            if (txt == null) return;
            txt.text = p;

            Button btn = btnObj.GetComponent<Button>();
            if (btn == null) return;

            bool isActive = activePackages.Contains(p);
            Image img = btnObj.GetComponent<Image>();
            if (isActive)
                img.color = new Color(94/255f, 158/255f, 68/255f);

            // Each button's closure keeps its own name, image and isActive flag, so a click
            // toggles only that package and its colour.
            string packageName = p;
            btn.onClick.AddListener(() =>
            {
                QuestPackage package = StarResources.Load<QuestPackage>("GameContent/Quests/" + packageName, string.Empty);
                if (package != null && package.scripts != null)
                {
                    isActive = !isActive;
                    if (isActive)
                    {
                        img.color = new Color(94 / 255f, 158 / 255f, 68 / 255f);
                        ScriptManager.Instance.LoadPackage(package, true, false);
                    }
                    else
                    {
                        img.color = new Color(1, 1, 1);
                        ScriptManager.Instance.UnloadPackage(package.name, package.scripts);
                    }
                }
            });

            btnObj.transform.SetParent(transform, false);

            count++;
        }
        // The template is hidden only after cloning, so the clones stay active.
        btnTemplate.SetActive(false);
        enabled = false;
    }
}
