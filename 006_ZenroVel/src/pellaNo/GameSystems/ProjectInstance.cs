using System;

namespace pellaNo.GameSystems
{
	/// <summary>
	/// One running project: the definition it runs, the role and prefix it got, and its state
	/// (basicData: stage, stage start time, working-stage length, performance rating, audition
	/// threshold, tweet and intro texts). ProjectManager creates, advances, saves and finishes it.
	/// </summary>
	public class ProjectInstance
	{
		/// <summary>
		/// The stage numbers basicData.stage takes (EProjectStage as ints).
		/// </summary>
		public static class ProjectStage
		{
			public const int WORKING = (int)EProjectStage.Working;
		}

		/// <summary>
		/// The state of a project instance; it is saved as PlayerSave.ProjectInstanceBasicData,
		/// which has no field for the delayed tweet, so that one lasts only for the session.
		/// </summary>
		public class BasicData
		{
			public int uniqueId;
			public int stage;
			public int lastStartedStage;
			public string platformType = string.Empty;
			public double stageStartedTime;
			public uint workingStageDuration;
			public float performanceRating;
			public float targetPerformanceRating;
			public int auditionBonusThreshold;
			public string instantTweeterListInfo = string.Empty;
			public string delayTweeterListInfo = string.Empty;
			public string aboveStyleIntro = string.Empty;
			public string belowStyleIntro = string.Empty;

			public BasicData()
			{
			}

			public BasicData(PlayerSave.ProjectInstanceBasicData data)
			{
				uniqueId = data.uniqueId;
				stage = data.stage;
				lastStartedStage = data.lastStartedStage;
				platformType = data.platformType;
				stageStartedTime = data.stageStartedTime;
				workingStageDuration = data.workingStageDuration;
				performanceRating = data.performanceRating;
				targetPerformanceRating = data.targetPerformanceRating;
				auditionBonusThreshold = data.auditionBonusThreshold;
				instantTweeterListInfo = data.instantTweeterListInfo;
				aboveStyleIntro = data.aboveStyleIntro;
				belowStyleIntro = data.belowStyleIntro;
			}

			public PlayerSave.ProjectInstanceBasicData ToProtoForm()
			{
				PlayerSave.ProjectInstanceBasicData data = new PlayerSave.ProjectInstanceBasicData();
				data.uniqueId = uniqueId;
				data.stage = stage;
				data.lastStartedStage = lastStartedStage;
				data.platformType = platformType ?? string.Empty;
				data.stageStartedTime = stageStartedTime;
				data.workingStageDuration = workingStageDuration;
				data.performanceRating = performanceRating;
				data.targetPerformanceRating = targetPerformanceRating;
				data.auditionBonusThreshold = auditionBonusThreshold;
				data.instantTweeterListInfo = instantTweeterListInfo ?? string.Empty;
				data.aboveStyleIntro = aboveStyleIntro ?? string.Empty;
				data.belowStyleIntro = belowStyleIntro ?? string.Empty;
				return data;
			}
		}

		public SProjectDef projectDef;
		public SProjectRole role;
		public SProjectPrefix prefix;
		public BasicData basicData = new BasicData();
		public StarConsumableManager.ConsumableType usedConsumable = StarConsumableManager.ConsumableType.None;

		/// <summary>
		/// Set when the project is finished or removed; the instance stays in the manager's list
		/// (skipped by the lookups) until the next scene change drops it.
		/// </summary>
		public bool markedForDeletion;

		public ProjectInstance(SProjectDef def, SProjectRole projectRole, SProjectPrefix projectPrefix)
		{
			projectDef = def;
			role = projectRole;
			prefix = projectPrefix;
			basicData.platformType = def.platform ?? string.Empty;
		}

		/// <summary>
		/// The save form: the state plus the ids of the definition, role and prefix.
		/// </summary>
		public PlayerSave.ProjectInstanceSerializeData ToProtoForm()
		{
			PlayerSave.ProjectInstanceSerializeData data = new PlayerSave.ProjectInstanceSerializeData();
			data.basicData = basicData.ToProtoForm();
			data.projectDefName = projectDef.nameHash;
			data.roleId = (role != null) ? role.id : 0;
			data.prefixId = (prefix != null) ? prefix.id : 0;
			return data;
		}
	}
}
