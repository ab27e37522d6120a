/*
 * Fills a HUD with the location name or the active project's name. While a project exists, it also
 * keeps a stage timer and the project meter current. Start starts the child text components and
 * sets the location text once. Update checks the has_project variable and asks ProjectManager for
 * the active project each frame. During the Audition or Working stage it formats a countdown; once
 * the stage is waiting for working to finish, it shows Complete.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using pellaNo.GameSystems;
using pellaNo.Manager;
using pellaNo.Objects;
using pellaNo.UI;

public class StarLocationHud : gtUIObject
{
	public GameObject locationContainer;
	public GameObject projectContainer;
	public gtUIText locationText;
	public gtUIText projectText;
	
	public gtUIText timeText;
	public StarProjectMeter projectMeter;

	public override void Start()
	{
		base.Start();

		if (projectText != null)
			projectText.Start ();
		if (locationText != null)
			locationText.Start ();
		if (timeText != null)
			timeText.Start ();

		SetLocation ();
	}

	public void Update()
	{
		if (gtVariableTable.GetValue (gtHelpers.Hash ("has_project")) != 0) {
			ProjectInstance currInstance = gtStaticComponent<ProjectManager>.Instance.CurrActiveProject;
			if (null == currInstance) return;
			switch (currInstance.basicData.stage) {
				case (int)EProjectStage.Audition:
				case (int)EProjectStage.Working: {
					projectMeter.UpdateProjectMeter(currInstance.basicData.performanceRating, currInstance.basicData.auditionBonusThreshold <= StarPlayerInfo.Instance.m_CurStyle);
					// End time is the start plus the duration. In Working, the current real time
					// is subtracted to give the seconds left; in Audition, the start time is
					// subtracted, which gives the full duration.
					double endTime = currInstance.basicData.stageStartedTime + currInstance.basicData.workingStageDuration;
					int time = (int)endTime;
					if (currInstance.basicData.stage == (int)EProjectStage.Working)
						time -= (int)gtTimer.CurrentRealTime;
					else
						time -= (int)currInstance.basicData.stageStartedTime;
					
					string timeString = string.Empty;
					bool empty = false;
					
					// Hours appear when nonzero, and seconds appear only when there are no hours:
					// 3725 gives "1h 2m " and 125 gives "2m 5s ".
					if (time / 3600 > 0) {
						timeString += (time / 3600) + "h ";
					} else {
						empty = true;
					}
					
					time %= 3600;
					if (time / 60 > 0) {
						timeString += (time / 60) + "m ";
					}
					
					time %= 60;
					if (time > 0 && empty) {
						timeString += time + "s ";
					}
					timeText.text.text = timeString;
					break;
				}
				case (int)EProjectStage.WaitForWorkingFinished:
					projectMeter.UpdateProjectMeter (currInstance.basicData.performanceRating, currInstance.basicData.auditionBonusThreshold < StarPlayerInfo.Instance.m_CurStyle);
					timeText.text.text = "Complete";
					break;
			}
		}
	}

	private void SetLocation() {
		if(gtVariableTable.GetValue(gtHelpers.Hash("has_project")) != 0) {

			Location currLocation = gtGameManager.currentLocation;
			ProjectInstance currProject = gtStaticComponent<ProjectManager>.Instance.CurrActiveProject;

			// The project name is shown only when the project, the location name and the location
			// text all exist; otherwise the location name is written instead.
			if(currProject != null && currLocation != null && !string.IsNullOrEmpty(currLocation.LocationName) && locationText != null) {
				projectContainer.SetActive(true);

				projectText.text.text = gtVariableTable.FillInString(currProject.projectDef.nameDesc);
			}
			else {
				projectContainer.SetActive(false);
				locationText.text.text = gtGameManager.currentLocation.LocationName;
			}
		}
		else {
			projectContainer.SetActive(false);
			locationText.text.text = gtGameManager.currentLocation.LocationName;
		}
	}
}
