/*
 * On start, creates one checkpoint list per active quest package by cloning a template that
 * carries a DebugCheckpointSetterCheckpointPopulator and asking each clone to populate itself.
 */
using System.Collections.Generic;
using UnityEngine;

public class DebugCheckpointSetterPackagePopulator : MonoBehaviour 
{
	#region Variables
    [SerializeField]
    private GameObject PackageTemplate = null;
	#endregion

	private void Start()
	{
		// Without a ScriptManager or a usable template, nothing is built and the template is left
		// in place.
		if(ScriptManager.Instance == null ||
			PackageTemplate == null ||
			PackageTemplate.GetComponent<DebugCheckpointSetterCheckpointPopulator>() == null)
		{
			return;
		}

		List<string> validPackages = ScriptManager.Instance.GetActivePackageList();
		foreach(string packageName in validPackages)
		{
			GameObject packageEntry = Instantiate(PackageTemplate);
			packageEntry.transform.SetParent(transform, false);
			
			DebugCheckpointSetterCheckpointPopulator controller = packageEntry.GetComponent<DebugCheckpointSetterCheckpointPopulator>();
			bool success = controller.Populate(packageName);
			if(!success)
			{
				// Entries whose package fails to load, or that lack a header or checkpoint
				// template, are removed rather than shown empty.
				Destroy(packageEntry);

			} // if
		} // foreach

		Destroy(PackageTemplate);
	} // function 
} // class
