/*
 * Builds the debug menu's tab list: one button per child of the display panel, each calling
 * ActivatePanel with that child's index. ActivatePanel keeps at most one panel open: it disables
 * the previous panel, re-enables that panel's button, and makes the open panel's button
 * non-interactable. An index of -1 closes whatever is open.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DebugMenuListPopulator : MonoBehaviour 
{
	#region Variables
    [SerializeField]
    private GameObject DebugDispayPanel = null;
    [SerializeField]
    private GameObject EntryTemplate = null;

    private GameObject activePanel = null;
    private Button activeButton = null;
    #endregion

    /// <summary>
    /// Parallel lists in which buttons[i] opens panels[i].
    /// </summary>
    private List<GameObject> panels = new List<GameObject>();
    private List<Button> buttons = new List<Button>();

	#region Unity API

	
	private void Start()
	{
        // Without a usable template no buttons are made and the lists stay empty, so ActivatePanel
        // can only close.
        if (EntryTemplate == null || EntryTemplate.GetComponent<Button>() == null || EntryTemplate.GetComponentInChildren<Text>() == null)
        {
            return;
        }

        for(int i = 0; i < DebugDispayPanel.transform.childCount; i++)
        {
            Transform child = DebugDispayPanel.transform.GetChild(i);
            GameObject spawn = Instantiate(EntryTemplate);
            spawn.transform.SetParent(transform, false);
            spawn.name = child.name + "Button";
            // A per-iteration copy, so each listener keeps its own index.
            int panelIndex = i;
            spawn.GetComponent<Button>().onClick.AddListener(() =>
            {
                ActivatePanel(panelIndex);
            });
            spawn.GetComponentInChildren<Text>().text = child.name;

            panels.Add(child.gameObject);
            buttons.Add(spawn.GetComponent<Button>());
        }

        Destroy(EntryTemplate);
        EntryTemplate = null;
	}
	#endregion

    public void ActivatePanel(int panelIndex)
    {
        // Out-of-range indexes are ignored; with three panels, 3 does nothing.
        if (panelIndex >= panels.Count)
        {
            return;
        }

        // Reopening the panel that is already open is a no-op, so its content is not rebuilt.
        if (panelIndex >= 0 && panels[panelIndex] == activePanel)
        {
            return;
        }

        if (activePanel)
        {
            activePanel.GetComponent<DebugDisplayPanelController>().DisablePanel();
		}
		if(activeButton)
		{
			activeButton.interactable = true;
		}

        if (panelIndex >= 0)
        {
            activePanel = panels[panelIndex];
            activeButton = buttons[panelIndex];

            if (activePanel)
            {
                activePanel.GetComponent<DebugDisplayPanelController>().EnablePanel();
            }

            if (activeButton)
            {
                activeButton.interactable = false;
            }
        }
        else
        {
            activePanel = null;
            activeButton = null;
        }
    }
}
