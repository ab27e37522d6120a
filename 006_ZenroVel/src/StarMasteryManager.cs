/*
 * Tracks points per named mastery against defined point thresholds. AwardMastery finds or creates
 * the player's record, ignoring names that have no definition. It adds points unless the record is
 * at max and raises currentLevel to the level those points reach. SSaveData writes points and name
 * hashes. On load it resolves definitions by hash, drops unknown ones and recomputes levels from
 * points. m_saveData is created in OnStart, so awarding needs OnStart to have run.
 */
using System;
using System.Collections.Generic;
using pellaNo;
using pellaNo.GameSystems;
using pellaNo.Manager;
using pellaNo.Objects;
using UnityEngine;

public class StarMasteryManager : gtStaticComponent<StarMasteryManager>
{
	[Serializable]
	public class PlayerMastery
	{
		public int numPoints;

		public int currentLevel;

		public MasteryDef mastery;
	}

	[Serializable]
	public class MasteryLevel
	{
		public int pointsRequired;

		public string description;

		public Cost[] rewards;
	}

	[Serializable]
	public class MasteryDef
	{
		public string name;

		public List<MasteryLevel> levels = new List<MasteryLevel>();
	}

	[Serializable]
	private class SSaveData
	{
		public List<PlayerMastery> playerMasteries = new List<PlayerMastery>();

		public BlErrorCode SerializeOut(gtBuffer buffer)
		{
			// The format is the record count, then for each record its points followed by the hash
			// of its name; currentLevel is not stored.
			buffer.AppendValue(playerMasteries.Count);
			for (int i = 0; i < playerMasteries.Count; i++)
			{
				buffer.AppendValue(playerMasteries[i].numPoints);
				buffer.AppendValue(gtHelpers.Hash(playerMasteries[i].mastery.name));
			}
			return BlErrorCode.kSuccess;
		}

		public BlErrorCode SerializeIn(gtBuffer buffer)
		{
			int num = buffer.ReadInt32();
			for (int i = 0; i < num; i++)
			{
				int numPoints = buffer.ReadInt32();
				int nameHash = buffer.ReadInt32();
				PlayerMastery playerMastery = new PlayerMastery();
				playerMastery.numPoints = numPoints;
				// Records are matched by hash, so a definition whose name has changed no longer
				// matches and the record is skipped.
				playerMastery.mastery = gtStaticComponent<StarMasteryManager>.Instance.GetMasteryDef(nameHash);
				if (playerMastery.mastery == null)
				{
					continue;
				}
				playerMastery.currentLevel = gtStaticComponent<StarMasteryManager>.Instance.GetMasteryLevel(playerMastery);
				playerMasteries.Add(playerMastery);
			}
			return BlErrorCode.kSuccess;
		}
	}

	public static readonly string kMasteryManagerTypeId = "MMSD";

	public static readonly string kMasteryManagerName = "mastery_manager";

	public static readonly int kMasteryManagerVersion = 1;

	private SSaveData m_saveData;

	public List<MasteryDef> masteries = new List<MasteryDef>();

	protected override void OnStart()
	{
		m_saveData = new SSaveData();
	}

	public void AwardMastery(string name, int amount)
	{
		PlayerMastery playerMastery = GetPlayerMastery(name);
		if (playerMastery == null)
		{
			playerMastery = new PlayerMastery();
			playerMastery.numPoints = 0;
			playerMastery.currentLevel = 0;
			playerMastery.mastery = GetMasteryDef(name);
			if (playerMastery.mastery == null)
			{
				return;
			}
			m_saveData.playerMasteries.Add(playerMastery);
		}
		// Once the level equals the number of levels, extra points are ignored. For example, with
		// thresholds 10 and 20, reaching 25 points gives level 2, which is the max.
		if (!PlayerMasteryAtMax(playerMastery))
		{
			playerMastery.numPoints += amount;
			int masteryLevel = GetMasteryLevel(playerMastery);
			// Here currentLevel is only raised, never lowered.
			if (masteryLevel > playerMastery.currentLevel)
			{
				playerMastery.currentLevel = masteryLevel;
			}
		}
	}

	private void GenerateLevelRewards(object data)
	{
		// data must be a MasteryLevel, or the cast throws. Rewards are created at Vector2.zero
		// only while a reward manager exists, and the dialog is hidden either way.
		MasteryLevel masteryLevel = (MasteryLevel)data;
		for (int i = 0; i < masteryLevel.rewards.Length; i++)
		{
			if (gtStaticComponent<gtRewardManager>.Exists())
			{
				int costType = gtHelpers.Hash(masteryLevel.rewards[i].costType);
				int num = masteryLevel.rewards[i].amount;
				gtStaticComponent<gtRewardManager>.Instance.GenerateReward(Vector2.zero, costType, num);
			}
		}
		gtStaticComponent<StarDialogManager>.Instance.Hide();
	}

	/// <summary>
	/// Returns the index of the first level whose pointsRequired exceeds the points held, or the
	/// count of levels when every threshold is met. Example: thresholds 10 and 20 with 15
	/// points gives 1.
	/// </summary>
	private int GetMasteryLevel(PlayerMastery playerMastery)
	{
		List<MasteryLevel> levels = playerMastery.mastery.levels;
		for (int i = 0; i < levels.Count; i++)
		{
			if (levels[i].pointsRequired > playerMastery.numPoints)
			{
				return i;
			}
		}
		return levels.Count;
	}

	private bool PlayerMasteryAtMax(PlayerMastery playerMastery)
	{
		// At max when currentLevel equals the level count, meaning every threshold has been met.
		return playerMastery.currentLevel == playerMastery.mastery.levels.Count;
	}

	private PlayerMastery GetPlayerMastery(string name)
	{
		for (int i = 0; i < m_saveData.playerMasteries.Count; i++)
		{
			// Matches on the plain name string, while definitions are matched by hash.
			if (m_saveData.playerMasteries[i].mastery.name == name)
			{
				return m_saveData.playerMasteries[i];
			}
		}
		return null;
	}

	private MasteryDef GetMasteryDef(string name)
	{
		return GetMasteryDef(gtHelpers.Hash(name));
	}

	private MasteryDef GetMasteryDef(int nameHash)
	{
		for (int i = 0; i < masteries.Count; i++)
		{
			// Each definition name is hashed on every lookup; with duplicate names, the earlier
			// entry wins.
			if (gtHelpers.Hash(masteries[i].name) == nameHash)
			{
				return masteries[i];
			}
		}
		return null;
	}
}
