using UnityEngine;

/// <summary>
/// The pushpin button on an objective item: it shows once a project list panel is set, and
/// tapping it expands or collapses that panel.
/// </summary>
public class ObjectivesExpandButtonToggle : MonoBehaviour
{
	private GameObject projectListPanel;

	public GameObject ProjectListPanel
	{
		get { return projectListPanel; }
		set
		{
			projectListPanel = value;
			gameObject.SetActive(projectListPanel != null);
		}
	}

	public void Toggle()
	{
		if (projectListPanel == null)
		{
			return;
		}

		projectListPanel.SetActive(!projectListPanel.activeSelf);
	}
}
