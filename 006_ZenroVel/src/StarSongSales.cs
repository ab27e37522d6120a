/*
 * Estimates a project's sales as the player's base sales plus per-guest NPC sales, scaled by
 * project weight and performance and truncated to int. Base sales combine fan count with a level
 * bonus, which is read lazily from the "song_bonus:level_bonus" list and interpolated by progress
 * toward the next level.
 */
using System.Collections.Generic;
using UnityEngine;

public class StarSongSales {

    private static int[] m_ExperienceTable = new int[0];
    public static int GetSalesForProject(float p_ProjectWeight, float p_ProjectPerformance, List<string> p_GuestNames)
    {
        float t_Sales = 0f;
        float t_PlayerSales = GetPlayerBaseSales();

        t_Sales += t_PlayerSales;

        t_Sales += GetNpcSalesForProject(t_PlayerSales, p_GuestNames);

        // For example, base 215 with weight 2 and performance 0.5 gives 215.
        return (int)(t_Sales * p_ProjectWeight * p_ProjectPerformance);
    }

    public static int GetNpcSalesForProject(float playerSales, List<string> p_GuestNames)
    {
        float t_NPCSales = 0f;
        for (int i = 0; i < p_GuestNames.Count; ++i)
        {
            t_NPCSales += GetNPCSales(p_GuestNames[i], playerSales);
        }

        // The guest sum is truncated toward zero.
        return (int)t_NPCSales;
    }

    public static float GetNPCSales(string p_GuestName, float p_PlayerSales)
    {
        return 0;
        
    }

    public static float GetPlayerBaseSales()
    {
        // For example, 1000 fans give 200 plus the XP bonus.
        return (StarPlayerInfo.Instance.m_CurFans * 0.2f) + GetPlayerXPBonus();
    }

    public static float GetPlayerXPBonus()
    {
        // An empty table is loaded on first use and cached in the static field.
        if (m_ExperienceTable.Length == 0)
        {
            SetTable();
        }

        // The level is clamped to the last entry, so levels beyond the table reuse its final
        // bonus.
        int t_Bonus = m_ExperienceTable[Mathf.Min(StarPlayerInfo.Instance.m_CurLevel, m_ExperienceTable.Length - 1)];
        if (StarGameManager.Instance.m_Player.m_GoalXP != 0)
        {
            float m_XPProgress = (float)StarPlayerInfo.Instance.m_CurXP / (float)StarGameManager.Instance.m_Player.m_GoalXP;
            float t_NextLevelBonusRange = m_ExperienceTable[Mathf.Min(StarPlayerInfo.Instance.m_CurLevel + 1, m_ExperienceTable.Length - 1)] - t_Bonus;
            // For example, table[3] = 10 and table[4] = 30 with 50 of 200 XP give 10 + floor(20 ×
            // 0.25) = 15.
            return t_Bonus + Mathf.Floor(t_NextLevelBonusRange * m_XPProgress);
        }
        return t_Bonus;
    }

    private static void SetTable()
    {
        int t_ListSize = pellaNo.gtVariableTable.ListManager.GetListSize("song_bonus:level_bonus");
        List<int> t_ExpTable = new List<int>();
        for (int i = 0; i < t_ListSize; ++i)
        {
            // int.Parse throws when a list item is not an integer.
            t_ExpTable.Add(int.Parse(pellaNo.gtVariableTable.ListManager.GetItemAtIndex("song_bonus:level_bonus", i)));

        }
        m_ExperienceTable = t_ExpTable.ToArray();
    }
}
