using UnityEngine;
using System;
using ZenroVel.Scripting.Types;
using static Utilities;
using pellaNo.Objects;

namespace ZenroVel.Scripting.Actions
{
	/// <summary>
	/// Registers a project, set up from its role and prefix, with the project manager.
	/// </summary>
	[ScriptAction]
	[ScriptCategories(GameScript.Categories.Project)]
	public class RegisterProject : GameScript.ScriptAction
    {
		/// <summary>
		/// -1 means no override; any other value replaces the computed point goal.
		/// </summary>
		public int PointGoalOverride = -1;

		public int ProjectID;
		public string ProjectName;
		public string TaskMarkerGroupId;
		public string CrewMarkerGroupId;
		public uint TimeLimit;
		public uint TrendingTimeLimit;
		public int MaxMarkers;
		public bool SequentialMarkers;
		public ProjectMultiCustomizationSelector Customization;
		public VariableSelector Variable;
		public ProjectRoleSelector Role;
		public ProjectPrefixSelector Prefix;
		
		[HideInInspector]
		[SerializeField]
		private string ProjectVariable = string.Empty;

		/// <summary>
		/// Moves a value from the hidden ProjectVariable field into Variable with global scope,
		/// only when Variable has no name, then clears the old field.
		/// </summary>
		private void OnEnable()
		{
			if (!string.IsNullOrEmpty(ProjectVariable) && string.IsNullOrEmpty(this.Variable.variableName))
			{
				this.Variable.variableName = this.ProjectVariable;
				this.Variable.scope = GameScript.ScriptVariableCondition.ScopeType.Global;
				this.ProjectVariable = string.Empty;
			}
		}
		
		public override ScriptManager.ActionType GetActionType()
		{
			return ScriptManager.ActionType.RegisterProject;
		}

		public override string GetSummary()
		{
			return string.Format("Project: {0}", ProjectID);
		}
		
		public override bool Execute(ScriptManager.ScriptInstance instance)
		{
			int PackageProjectId = ProjectID;
			string PackageName = string.Empty;
			
			// Procedural scripts map the project id through the first quest package.
			if (instance != null && instance.script.IsForProcedural == true)
			{
				PackageName = instance.script.questPackages[0].name;

				PackageProjectId = ProceduralsManager.GetProjectID(PackageName, PackageProjectId);
			}

			TelrotecProject newProject = new TelrotecProject();

			// Null role and prefix become empty strings so the dictionary lookups below get a
			// non-null key.
			this.Role.role = this.Role.role == null ? string.Empty : this.Role.role;
			this.Prefix.prefix = this.Prefix.prefix == null ? string.Empty : this.Prefix.prefix;

			ProjectSetupData.Role projectRole;
			// A missing role or prefix leaves its value null; the null checks further down handle
			// that.
			gtSingleton<TelrotecProjectManager>.Instance.setupData.Roles.TryGetValue(this.Role.role, out projectRole);

			ProjectSetupData.Prefix projectPrefix;
			gtSingleton<TelrotecProjectManager>.Instance.setupData.Prefixes.TryGetValue(this.Prefix.prefix, out projectPrefix);

			newProject.ProjectID = PackageProjectId;
			// Reads instance without a null check, unlike the guards around it.
			newProject.FileName = instance.scriptName;
			newProject.TaskMarkerGroupId = this.TaskMarkerGroupId;
			newProject.CrewMarkerGroupId = this.CrewMarkerGroupId;
			newProject.Name = this.ProjectName;

			if (instance != null && instance.script.IsForProcedural == true)
			{
				newProject.Name = ProceduralsManager.StringPopulate(instance.script.questPackages[0].name, newProject.Name);
			}

			newProject.Variable = this.Variable.GetFullName();
			newProject.MaxMarkers = this.MaxMarkers;
			newProject.Sequential = this.SequentialMarkers;

			if (projectRole != null)
			{
				newProject.Role = this.Role.role;
				newProject.ProjType = projectRole.projectType;
				newProject.ProjectPointGoal = projectRole.performanceGoal;
				newProject.TimeLimit = (uint)projectRole.time;
				newProject.FameReward = projectRole.rewardFame;
				newProject.RelationReward = projectRole.rewardRelation;

				foreach (var reward in projectRole.rewardOther)
				{
					newProject.OtherRewards.Add(reward.Key, reward.Value);
				}
			}
			else
			{
				gtLogger.LogWarning("RegisterProject - Missing role: " + this.Role.role);
			}

			if (projectPrefix != null)
			{
				newProject.Prefix = this.Prefix.prefix;
				// Prefix scaling applies after the role values, e.g. goal 100 × scale 1.5 gives
				// 150, truncated to an int.
				newProject.ProjectPointGoal = (int)(newProject.ProjectPointGoal * projectPrefix.performanceGoalScale);

				newProject.FameReward.Min *= projectPrefix.rewardFameScale;
				newProject.FameReward.Max *= projectPrefix.rewardFameScale;

				foreach (var modifier in projectPrefix.rewardOtherScale)
				{
					// Only reward kinds the role already granted are scaled; others in the prefix
					// are ignored.
					if (newProject.OtherRewards.ContainsKey(modifier.Key))
					{
						Range<int> rewardCurr = newProject.OtherRewards[modifier.Key];
						rewardCurr.Min = (int)(newProject.OtherRewards[modifier.Key].Min * modifier.Value);
						rewardCurr.Max = (int)(newProject.OtherRewards[modifier.Key].Max * modifier.Value);
						newProject.OtherRewards[modifier.Key] = rewardCurr;
					}
				}
			}

			// Overrides come last so they win over both role and prefix values.
			if (this.PointGoalOverride != -1)
			{
				newProject.ProjectPointGoal = this.PointGoalOverride;
			}

			// A zero TimeLimit keeps the role's time.
			if (this.TimeLimit != 0)
			{
				newProject.TimeLimit = this.TimeLimit;
			}

			if (this.TrendingTimeLimit != 0)
			{
				newProject.TrendingTimeLimit = this.TrendingTimeLimit;
			}

			//if the player is a boy and there is a boy costume, use that instead
			if (this.Customization.ChangeCustomizations)
			{
				string ProjectCustomization = StarPlayerInfo.Instance.m_isBoy ? this.Customization.MaleCustomization.customization : this.Customization.Customization.customization;
				if (!string.IsNullOrEmpty(ProjectCustomization))
				{
					newProject.ActiveProjectCustomizationFile = ProjectCustomization;
					newProject.IsAdditiveCustomizationEquip = this.Customization.IsAdditive;
				}
			}

			// The unmapped ProjectID goes to the manager alongside the package name.
			gtSingleton<TelrotecProjectManager>.Instance.RegisterProject(newProject, (instance != null && instance.script.IsForProcedural) ? true : false, PackageName, ProjectID);

			return false;
		}

        public override string ParametersAsVerboseString(bool UseMarkup = false)
        {
            string ToReturn = string.Empty;
            ToReturn += FormatParameter("Enabled", Enabled, UseMarkup) + "-";
            ToReturn += FormatParameter("Project ID", ProjectID, UseMarkup) + "-";
            ToReturn += FormatParameter("Project Name", ProjectName, UseMarkup) + "-";
            ToReturn += FormatParameter("Time Limit (Seconds)", TimeLimit, UseMarkup) + "-";
            ToReturn += FormatParameter("Trending Time Limit (Seconds)", TrendingTimeLimit, UseMarkup) + "-";
            ToReturn += FormatParameter("Point Goal Override", PointGoalOverride, UseMarkup) + "-";
            ToReturn += FormatParameter("Max Markers", MaxMarkers, UseMarkup) + "-";
            ToReturn += FormatParameter("Sequential Markers", SequentialMarkers, UseMarkup);

            return ToReturn;
        }
    }
}
