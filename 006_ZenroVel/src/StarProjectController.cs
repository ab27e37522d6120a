
/*
 * Fills in game-specific hooks for a base project controller, many of which do nothing or return
 * fixed values. The hooks with effect set a project's name flag to 0 when an instance is created,
 * and turn a stage's placed NPCs into the player's invited guests. They also set audition intro
 * strings at stage 2 or zero inspiration for recording at stage 3, and copy named per-project
 * variables onto the instance, including the finishEvents and finishVars fields that
 * StarProjectComplete parses. On completion, they trigger pending rewards, remove the project's
 * guests and finish the project. The role and prefix filters test a fame window against a fixed
 * player level and fame.
 */
using pellaNo;
using pellaNo.Manager;
using pellaNo.GameSystems;
using pellaNo.Objects;

public class StarProjectController : DefaultProjectController
{
	public override bool ProjectShouldBeLoaded(int projectDefName)
	{
		return false;
	}
    
	public override void StartController()
	{
	}
    
	public override void PresentProjectRewards(pellaNo.GameSystems.ProjectInstance projectInstance)
	{
	}
    
	private void GenerateProjectReward(object data)
	{	
	}
    
	public override void PresentAuditionBonusPoints(pellaNo.GameSystems.ProjectInstance projectInstance, pellaNo.GameSystems.SProjectStage stage)
	{
		// Sets a fixed performance rating of 0.2 whatever the stage.
		projectInstance.basicData.performanceRating = 0.2f;
	}
    
	public override bool HandleUnknownStage(pellaNo.GameSystems.ProjectInstance projectInstance, int stageID)
	{
		return false;
	}
    
	public override void HandleTutorialProjectsCreation(pellaNo.GameSystems.ProjectInstance projectInstance)
	{
	}
    
    public override void LoadProjectLocation(pellaNo.GameSystems.ProjectInstance projectInstance, pellaNo.GameSystems.SProjectStageScene loc)
    {
    }

	public override void ProjectInstanceCreated(ProjectInstance projectInstance)
	{
		// Writes 0 under the hash of the definition name; StarProjectComplete writes 1 under the
		// hash of the completed project's definition name when its dialog closes.
		gtVariableTable.SetValue(gtHelpers.Hash(projectInstance.projectDef.name), 0);
	}

	public override void ProjectStarted(pellaNo.GameSystems.ProjectInstance projectInstance)
    {
    }

	public override void ProjectCompleted(pellaNo.GameSystems.ProjectInstance newProjectInstance, EProjectType project, SProjectStage stage)
    {
		// Order: pending rewards fire first, then guests with this unique id are removed, then
		// ProjectManager finishes the instance.
		gtStaticComponent<gtRewardManager>.Instance.TriggerAllRewards();

		StarPlayerInfo.Instance.RemoveGuests( newProjectInstance.basicData.uniqueId );
		gtStaticComponent<ProjectManager>.Instance.FinishProject( newProjectInstance );
    }
    
	public override void ShowStarnewItem(pellaNo.GameSystems.ProjectInstance projectInstance, SProjectStage stage)
	{
	}
    
	public override void EmotionateRoom(pellaNo.GameSystems.ProjectInstance projectInstance, int emotion, bool includePc)
	{
	}
    
	public override void CalculateTotalPoints(pellaNo.GameSystems.ProjectInstance activeProject)
	{
	}
    
	public override void HandlePlacedNpcs(pellaNo.GameSystems.ProjectInstance activeProject, pellaNo.GameSystems.SProjectStage stage)
	{
		// Each placed NPC becomes an invited guest tied to this project's unique id. A location
		// equal to Hash("none") falls back to the working stage's first scene, which must exist. A
		// name already a guest of this project is skipped.
		for (int i = 0; i < stage.numPlacedNpcs; ++i)
		{
			string name = activeProject.projectDef.pNpcs[stage.pPlacedNpcs[i].npcIndex].npcTypeName;

			StarPlayerInfo.InvitedGuest guest = new StarPlayerInfo.InvitedGuest();
			guest.entityName = name;
			guest.location = (stage.pPlacedNpcs[i].location != gtHelpers.Hash("none")) ? stage.pPlacedNpcs[i].location : activeProject.projectDef.workingStage.scenes[0].hashName;
			guest.anchor = stage.pPlacedNpcs[i].anchorNodeName;
			guest.projectId = activeProject.basicData.uniqueId;

			if(!StarPlayerInfo.Instance.IsAlreadyGuest(name, guest.projectId))
			{
				StarPlayerInfo.Instance.AddGuest(guest);
			}
		}
	}
    

	
	public override void SetSceneVariablesForProject(pellaNo.GameSystems.ProjectInstance projectInstance)
	{
		// At stage 2, meeting the style threshold selects the above intro, or the
		// %above_style_intro_01% default when it is empty, and the with-bonus details. Falling
		// below it selects the below versions and the details without bonus.
		if(projectInstance.basicData.stage == 2)
		{
			if(StarGameManager.Instance.m_Player.m_CurStyle >= projectInstance.basicData.auditionBonusThreshold)
			{
				if(projectInstance.basicData.aboveStyleIntro == string.Empty)
				{
					gtVariableTable.SetString("audition_intro", gtVariableTable.FillInString("%above_style_intro_01%"));
				}
				else
				{
					gtVariableTable.SetString("audition_intro", gtVariableTable.FillInString(projectInstance.basicData.aboveStyleIntro));
				}
				gtVariableTable.SetString("start_audition_details", gtVariableTable.GetString("start_w_bonus"));
			}
			else
			{
				if(projectInstance.basicData.belowStyleIntro == string.Empty)
				{
					gtVariableTable.SetString("audition_intro", gtVariableTable.FillInString("%below_style_intro_01%"));
				}
				else
				{
					gtVariableTable.SetString("audition_intro", gtVariableTable.FillInString(projectInstance.basicData.belowStyleIntro));
				}
				gtVariableTable.SetString("start_audition_details", gtVariableTable.GetString("start_wo_bonus"));
			}
		}
		else if(projectInstance.basicData.stage == 3 && projectInstance.projectDef.platform == "recording")
		{
			// Recording projects at stage 3 reset the player's inspiration currency to 0.
			StarPlayerInfo.Instance.SetCurrency(gtHelpers.Hash("inspiration"), 0);
		}
	}
    
	public override bool SelectRandomRole(SProjectRole role, int minTime, float fameModifier)
	{
		// Level and fame are fixed at 1 and 0, so only fameModifier drives the fame test; a
		// fameMax of 0 means no upper bound. With levelReq 1, fameMin 10, fameMax 0 and modifier
		// 15, a long enough role passes.
		int playerLevel = 1;
		float playerFame = 0f;

        int minFame = role.fameMin;
        int maxFame = role.fameMax;
        if (playerLevel >= role.levelReq)
        {
            if (role.timeSeconds >= minTime)
            {
                if (playerFame + fameModifier >= minFame)
                {
                    if (maxFame == 0 || playerFame + fameModifier <= maxFame)
                        return true;
                }
            }
        }
        return false;
	}
    
	public override bool SelectRandomPrefix(SProjectPrefix prefix, float fameModifier)
	{
		// Same level and fame window as SelectRandomRole, without the time check.
		int playerLevel = 1;
		float playerFame = 0f;

        int minFame = prefix.fameMin;
        int maxFame = prefix.fameMax;
        if (playerLevel >= prefix.levelReq)
        {
            if (playerFame + fameModifier >= minFame)
            {
                if (maxFame == 0 || playerFame + fameModifier <= maxFame)
                    return true;
            }
        }
        return false;
	}
    
	public override bool HandleAuditionThreshold(pellaNo.GameSystems.SAuditionThreshold auditionThreshold, pellaNo.GameSystems.SProjectDef projectDef, ref int minProficiency, ref int maxProficiency)
	{
		int playerLevel = StarGameManager.Instance.m_Player.m_CurLevel;

		// Applies only a threshold whose level equals the player's current level exactly; any
		// other leaves the ref values unchanged and returns false.
		if(auditionThreshold.level == playerLevel)
		{
			minProficiency = auditionThreshold.minProfessional;
			maxProficiency = auditionThreshold.maxProfessional;
			return true;
		}

		return false;
	}
    
	public override void SetupFakeTweet(pellaNo.GameSystems.ProjectInstance projectInstance)
	{
	}

	public override void HandleProjectVariable(ProjectInstance projectInstance, int varName, string varValue)
	{
		// Names arrive hashed, so each is compared with the hash of its text name;
		// project_guest_not_allowed and unknown names change nothing. Values are stored as raw
		// strings.
		if(varName == gtHelpers.Hash("project_guest_not_allowed"))
		{
		}
		else if (varName == gtHelpers.Hash("finish_events"))
        {
            projectInstance.projectDef.finishEvents = varValue;
        }
		else if(varName == gtHelpers.Hash("finish_vars"))
		{
			projectInstance.projectDef.finishVars = varValue;
		}
		else if(varName == gtHelpers.Hash("delay_tweet_info"))
		{
			projectInstance.basicData.delayTweeterListInfo = varValue;
		}
		else if(varName == gtHelpers.Hash("instant_tweet_info"))
		{
			projectInstance.basicData.instantTweeterListInfo = varValue;
		}
		else if(varName == gtHelpers.Hash("above_style_intro"))
		{
			projectInstance.basicData.aboveStyleIntro = varValue;
		}
		else if(varName == gtHelpers.Hash("below_style_intro"))
		{
			projectInstance.basicData.belowStyleIntro = varValue;
		}
	}

	public override void CompletedProjectSerializedIn(pellaNo.GameSystems.ProjectInstance projectInstance)
	{
	}

	public override bool ShouldProjectSetPrefix(ProjectInstance projectInstance, SProjectPrefix prefix)
	{
		return false;
	}

	void OnLevelWasLoaded(int level)
	{
		ProjectInstance project = ProjectManager.CurrActiveProject;
		// Returns at once when no project is active; otherwise stage 3 picks the working stage and
		// stage 2 the audition stage.
		if (project == null) return;

		SProjectStage stage = null;
		if(project.basicData.stage == 3)
			stage = project.projectDef.workingStage;
		else if(project.basicData.stage == 2)
			stage = project.projectDef.auditionStage;

	}
}
