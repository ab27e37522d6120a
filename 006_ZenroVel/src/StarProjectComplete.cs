/*
 * Shows a completion dialog for the front entry in the player's completed-project queue, then
 * applies that project's results when the dialog closes. Update polls each frame and calls
 * SetupDialog with the front entry while the queue is non-empty and no dialog is open. SetupDialog
 * works out currency rewards from the rating and parses the definition's finish events and
 * variables into the member lists. It also passes per-guest fame and relationship amounts on, then
 * opens the dialog with CloseDialog as its callback. CloseDialog sets the variables, grants the
 * rewards, fires the events, records completion, schedules a review for a matching song, pops the
 * front project and requests a save.
 */
using System;
using System.Collections.Generic;
using pellaNo.GameSystems;
using pellaNo;
using UnityEngine;
using pellaNo.Manager;
using pellaNo.Objects;

public class StarProjectComplete : MonoBehaviour
{
	/// <summary>
	/// The queue entry shown in the open dialog; CloseDialog reads its name and rating, so it must
	/// stay at the front of the queue until CloseDialog pops it.
	/// </summary>
	public StarPlayerInfo.CompletedProject	m_Project;
	/// <summary>
	/// Currency name and amount pairs built by SetupDialog; the cash pair's amount also includes
	/// the guest bonuses.
	/// </summary>
	public List<Pair<string, int>>			m_Rewards	= new List<Pair<string, int>>();
	/// <summary>
	/// Name and value pairs parsed from the definition's finishVars, written to the variable table
	/// when the dialog closes.
	/// </summary>
	public List<Pair<string, int>>			m_Vars		= new List<Pair<string, int>>();
	public List<QuestEventData>				m_Events	= new List<QuestEventData>();

	#region Dialog Stuff

	public void CloseDialog( object data )
	{
		// Variables are set before rewards and events run, so anything run afterward in this
		// method sees the new values.
		for( int i = 0; i < m_Vars.Count; ++i )
		{
			gtVariableTable.SetValue( m_Vars[i].First, m_Vars[i].Second );
		}

		for( int i = 0; i < m_Rewards.Count; ++i )
		{
			// Rewards spawn at the position of the object named "SceneCamera", so that object must
			// exist in the scene.
			gtStaticComponent<gtRewardManager>.Instance.GenerateReward( (Vector2)GameObject.Find( "SceneCamera" ).transform.position, m_Rewards[i].First, m_Rewards[i].Second, -1 );

			if( StarAnalytics.exists() == true ) {
				StarAnalyticsEvents.SourceEvent( m_Rewards[i].First, "project", m_Project.m_ProjectDefName, m_Rewards[i].Second );
			}
		}

		for( int i = 0; i < m_Events.Count; ++i )
		{
			StarQuestEventHandler.QuestEvent( m_Events[i] );
		}

		SProjectDef finishedProject = gtStaticComponent<ProjectManager>.Instance.GetProjectDefByName( gtHelpers.Hash( m_Project.m_ProjectDefName ) );
		SProjectRole projectRole = gtStaticComponent<ProjectManager>.Instance.GetRoleById( finishedProject.roleName );

		uint elapsedTime = (uint)projectRole.timeSeconds;

		// Recording projects cap the review delay at 3600 seconds, so a 7200-second role gives a
		// review one hour out.
		if( (finishedProject.platform == "recording") && elapsedTime > 3600u ) {
			elapsedTime = 3600u;
		}

		// Set we did this
		gtVariableTable.SetValue( gtHelpers.Hash( m_Project.m_ProjectDefName ), 1 );

		if ( gtSingleton<QuestDataManager>.Exists() )
		{
			// Goal progress gets the rating in tenths, rounded: 0.84 gives (int)(8.4 + 0.5) = 8
			// and 0.86 gives 9. Chat windows refresh only when the QuestDataManager exists.
			gtSingleton<QuestDataManager>.Instance.GoalProgressCheck( gtHelpers.Hash( "project" ), gtHelpers.Hash( m_Project.m_ProjectDefName ), gtHelpers.Hash( "star" ), (int)(m_Project.m_ProjectRating*10 + 0.5) );
			gtSingleton<StarChatUIManager>.Instance.RefreshChatWindows();
		}

		gtStaticComponent<StarDialogManager>.Instance.Hide();

		StarPlayerInfo.SongInfo song = StarPlayerInfo.Instance.GetCurrentSong();

		// Review data is written only when the current song belongs to this project. It goes into
		// entry 0, the project being completed, with the last song's index as its song id.
		if( song != null && song.GetProjectName().Equals( m_Project.m_ProjectDefName ) )
		{
			StarPlayerInfo.Instance.m_CompletedProjects[0].m_ProjectSongID = StarPlayerInfo.Instance.m_SongInfo.Count - 1;
			StarPlayerInfo.Instance.m_CompletedProjects[0].m_ProjectSongWeight = song.GetProjectWeight();
			StarPlayerInfo.Instance.m_CompletedProjects[0].m_ReviewTime = DateTime.Now.AddSeconds( elapsedTime );
			StarQuestEventHandler.QuestEvent( new QuestEventData() { eventType = "generic_promo_setup"} );

			// The review time is now plus elapsedTime, and the notification is set one second
			// later than that.
			StarGameManager.Instance.GetComponent<StarNotificationManager>().AddMagazineReviewNotification( (Int32)elapsedTime + 1 );
		}


		// The pop comes last so entry 0 is still this project during the writes above; the save
		// that follows stores the shortened queue.
		StarPlayerInfo.Instance.PopCompletedProject();
		StarGameManager.Instance.DemandSave( false );
	}

	public void SetupDialog( StarPlayerInfo.CompletedProject p_Project )
	{
		m_Project = p_Project;
		// All three lists are cleared, so nothing from the previous project carries into this
		// dialog or its CloseDialog.
		m_Rewards.Clear();
		m_Vars.Clear();
		m_Events.Clear();

		SProjectDef recentDef = gtStaticComponent<ProjectManager>.Instance.GetProjectDefByName( gtHelpers.Hash( m_Project.m_ProjectDefName ) );
		SProjectRole role = gtStaticComponent<ProjectManager>.Instance.GetRoleById( recentDef.roleName );
		string dialogTitle = "Done!";
		string okButtonText = "OK";

		List<string> guests = p_Project.m_ProjectGuests;

		int cashAmount = 0;
		int cashIndex = -1;
		int cashBonus = 0;
		string rewardString = string.Empty;
		// Each currency the role rewards gets an amount interpolated by rating between its min and
		// max: min 100, max 300 and rating 0.5 give 200. Mathf.Lerp clamps the rating to 0..1, and
		// the int cast truncates.
		for ( int i = 0; i < gtGameManager.instance.currencyTypes.Length; ++i )
		{
			int key = gtHelpers.Hash( gtGameManager.instance.currencyTypes[i] );
			if ( role.projectRewards.ContainsKey( key ) )
			{
				int reward = (int)Mathf.Lerp( role.projectRewards[key].minReward, role.projectRewards[key].maxReward, m_Project.m_ProjectRating );

				if ( gtGameManager.instance.currencyTypes[i].Equals( "cash" ) )
				{
					cashAmount = reward;
					// Records where the cash pair lands in m_Rewards so guest bonuses can be added
					// to it; -1 means the role gives no cash.
					cashIndex = m_Rewards.Count;
				}

				Pair<string, int> rewards = new Pair<string, int>( gtGameManager.instance.currencyTypes[i], reward );
				rewardString += gtGameManager.instance.currencyTypes[i] + "  + " + reward +"\n";

				m_Rewards.Add( rewards );
			}
		}

		// Set up the cash bonus
		if ( cashIndex != -1 )
		{
			rewardString += "\n";
			foreach ( string guestName in guests )
			{
				string realName = string.Empty;
				string profession = string.Empty;
				float bonus = GetCashBonusForProject( guestName, ref realName, ref profession );
				// A bonus of -1 skips the guest. Otherwise the guest adds the larger of 5 and
				// bonus times base cash: bonus 0.1 adds 20 on 200 cash, or 5 on 30 cash. With
				// GetCashBonusForProject returning 0, each guest adds 5.
				if(bonus == -1)
				{
					continue;
				}
				else
				{
					int addedCash = (int)Mathf.Max( 5, (bonus*cashAmount) );
					cashBonus += addedCash;

					rewardString += realName + ", " + profession + ": +$" + addedCash + "\n";
					// Every bonus is computed from the base cashAmount, not the running total, so
					// bonuses do not compound.
					m_Rewards[cashIndex].Second += addedCash;
				}
			}
		}

		if(recentDef.finishEvents != null)
		{
			// Entries split on ';', then each on ':' into event type and parameters:
			// "give:item:2;unlock" yields "give" with parameters item and 2, and "unlock" with
			// none. Empty pieces are dropped.
			string[] events = recentDef.finishEvents.Split(new []{';'}, StringSplitOptions.RemoveEmptyEntries);
			for(int i = 0; i < events.Length; ++i)
			{

				string[] splitEvents = events[i].Split(new []{':'}, StringSplitOptions.RemoveEmptyEntries);

				QuestEventData eventData = new QuestEventData();
				eventData.eventType = splitEvents[0];

				List<string> paramsList = new List<string>();
				for(int j = 1; j < splitEvents.Length; ++j)
				{
					paramsList.Add(splitEvents[j]);
				}
				eventData.eventParams = paramsList;

				m_Events.Add(eventData);
			}
		}

		if(recentDef.finishVars != null)
		{
			string[] vars = recentDef.finishVars.Split(new []{';'}, StringSplitOptions.RemoveEmptyEntries);
			for(int i = 0; i < vars.Length; ++i)
			{
				string[] pair = vars[i].Split(new[]{'='},  StringSplitOptions.RemoveEmptyEntries);
				string key = pair[0];
				// Each "name=value" entry needs an integer after '=': int.Parse throws on anything
				// else, and an entry with no value leaves pair[1] out of range.
				int value = int.Parse(pair[1]);
				Pair<string, int> varPair = new Pair<string, int>(key, value);

				m_Vars.Add(varPair);
			}
		}

		// Fame is interpolated by rating and multiplied by kProfessionalBonus when the
		// Professional consumable was used; every guest gets the same amount.
		float projectRep = Mathf.Lerp( role.fameRewardMin, role.fameRewardMax, m_Project.m_ProjectRating );

		if ( m_Project.m_UsedConsumable == StarConsumableManager.ConsumableType.Professional )
		{
			projectRep *= StarConsumableManager.kProfessionalBonus;
		}

		foreach ( string guestName in guests )
		{
			GiveFameToNPC( guestName, projectRep );
		}

		if ( recentDef.platform == "hangout" || recentDef.platform == "date" )
		{
			// Only hangout and date projects change relations. The bonus comes from the
			// unmultiplied change, so the Hangout multiplier affects only the base: change 10,
			// bonus 0.5 and multiplier 2 give 20 + 5 = 25.
			float relationChange = Mathf.Lerp( role.relationRewardMin, role.relationRewardMax, m_Project.m_ProjectRating );
			float bonusChange = m_Project.m_RelationshipBonus * relationChange;
			if ( m_Project.m_UsedConsumable == StarConsumableManager.ConsumableType.Hangout )
			{
				relationChange *= StarConsumableManager.kHangoutBonus;
			}
			else if ( m_Project.m_UsedConsumable == StarConsumableManager.ConsumableType.Date )
			{
			}

			relationChange += bonusChange;
			foreach ( string guestName in guests )
			{
				IncreaseRelations( guestName, relationChange );
			}
		}

		// Create some values that we'll feed into our string at the end
		gtVariableTable.SetString( "project_length", StarUtilities.GetTime( (uint)role.timeSeconds ) );


		string projectCompleteText = gtVariableTable.GetString("general_project_complete_body") + "\n" + gtVariableTable.GetString("general_rewards") + "\n" + rewardString;
		// FillInString fills placeholders, including project_length, in the text built from the
		// two looked-up strings; project_length is removed right after so it does not stay in the
		// variable table.
		projectCompleteText = gtVariableTable.FillInString( projectCompleteText );


		gtVariableTable.RemoveString ("project_length");

		// CloseDialog is passed as the callback, so the rewards, variables and events are applied
		// only when the dialog closes.
		gtStaticComponent<StarDialogManager>.Instance.SetupDialog( dialogTitle, projectCompleteText, okButtonText, CloseDialog );
	}

	#endregion

	// Update is called once per frame
	void Update()
	{
		// This polls every frame. Lists are rebuilt on each SetupDialog call, so the front
		// project must be popped before the next dialog opens.
		if(StarPlayerInfo.Instance.m_CompletedProjects.Count > 0 && !gtStaticComponent<StarDialogManager>.Instance.isDialogOpened())
		{
			SetupDialog(StarPlayerInfo.Instance.m_CompletedProjects[0]);
		}
	}



	public float GetCashBonusForProject(string p_GuestName, ref string realName, ref string profession)
	{
		return 0f;
	}

	public void GiveFameToNPC(string p_GuestName, float p_fame)
	{
	}

	public float MinimumNPCFameGain(float p_ProjectFame, float p_NpcFame)
	{
		// Gives a floor that fades as NPC fame nears 80% of player fame. Base is 1% of player
		// fame, faded linearly to 0, then scaled by half the project fame. With player 1000, NPC
		// 400 and project 20: base is 10, t = 400/800 = 0.5, the lerp gives 5, and the result is 5
		// * 10 = 50.
		float minKnowledgeGainBase = StarPlayerInfo.Instance.m_CurFame * 0.01f;
		float fameGainDifference = Mathf.InverseLerp(0, StarPlayerInfo.Instance.m_CurFame * 0.8f, p_NpcFame);

		float minKnowledgeGain = Mathf.Lerp(minKnowledgeGainBase, 0, fameGainDifference);

		return minKnowledgeGain * (p_ProjectFame / 2f);
	}

	public void IncreaseRelations(string p_GuestName, float p_AddedRelation)
	{
	}

}
