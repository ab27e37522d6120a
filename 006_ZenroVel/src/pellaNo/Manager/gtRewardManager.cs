/*
 * Spawns reward pickups per currency type and caps how many stay tracked, triggering the oldest
 * when the cap is exceeded.
 */
using UnityEngine;
using System.Collections.Generic;

using pellaNo;
using pellaNo.Objects;

using AppProtos;

namespace pellaNo
{
	namespace Manager
	{
		public class gtRewardManager : gtStaticComponent<gtRewardManager>
		{
			public StarRewardObject[] rewardObjectPrefabs;

			private List<StarRewardObject> rewardObjects = new List<StarRewardObject>();
			public int maximumRewardsOnScreen = 10;

			public virtual void GenerateReward(Vector2 position, string rewardType, int amount, int npcIndex = -1)
			{
				GenerateReward(position, gtHelpers.Hash(rewardType), amount, npcIndex);
			}

			/// <summary>
			/// rewardObjectPrefabs is indexed in parallel with the game manager's currency types,
			/// and a type matching none spawns nothing. With a cap of 10, an eleventh object
			/// triggers rewardObjects[0].
			/// </summary>
			public virtual void GenerateReward(Vector2 position, int rewardType, int amount, int npcIndex = -1)
			{
				if (amount == 0)
					return;

				for (int i = 0; i < gtGameManager.instance.currencyTypes.Length; i++)
				{
					if (rewardType == gtHelpers.Hash(gtGameManager.instance.currencyTypes[i]))
					{
						if (rewardObjectPrefabs[i] && rewardObjectPrefabs[i].gameObject.gameObject)
						{
							rewardObjects.Add(((GameObject) Instantiate(rewardObjectPrefabs[i].gameObject, position, Quaternion.identity)).GetComponent<StarRewardObject>());
							rewardObjects[rewardObjects.Count - 1].Initialize(amount, gtGameManager.instance.currencyTypes[i], npcIndex);

							if (rewardObjects.Count > maximumRewardsOnScreen)
							{
								var removeAmount = rewardObjects.Count - maximumRewardsOnScreen;
								for(int j = 0; j < removeAmount; j++)
								{
									rewardObjects[j].Trigger();
								}
							}
						}

						return;
					}
				}
			}

			public void PauseRewardAutotrigger(bool set_paused)
			{
				foreach (var item in rewardObjects)
				{
					item.PauseAutoTrigger(set_paused);
				}	
			}

			public void TriggerAllRewards()
			{
				// Only null entries are removed here, so the loop ends only if Trigger takes each
				// object out of rewardObjects.
				while(rewardObjects.Count != 0)
				{
					if(rewardObjects[0] != null)
						rewardObjects[0].Trigger();
					else
						rewardObjects.RemoveAt(0);
				}
			}

			public void RemoveRewardObject(StarRewardObject rewardObject)
			{                    
				if (rewardObjects.Contains(rewardObject))
				{
					rewardObjects.Remove(rewardObject);
				}
			}
    	}
	}
}
