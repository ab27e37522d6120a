using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using pellaNo.Objects;
using pellaNo.GameSystems;

namespace pellaNo.Manager
{
	/// <summary>
	/// Runs the projects: it holds the project definitions (from the prefab, plus procedural ones
	/// made at run time), the roles, prefixes and audition thresholds (from the "add_role",
	/// "add_prefix" and "add_threshold" commands), and the running ProjectInstances. A project is
	/// created, begun (Pending), advanced stage by stage (Audition, Working, WaitForWorkingFinished)
	/// and completed; the working stage ends on its own when the role's time has passed. The
	/// game's controller (a DefaultProjectController beside it) decides the rules. The running
	/// projects are saved as PlayerSave.ProjectSaveData under "PMSD".
	/// </summary>
	public class ProjectManager : gtStaticComponent<ProjectManager>
	{
		/// <summary>
		/// The project definitions the game ships with (set on the prefab).
		/// </summary>
		public SProjectDef[] projectDefs = new SProjectDef[0];

		/// <summary>
		/// The controller; when not set, the one on this object is used, else a default one.
		/// </summary>
		public DefaultProjectController projectController;

		private Dictionary<int, SProjectDef> projectDefTable = null;
		private List<int> proceduralProjectDefs = new List<int>();
		private Dictionary<int, SProjectRole> roles = new Dictionary<int, SProjectRole>();
		private Dictionary<int, SProjectPrefix> prefixes = new Dictionary<int, SProjectPrefix>();
		private List<SAuditionThreshold> auditionThresholds = new List<SAuditionThreshold>();

		private List<ProjectInstance> projectInstanceList = new List<ProjectInstance>();
		private ProjectInstance currActiveProject = null;
		private int nextProjectID = 0;
		private int nextUniqueId = 1;
		private SaveData saveData = null;

		/// <summary>
		/// The project the player is working on, or null.
		/// </summary>
		public ProjectInstance CurrActiveProject
		{
			get { return currActiveProject; }
		}

		/// <summary>
		/// Every project instance, including those marked for deletion until the next scene change.
		/// </summary>
		public List<ProjectInstance> ProjectInstanceList
		{
			get { return projectInstanceList; }
		}

		public DefaultProjectController Controller
		{
			get
			{
				if (projectController == null)
				{
					projectController = GetComponent<DefaultProjectController>();
					if (projectController == null)
					{
						projectController = gameObject.AddComponent<DefaultProjectController>();
					}
				}
				return projectController;
			}
		}

		/// <summary>
		/// The project setup table ("CSV/project_setup", the rows the "add_role" and "add_prefix"
		/// commands carry) gives the roles and prefixes.
		/// </summary>
		protected override void OnAwake()
		{
			ProjectSetupData setupData = new ProjectSetupData();
			setupData.LoadFromCSV("CSV/project_setup");
			AddProjectSetup(setupData);
		}

		protected override void OnStart()
		{
			Controller.StartController();
		}

		#region Definitions

		private Dictionary<int, SProjectDef> ProjectDefTable
		{
			get
			{
				if (projectDefTable == null)
				{
					projectDefTable = new Dictionary<int, SProjectDef>();
					for (int i = 0; i < projectDefs.Length; ++i)
					{
						AddProjectDef(projectDefs[i]);
					}
				}
				return projectDefTable;
			}
		}

		/// <summary>
		/// Adds a definition, filling its name and scene hashes from the names.
		/// </summary>
		public void AddProjectDef(SProjectDef def)
		{
			def.nameHash = gtHelpers.Hash(def.name);
			SetSceneHashes(def.auditionStage);
			SetSceneHashes(def.workingStage);
			ProjectDefTable[def.nameHash] = def;
		}

		private static void SetSceneHashes(SProjectStage stage)
		{
			if (stage == null)
			{
				return;
			}
			for (int i = 0; i < stage.scenes.Count; ++i)
			{
				stage.scenes[i].hashName = gtHelpers.Hash(stage.scenes[i].name);
			}
		}

		public SProjectDef GetProjectDefByName(int nameHash)
		{
			SProjectDef def = null;
			ProjectDefTable.TryGetValue(nameHash, out def);
			return def;
		}

		public void AddProjectRole(SProjectRole role)
		{
			roles[role.id] = role;
		}

		public SProjectRole GetRoleById(int id)
		{
			SProjectRole role = null;
			roles.TryGetValue(id, out role);
			return role;
		}

		public void AddProjectPrefix(SProjectPrefix prefix)
		{
			prefixes[prefix.id] = prefix;
		}

		public SProjectPrefix GetPrefixById(int id)
		{
			SProjectPrefix prefix = null;
			prefixes.TryGetValue(id, out prefix);
			return prefix;
		}

		public void AddAuditionThreshold(SAuditionThreshold threshold)
		{
			auditionThresholds.Add(threshold);
		}

		/// <summary>
		/// Adds the roles and prefixes of a project setup table: a role's id is the hash of its
		/// name, its ranges and rewards come from the table; a prefix's id is the hash of its name.
		/// </summary>
		public void AddProjectSetup(ProjectSetupData setupData)
		{
			foreach (ProjectSetupData.Role row in setupData.Roles.Values)
			{
				SProjectRole role = new SProjectRole();
				role.name = row.name;
				role.id = gtHelpers.Hash(row.name);
				role.levelReq = row.level;
				role.fameMin = row.fameRequirement.Min;
				role.fameMax = row.fameRequirement.Max;
				role.timeSeconds = row.time;
				role.targetPerformance = row.performanceGoal;
				role.fameRewardMin = row.rewardFame.Min;
				role.fameRewardMax = row.rewardFame.Max;
				role.relationRewardMin = row.rewardRelation.Min;
				role.relationRewardMax = row.rewardRelation.Max;
				foreach (KeyValuePair<string, pellaNo.Utilities.Range<int>> reward in row.rewardOther)
				{
					SProjectReward projectReward = new SProjectReward();
					projectReward.minReward = reward.Value.Min;
					projectReward.maxReward = reward.Value.Max;
					role.projectRewards[gtHelpers.Hash(reward.Key)] = projectReward;
				}
				role.numProjectRewards = row.rewardOther.Count;
				AddProjectRole(role);
			}

			foreach (ProjectSetupData.Prefix row in setupData.Prefixes.Values)
			{
				SProjectPrefix prefix = new SProjectPrefix();
				prefix.name = row.name;
				prefix.id = gtHelpers.Hash(row.name);
				prefix.fameRewardScale = row.rewardFameScale;
				foreach (KeyValuePair<string, float> scale in row.rewardOtherScale)
				{
					SProjectRewardScale rewardScale = new SProjectRewardScale();
					rewardScale.scale = scale.Value;
					prefix.projectRewardScales[gtHelpers.Hash(scale.Key)] = rewardScale;
				}
				prefix.numProjectRewardScales = row.rewardOtherScale.Count;
				AddProjectPrefix(prefix);
			}
		}

		#endregion

		#region Instances

		/// <summary>
		/// The running (not deleted) instance of the named project, or null.
		/// </summary>
		public ProjectInstance GetProjectInstanceByName(int nameHash)
		{
			for (int i = 0; i < projectInstanceList.Count; ++i)
			{
				ProjectInstance instance = projectInstanceList[i];
				if (!instance.markedForDeletion && instance.projectDef.nameHash == nameHash)
				{
					return instance;
				}
			}
			return null;
		}

		/// <summary>
		/// The id (name hash) of the project whose scene is loaded next; 0 for none.
		/// </summary>
		public int GetNextProjectID()
		{
			return nextProjectID;
		}

		public void SetNextProjectID(int projectID)
		{
			nextProjectID = projectID;
		}

		/// <summary>
		/// Makes a new instance of a definition with the definition's role. Without a prefix given,
		/// the first of the definition's prefixes that the controller allows (for the fame
		/// modifier) and wants set is used.
		/// </summary>
		public ProjectInstance CreateProjectInstance(SProjectDef def, SProjectPrefix prefix, float fameModifier)
		{
			ProjectInstance instance = new ProjectInstance(def, GetRoleById(def.roleName), prefix);
			instance.basicData.uniqueId = nextUniqueId++;
			instance.basicData.stage = (int)EProjectStage.None;

			if (prefix == null)
			{
				for (int i = 0; i < def.numPrefixes && i < def.prefixNames.Length; ++i)
				{
					SProjectPrefix candidate = GetPrefixById(def.prefixNames[i]);
					if (candidate != null && Controller.SelectRandomPrefix(candidate, fameModifier) && Controller.ShouldProjectSetPrefix(instance, candidate))
					{
						instance.prefix = candidate;
						break;
					}
				}
			}

			Controller.ProjectInstanceCreated(instance);
			return instance;
		}

		/// <summary>
		/// Starts a project: it joins the list in the Pending stage and becomes the active one.
		/// </summary>
		public void BeginProject(ProjectInstance instance)
		{
			if (!projectInstanceList.Contains(instance))
			{
				projectInstanceList.Add(instance);
			}
			instance.markedForDeletion = false;
			currActiveProject = instance;
			ApplyRole(instance);
			StartStage(instance, (int)EProjectStage.Pending);
			gtVariableTable.SetValue("has_project", 1);

			Controller.ProjectStarted(instance);
			MarkForSave();
		}

		/// <summary>
		/// Moves a project on from its stage. Pending goes to the Audition, which draws the style
		/// threshold for the bonus; the Audition goes to Working, which gives the bonus when the
		/// player's style reaches the threshold, takes the role's time and target and places the
		/// NPCs; Working goes to WaitForWorkingFinished; succeeding that completes the project.
		/// bonusPoints are added to the performance rating (kept within 0 and 1).
		/// </summary>
		public void SucceedProjectStage(ProjectInstance instance, float bonusPoints = 0f)
		{
			if (instance == null)
			{
				return;
			}

			instance.basicData.performanceRating = Mathf.Clamp01(instance.basicData.performanceRating + bonusPoints);

			switch (instance.basicData.stage)
			{
				case (int)EProjectStage.Pending:
					instance.basicData.auditionBonusThreshold = DrawAuditionThreshold(instance.projectDef);
					StartStage(instance, (int)EProjectStage.Audition);
					Controller.SetSceneVariablesForProject(instance);
					break;
				case (int)EProjectStage.Audition:
					if (StarPlayerInfo.Instance != null && StarPlayerInfo.Instance.m_CurStyle >= instance.basicData.auditionBonusThreshold)
					{
						Controller.PresentAuditionBonusPoints(instance, instance.projectDef.auditionStage);
					}
					ApplyRole(instance);
					StartStage(instance, (int)EProjectStage.Working);
					Controller.HandlePlacedNpcs(instance, instance.projectDef.workingStage);
					Controller.SetSceneVariablesForProject(instance);
					break;
				case (int)EProjectStage.Working:
					StartStage(instance, (int)EProjectStage.WaitForWorkingFinished);
					break;
				case (int)EProjectStage.WaitForWorkingFinished:
					CompleteProject(instance);
					break;
				default:
					Controller.HandleUnknownStage(instance, instance.basicData.stage);
					break;
			}
			MarkForSave();
		}

		/// <summary>
		/// The working stage lasts the role's time and aims at its target performance (shown from
		/// the start, the audition's timer shows the whole working time).
		/// </summary>
		private void ApplyRole(ProjectInstance instance)
		{
			if (instance.role != null)
			{
				instance.basicData.workingStageDuration = (uint)Mathf.Max(0, instance.role.timeSeconds);
				instance.basicData.targetPerformanceRating = instance.role.targetPerformance;
			}
		}

		private void StartStage(ProjectInstance instance, int stage)
		{
			instance.basicData.stage = stage;
			instance.basicData.lastStartedStage = stage;
			instance.basicData.stageStartedTime = gtHelpers.GetCurrentTimeSeconds();
		}

		/// <summary>
		/// The threshold of the first audition threshold the controller accepts, drawn between its
		/// min and max; 0 when none applies.
		/// </summary>
		private int DrawAuditionThreshold(SProjectDef def)
		{
			for (int i = 0; i < auditionThresholds.Count; ++i)
			{
				int minProficiency = 0;
				int maxProficiency = 0;
				if (Controller.HandleAuditionThreshold(auditionThresholds[i], def, ref minProficiency, ref maxProficiency))
				{
					return UnityEngine.Random.Range(minProficiency, maxProficiency + 1);
				}
			}
			return 0;
		}

		/// <summary>
		/// The last stage is done: the project goes to the player's completed projects (the
		/// project-complete dialog reads them) and the controller completes it.
		/// </summary>
		private void CompleteProject(ProjectInstance instance)
		{
			StarPlayerInfo.Instance.m_CompletedProjects.Add(new StarPlayerInfo.CompletedProject(instance.projectDef.name,
				instance.basicData.instantTweeterListInfo, instance.basicData.delayTweeterListInfo, instance.basicData.uniqueId,
				instance.basicData.performanceRating, instance.usedConsumable, 0f));

			if (TelrotecEventManager.Instance != null)
			{
				TelrotecEventManager.Instance.OnProjectComplete(instance);
			}
			Controller.ProjectCompleted(instance, instance.projectDef.type, instance.projectDef.workingStage);
		}

		/// <summary>
		/// Collected "project" rewards add to the performance rating, as a share of the target.
		/// </summary>
		public void RewardCollected(ProjectInstance instance, int value)
		{
			if (instance == null || instance.basicData.targetPerformanceRating <= 0f)
			{
				return;
			}
			instance.basicData.performanceRating = Mathf.Clamp01(instance.basicData.performanceRating + value / instance.basicData.targetPerformanceRating);
			MarkForSave();
		}

		/// <summary>
		/// Ends a project: it is marked for deletion, stops being the active one and ProjectComplete
		/// is raised on this manager's event handler with the instance.
		/// </summary>
		public void FinishProject(ProjectInstance instance)
		{
			if (instance == null)
			{
				return;
			}
			instance.markedForDeletion = true;
			if (currActiveProject == instance)
			{
				currActiveProject = null;
				gtVariableTable.SetValue("has_project", 0);
			}
			EventHandler.Raise(new gtEvent(EProjectComplete_Type.ProjectComplete, instance));
			MarkForSave();
		}

		/// <summary>
		/// Whether a date or hangout that is not finished is set in the scene.
		/// </summary>
		public bool SceneHasActiveDateOrHangout(string sceneName)
		{
			for (int i = 0; i < projectInstanceList.Count; ++i)
			{
				ProjectInstance instance = projectInstanceList[i];
				if (instance.markedForDeletion || (instance.projectDef.platform != "date" && instance.projectDef.platform != "hangout"))
				{
					continue;
				}
				List<SProjectStageScene> scenes = instance.projectDef.workingStage.scenes;
				for (int j = 0; j < scenes.Count; ++j)
				{
					if (scenes[j].name == sceneName)
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Drops the procedural project with this unique id and its definition.
		/// </summary>
		public void RemoveProceduralProject(int uniqueId)
		{
			for (int i = projectInstanceList.Count - 1; i >= 0; --i)
			{
				ProjectInstance instance = projectInstanceList[i];
				if (instance.basicData.uniqueId != uniqueId || !proceduralProjectDefs.Contains(instance.projectDef.nameHash))
				{
					continue;
				}
				if (currActiveProject == instance)
				{
					currActiveProject = null;
					gtVariableTable.SetValue("has_project", 0);
				}
				projectInstanceList.RemoveAt(i);
				proceduralProjectDefs.Remove(instance.projectDef.nameHash);
				ProjectDefTable.Remove(instance.projectDef.nameHash);
				MarkForSave();
			}
		}

		/// <summary>
		/// An evergreen job: the project "evgn_pro_&lt;scene&gt;" of the given platform and role,
		/// worked in the scene, begun and taken to its audition.
		/// </summary>
		public void StartProceduralProfessionalAudition(string sceneName, string projectType, string roleId)
		{
			StartProceduralAudition("evgn_pro_" + sceneName, sceneName, projectType, roleId);
		}

		/// <summary>
		/// An evergreen date or hangout with an NPC: the project "evgn_&lt;type&gt;_&lt;scene&gt;", begun
		/// and taken to its audition; its unique id goes to "evgn_project_id" and the NPC's index to
		/// "evgn_social_npc".
		/// </summary>
		public void StartProceduralSocialAudition(int npcIndex, string projectType, string sceneName, string roleId)
		{
			ProjectInstance instance = StartProceduralAudition("evgn_" + projectType + "_" + sceneName, sceneName, projectType, roleId);
			gtVariableTable.SetValue("evgn_project_id", instance.basicData.uniqueId);
			gtVariableTable.SetValue("evgn_social_npc", npcIndex);
		}

		private ProjectInstance StartProceduralAudition(string projectName, string sceneName, string projectType, string roleId)
		{
			SProjectDef def = new SProjectDef();
			def.name = projectName;
			def.nameDesc = projectName;
			def.platform = projectType;
			def.genre = projectType;
			def.roleName = gtHelpers.Hash(roleId);
			SProjectStageScene scene = new SProjectStageScene();
			scene.name = sceneName;
			def.auditionStage.scenes.Add(scene);
			def.workingStage.scenes.Add(scene);
			AddProjectDef(def);
			if (!proceduralProjectDefs.Contains(def.nameHash))
			{
				proceduralProjectDefs.Add(def.nameHash);
			}

			ProjectInstance instance = CreateProjectInstance(def, null, 0f);
			BeginProject(instance);
			SucceedProjectStage(instance);
			return instance;
		}

		/// <summary>
		/// Ends the working stage of every project whose time has run out.
		/// </summary>
		protected override void OnUpdate()
		{
			double now = gtHelpers.GetCurrentTimeSeconds();
			for (int i = 0; i < projectInstanceList.Count; ++i)
			{
				ProjectInstance instance = projectInstanceList[i];
				if (!instance.markedForDeletion && instance.basicData.stage == (int)EProjectStage.Working
					&& now >= instance.basicData.stageStartedTime + instance.basicData.workingStageDuration)
				{
					SucceedProjectStage(instance);
				}
			}
		}

		/// <summary>
		/// Finished projects leave the list when the scene changes.
		/// </summary>
		public override void OnSceneChange()
		{
			projectInstanceList.RemoveAll(instance => instance.markedForDeletion);
		}

		#endregion

		#region Save Data

		/// <summary>
		/// Registers the project save ("PMSD") and loads the saved projects.
		/// </summary>
		public void ProjectSaveInit()
		{
			if (StarProtoBufSerialization.Exists())
			{
				saveData = new SaveData(this);
				StarProtoBufSerialization.Instance.RegisterAndLoadSaveData(StarSaveManager.Constants.PROJECT_MANAGER_DATA_ID, StarSaveManager.Constants.PROJECT_MANAGER_DATA_NAME, saveData);
			}
		}

		private void MarkForSave()
		{
			if (saveData != null)
			{
				saveData.markForSave = true;
			}
		}

		/// <summary>
		/// The running projects in their save form.
		/// </summary>
		public PlayerSave.ProjectSaveData ToProtoForm()
		{
			PlayerSave.ProjectSaveData data = new PlayerSave.ProjectSaveData();
			for (int i = 0; i < projectInstanceList.Count; ++i)
			{
				if (!projectInstanceList[i].markedForDeletion)
				{
					data.projectTable.Add(projectInstanceList[i].ToProtoForm());
				}
			}
			return data;
		}

		/// <summary>
		/// Restores the saved projects whose definition is known and that the controller wants
		/// loaded; the last one in a stage is the active project.
		/// </summary>
		public void FromProtoForm(PlayerSave.ProjectSaveData data)
		{
			projectInstanceList.Clear();
			currActiveProject = null;
			for (int i = 0; i < data.projectTable.Count; ++i)
			{
				PlayerSave.ProjectInstanceSerializeData item = data.projectTable[i];
				SProjectDef def = GetProjectDefByName(item.projectDefName);
				if (def == null || item.basicData == null || !Controller.ProjectShouldBeLoaded(item.projectDefName))
				{
					continue;
				}
				ProjectInstance instance = new ProjectInstance(def, GetRoleById(item.roleId), GetPrefixById(item.prefixId));
				instance.basicData = new ProjectInstance.BasicData(item.basicData);
				projectInstanceList.Add(instance);
				nextUniqueId = Mathf.Max(nextUniqueId, instance.basicData.uniqueId + 1);
				if (instance.basicData.stage != (int)EProjectStage.None)
				{
					currActiveProject = instance;
				}
				if (instance.basicData.stage == (int)EProjectStage.WaitForWorkingFinished)
				{
					Controller.CompletedProjectSerializedIn(instance);
				}
			}
			gtVariableTable.SetValue("has_project", (currActiveProject != null) ? 1 : 0);
		}

		class SaveData : StarSaveManager.ProtoSave
		{
			private ProjectManager manager;

			public SaveData(ProjectManager owner) : base()
			{
				manager = owner;
			}

			public override void Save(ref MemoryStream m)
			{
				StarProtoBufSerialization.PlayerSerializer.Serialize(m, manager.ToProtoForm());
				base.Save(ref m);
			}

			public override void Load(MemoryStream m)
			{
				PlayerSave.ProjectSaveData data = (PlayerSave.ProjectSaveData)StarProtoBufSerialization.PlayerSerializer.Deserialize(m, null, typeof(PlayerSave.ProjectSaveData));
				manager.FromProtoForm(data);
			}
		}

		#endregion
	}
}
