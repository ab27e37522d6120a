/*
 * Estimates song sales from the player's fans and a level bonus interpolated by XP progress, plus
 * a contribution from each guest NPC. A guest's share grows with its fans, style and relationship
 * level and is scaled by how large the player's own sales are. The level bonus table is read from
 * a data list the first time it is needed.
 */
using UnityEngine;
using System.Collections.Generic;

using pellaNo;
using pellaNo.Manager;
using pellaNo.GameSystems;

using AppProtos;

public class TelrotecSongSales : MonoBehaviour {

	/// <summary>
	/// Player 1000 plus guests 200, with weight 1.5 and performance 0.8, gives 1440. The cast
	/// truncates the fractional part.
	/// </summary>
	public static int GetSalesForProject( float projectWeight, float projectPerformance, List<string> guestNames ) 
	{
		float songSales = 0;
		
		// Player's base sales...
		float playerSales = GetPlayerBaseSales( );
		songSales += playerSales;
		
		// Sales from NPCs...
		songSales += GetNpcSalesForProject( playerSales, guestNames );
		
		// Based on the song weight...
		// Based on project performance...
		return (int) ( songSales * projectWeight * projectPerformance );
	}

	public static int GetNpcSalesForProject( float playerSales, List<string> guestNames ) 
	{
		float npcSales = 0;
		
		for ( int i = 0; i < guestNames.Count; ++i )
		{
			npcSales += GetNPCSales( guestNames[ i ], playerSales );
		}

		// The guest shares are summed as floats and truncated only once here.
		return (int) npcSales;

	}
	
	/// <summary>
	/// Uses the first contact whose key matches the guest name. If the prefab manager lacks that
	/// NPC, the search stops and the guest adds nothing.
	/// </summary>
	public static float GetNPCSales(string guestName, float p_PlayerSales) 
	{
		StarContactManager mStarContactManager = StarGameManager.Instance.GetComponent<StarContactManager>();
		StarNPCManager mStarNPCManager = StarGameManager.Instance.GetComponent<StarNPCManager>();
		StarNPCPrefabManager mStarNPCPrefabManager = pellaNo.Manager.gtGameManager.instance.GetComponent<StarNPCPrefabManager>();
		List<StarContactManager.CrewDefinition> contactList = new List<StarContactManager.CrewDefinition>(mStarContactManager.contactsList);
		
		NPCData npcData = null;
		StarContactManager.CrewDefinition ccd = null;
		
		foreach (StarContactManager.CrewDefinition contact in contactList)
		{
			if (string.IsNullOrEmpty(contact.npcKey))
			{
				continue;
			}
			
			if (contact.npcKey != guestName) 
			{
				continue;
			}
			
			if (!mStarNPCPrefabManager.HasNPC(contact.npcKey)) 
			{
				break;
			}
			
			ccd = contact;
			npcData = mStarNPCPrefabManager.GetNPC(contact.npcKey);
			break;
		}
		
		if (npcData == null)
		{
			return 0;
		}
		
		float relationship = ccd.GetRelationshipLevelIndex();
		// A relationship index of 0 makes the base sales zero, so the result falls to the 3
		// minimum.
		float relationMod = relationship * 0.2f;
		
		float npcStyle = mStarNPCPrefabManager.GetStyle(npcData.name);
		float styleMod = 0.4f + StarUtilities.Get30StyleMod(npcStyle) + StarUtilities.Get120StyleMod(npcStyle) + StarUtilities.Get300StyleMod(npcStyle) + StarUtilities.Get700StyleMod(npcStyle) + StarUtilities.Get1200StyleMod(npcStyle);
		
		float npcFans = mStarNPCPrefabManager.GetFans(npcData.name);
		float fanMod = npcFans * .05f;
		
		float baseSales = fanMod * styleMod * relationMod;
		
		const float minSales = 3;
		const float minLerpToBasePercent = .2f;
		// A player with no sales gets 20% of the base; at twice fanMod or more, the full base.
		// With 1000 NPC fans, fanMod is 50, and player sales of 50 give 60%.
		float lerpTarget = Mathf.InverseLerp(0, fanMod * 2, p_PlayerSales);
		return Mathf.Max(minSales, Mathf.Lerp(baseSales * minLerpToBasePercent, baseSales, lerpTarget));
	}
	
	public static float GetPlayerBaseSales()
	{
		float playerXPBonus = GetPlayerXPBonus();
		float salesMult = StarPlayerInfo.Instance.m_CurFans  * 0.2f;
		return salesMult + playerXPBonus;
	}
	
	/// <summary>
	/// Empty until first use, so the table is loaded lazily.
	/// </summary>
	private static int[] experienceTable = new int[0];
	
	public static float GetPlayerXPBonus()
	{
		if (experienceTable.Length == 0)
		{
			SetTable();
		}
		
		// Levels beyond the table reuse the last entry.
		int currentLevelXPSalesBonus = experienceTable[(StarPlayerInfo.Instance.m_CurLevel > experienceTable.Length - 1 ? experienceTable.Length - 1 : StarPlayerInfo.Instance.m_CurLevel)];
		
		if (StarGameManager.Instance.m_Player.m_GoalXP != 0)
		{
			float progressOfCurrentLevel = (float)StarPlayerInfo.Instance.m_CurXP / (float)StarGameManager.Instance.m_Player.m_GoalXP;
			// The next-level lookup is clamped to the last table entry as well.
			float xpSalesDifferenceForCurrentLevel = experienceTable[Mathf.Min(StarPlayerInfo.Instance.m_CurLevel + 1, experienceTable.Length - 1)] - currentLevelXPSalesBonus;
			// Bonus 100 at this level and 160 at the next, with 30 of 60 XP, gives 100 + floor(60
			// × 0.5) = 130.
			return currentLevelXPSalesBonus + Mathf.Floor(xpSalesDifferenceForCurrentLevel * progressOfCurrentLevel);
		}
		
		return currentLevelXPSalesBonus;
	}
	
	private static void SetTable()
	{
		int levelBonusListItemCount = pellaNo.gtVariableTable.ListManager.GetListSize( "song_bonus:level_bonus" );
		List<int> bonuses = new List<int>();
		for ( int index = 0; index < levelBonusListItemCount; index++ ) 
		{
			// Each list item must parse as an integer.
			bonuses.Add( int.Parse( pellaNo.gtVariableTable.ListManager.GetItemAtIndex( "song_bonus:level_bonus", index ) ) );
		}
		experienceTable = bonuses.ToArray();
	}
}
