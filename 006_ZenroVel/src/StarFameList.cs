/*
 * Shows the player's fan count, ranking position and fame rank title in three UI texts. Start
 * fills them once. Whenever the shown count differs from the player's fans, Update steps it toward
 * the real value and refreshes all three texts. The position comes from locating the player's fame
 * in a fame-sorted NPC list.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

public class StarFameList : MonoBehaviour {

	public Text m_TextPos;
	public Text m_TextCount;
	public Text m_TextTitle;

	private float m_FanCount;
	/// <summary>
	/// A value of -1 means no count animation is running; otherwise it holds the shown count from
	/// when the current change began.
	/// </summary>
	private int m_FanCountStart = -1;

	// Use this for initialization
	void Start () {
			m_TextPos.text = "#" + GetPlayerRankingIndex();
			m_TextCount.text = string.Empty+StarGameManager.Instance.m_Player.m_CurFans;

			m_FanCount = StarGameManager.Instance.m_Player.m_CurFans;
			m_TextCount.text = StarUtilities.FormatNumber((int)m_FanCount, false);
			m_TextTitle.text = StarUtilities.FameData.ranks[StarUtilities.GetNextFameRankIndex(StarGameManager.Instance.m_Player.m_CurFame)].rankName;
	}

	// Update is called once per frame
	void Update () {
			if((int)m_FanCount != StarGameManager.Instance.m_Player.m_CurFans)
			{
				if(m_FanCountStart == -1)
				{
					m_FanCountStart = (int)m_FanCount;
				}

				int dir = m_FanCountStart > StarGameManager.Instance.m_Player.m_CurFans ? -1 : 1;

				// The speed is twice the starting gap per second. A change of 200 fans moves 400
				// per second and ends in about half a second.
				m_FanCount += dir * (Time.deltaTime * Mathf.Abs(m_FanCountStart - StarGameManager.Instance.m_Player.m_CurFans) * 2);

				if((dir == 1 && m_FanCount > StarGameManager.Instance.m_Player.m_CurFans) ||
					(dir == -1 && m_FanCount < StarGameManager.Instance.m_Player.m_CurFans))
				{
					m_FanCount = StarGameManager.Instance.m_Player.m_CurFans;
					m_FanCountStart = -1;
				}

				m_TextCount.text = StarUtilities.FormatNumber((int)m_FanCount, false);
				m_TextPos.text = "#" + GetPlayerRankingIndex();
				m_TextTitle.text = StarUtilities.FameData.ranks[StarUtilities.GetNextFameRankIndex(StarGameManager.Instance.m_Player.m_CurFame)].rankName;
			}
	}

	private int GetPlayerRankingIndex()
	{
		List<StarNPCManager.NPCDefinition> npcDefs = StarGameManager.Instance.GetComponent<StarNPCManager>().GetFameSortedNPCList();
		
		StarNPCManager.NPCDefinition me = new StarNPCManager.NPCDefinition();
		me.firstName = string.Empty;
		me.lastName = string.Empty;
		me.fame = StarGameManager.Instance.m_Player.m_CurFame;

		// The complement of a not-found BinarySearch result is the index where the player's entry
		// would be inserted.
		int idx = npcDefs.BinarySearch(me);
		idx = ~idx;

		int rankIdx = StarUtilities.GetNextFameRankIndex(StarGameManager.Instance.m_Player.m_CurFame);

		int rank = 1;
		// Adds one for each consecutive NPC from that index whose fame rank index equals the
		// player's, stopping at the first that differs.
		for(int i = idx; i < npcDefs.Count; ++i)
		{
			if(npcDefs[i].GetFameRankIndex() == rankIdx)
				++rank;
			else
				break;
		}

		return rank;
	}
}
