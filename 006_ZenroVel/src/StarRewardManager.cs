/*
 * Extends gtRewardManager so quest rewards spawn on screen and inspiration rewards are suppressed
 * while a recording runs. Start registers GenerateQuestReward with the quest data manager when one
 * exists. That method turns a screen point near the bottom right into world space and hands the
 * hashed reward id to GenerateReward, which drops inspiration while recording_started is 1.
 */
using UnityEngine;
using static gtHelpers;
using pellaNo;
using pellaNo.Objects;
using pellaNo.Manager;

public class StarRewardManager : gtRewardManager
{	
	void Start () 
	{
		if(gtSingleton<QuestDataManager>.Exists())
		{
			gtSingleton<QuestDataManager>.Instance.AddRewardCallback(GenerateQuestReward);
		}
	}
	
	public void GenerateQuestReward(QuestRewardData reward)
	{
		Vector3 pos = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width-200, 200, 0.0f));
		GenerateReward(pos, gtHelpers.Hash(reward.rewardId), reward.rewardAmount);
	}
	
	public override void GenerateReward(Vector2 position, int rewardType, int amount, int npcIndex = -1)
	{
		if(rewardType == gtHelpers.Hash("inspiration") && gtVariableTable.GetValue("recording_started") == 1)
		{
			return;
		}
		
		base.GenerateReward(position, rewardType, amount, npcIndex);
	}

	public static void giveReward(QuestEventData eventData)
	{
		// eventParams[0] is the reward type and eventParams[1] is parsed as the amount; int.Parse
		// throws on non-numeric text.
		gtStaticComponent<gtRewardManager>.Instance.GenerateReward(GameObject.Find("SceneCamera").transform.position, eventData.eventParams[0], int.Parse(eventData.eventParams[1]));
	}
}
