/*
 * Deactivates its GameObject on Awake unless a listed platform type matches the active project's
 * platform or is "none". With onlyDuringWorking set, a match also needs the active project to be
 * in the WORKING stage.
 */
using UnityEngine;
using System.Collections.Generic;

using pellaNo.GameSystems;
using pellaNo.Manager;

public class StarPlatformObject : UnityEngine.MonoBehaviour {
	
	[SerializeField]
	public bool onlyDuringWorking = false;
	
	[SerializeField]
	public List<string> PlatformTypes = new List<string>();
	
	void Awake()
	{
		// With no active project the platform stays empty, so only a "none" entry can keep the
		// object active.
		string currentProjectPlatformType = string.Empty;
		
		if(pellaNo.gtVariableTable.GetValue(gtHelpers.Hash("has_project")) != 0)
		{
			currentProjectPlatformType = pellaNo.Objects.gtStaticComponent<ProjectManager>.Instance.CurrActiveProject.projectDef.platform;
		}
		
		for(int i = 0; i < PlatformTypes.Count; i++)
		{
			if(PlatformTypes[i] == currentProjectPlatformType || PlatformTypes[i] == "none")
			{
				if(onlyDuringWorking)
				{
					if(pellaNo.Objects.gtStaticComponent<ProjectManager>.Instance.CurrActiveProject.basicData.stage == ProjectInstance.ProjectStage.WORKING)
					{
						return;
					}
				}
				else
				{
					return;
				}
			}
		}
		
		// This is reached only when no entry matched, or when every match failed the WORKING-stage
		// check.
		gameObject.SetActive(false);
	}
}
