using UnityEngine;
using pellaNo.Manager;
using pellaNo.Objects;

namespace pellaNo.GameSystems
{
	/// <summary>
	/// The game's hooks into ProjectManager: the manager asks its controller (a component beside
	/// it, StarProjectController in the game) which roles, prefixes and thresholds apply and tells
	/// it when a project is created, started, advanced and completed. This base keeps the plain
	/// rules: every saved project loads, every role and prefix may be picked, a threshold applies
	/// to its own level, and the notifications do nothing.
	/// </summary>
	public class DefaultProjectController : MonoBehaviour
	{
		/// <summary>
		/// The manager this controller serves.
		/// </summary>
		protected ProjectManager ProjectManager
		{
			get { return gtStaticComponent<ProjectManager>.Instance; }
		}

		public virtual bool ProjectShouldBeLoaded(int projectDefName)
		{
			return true;
		}

		public virtual void StartController()
		{
		}

		public virtual void PresentProjectRewards(ProjectInstance projectInstance)
		{
		}

		public virtual void PresentAuditionBonusPoints(ProjectInstance projectInstance, SProjectStage stage)
		{
		}

		public virtual bool HandleUnknownStage(ProjectInstance projectInstance, int stageID)
		{
			return false;
		}

		public virtual void HandleTutorialProjectsCreation(ProjectInstance projectInstance)
		{
		}

		public virtual void LoadProjectLocation(ProjectInstance projectInstance, SProjectStageScene loc)
		{
		}

		public virtual void ProjectInstanceCreated(ProjectInstance projectInstance)
		{
		}

		public virtual void ProjectStarted(ProjectInstance projectInstance)
		{
		}

		/// <summary>
		/// Called when the last stage is succeeded; the base finishes the project.
		/// </summary>
		public virtual void ProjectCompleted(ProjectInstance newProjectInstance, EProjectType project, SProjectStage stage)
		{
			ProjectManager.FinishProject(newProjectInstance);
		}

		public virtual void ShowStarnewItem(ProjectInstance projectInstance, SProjectStage stage)
		{
		}

		public virtual void EmotionateRoom(ProjectInstance projectInstance, int emotion, bool includePc)
		{
		}

		public virtual void CalculateTotalPoints(ProjectInstance activeProject)
		{
		}

		public virtual void HandlePlacedNpcs(ProjectInstance activeProject, SProjectStage stage)
		{
		}

		public virtual void SetSceneVariablesForProject(ProjectInstance projectInstance)
		{
		}

		public virtual bool SelectRandomRole(SProjectRole role, int minTime, float fameModifier)
		{
			return role.timeSeconds >= minTime;
		}

		public virtual bool SelectRandomPrefix(SProjectPrefix prefix, float fameModifier)
		{
			return true;
		}

		public virtual bool HandleAuditionThreshold(SAuditionThreshold auditionThreshold, SProjectDef projectDef, ref int minProficiency, ref int maxProficiency)
		{
			minProficiency = auditionThreshold.minProfessional;
			maxProficiency = auditionThreshold.maxProfessional;
			return true;
		}

		public virtual void SetupFakeTweet(ProjectInstance projectInstance)
		{
		}

		public virtual void HandleProjectVariable(ProjectInstance projectInstance, int varName, string varValue)
		{
		}

		public virtual void CompletedProjectSerializedIn(ProjectInstance projectInstance)
		{
		}

		public virtual bool ShouldProjectSetPrefix(ProjectInstance projectInstance, SProjectPrefix prefix)
		{
			return true;
		}
	}
}
