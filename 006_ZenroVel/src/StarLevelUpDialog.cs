/*
 * Turns level-up and rank-up flags on the player info into dialog setup and rewards. Each frame,
 * while a flag is set and no dialog is open, Update calls the matching Setup method. Setup sets
 * the flag, stores the number in the variable table, reads cash and premium amounts at that index
 * and fills in three text strings. The Give methods clear the flag, grant both rewards at the
 * SceneCamera position, report analytics when analytics exists, and hide the dialog.
 */
using System;
using pellaNo;
using pellaNo.Objects;
using UnityEngine;

public class StarLevelUpDialog : MonoBehaviour
{
	protected static StarLevelUpDialog s_LuInstance = null;

	private int m_CashValue;

	private int m_PremValue;

	public static StarLevelUpDialog Instance
	{
		get
		{
			if (s_LuInstance == null)
			{
			}
			return s_LuInstance;
		}
	}

	public void Awake()
	{
		// A second instance on another object is destroyed at once; a second instance on the same
		// object is left alone and does not replace s_LuInstance.
		if (s_LuInstance != null)
		{
			if (s_LuInstance.gameObject != base.gameObject)
			{
				UnityEngine.Object.DestroyImmediate(base.gameObject);
			}
		}
		else
		{
			s_LuInstance = this;
		}
	}

	private void Start()
	{
	}

	private void Update()
	{
		if (StarPlayerInfo.Instance.m_showLevelUpDialog && !gtStaticComponent<StarDialogManager>.Instance.isDialogOpened())
		{
			// Passes the current level minus one; for example, level 5 reads index 4 of the
			// level_data lists.
			SetupLevelUpDialog(StarPlayerInfo.Instance.m_CurLevel - 1);
		}
		if (StarPlayerInfo.Instance.m_showRankUpDialog && !gtStaticComponent<StarDialogManager>.Instance.isDialogOpened())
		{
			// Passes the previous fame rank index minus one.
			SetupRankUpDialog(StarUtilities.GetPreviousFameRankIndex(StarPlayerInfo.Instance.m_CurFame) - 1);
		}
	}

	private string GetLevelUpBody(int p_Level)
	{
		// The levels and levelup_body lists are parallel: the first index whose levels entry
		// equals p_Level selects the body. With no match, entry 2 of the default-text list is
		// used. Convert.ToInt32 throws on a non-numeric entry.
		int listSize = gtVariableTable.ListManager.GetListSize(gtHelpers.Hash("level_up_window:levels"));
		for (int i = 0; i < listSize; i++)
		{
			if (Convert.ToInt32(gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("level_up_window:levels"), i)) == p_Level)
			{
				return gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("level_up_window:levelup_body"), i);
			}
		}
		return gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("level_up_window:levelup_default_text"), 2);
	}

	public void SetupLevelUpDialog(int p_Level)
	{
		// The flag is set before the open-dialog check, so Update retries on later frames until no
		// dialog is open.
		StarPlayerInfo.Instance.m_showLevelUpDialog = true;
		if (gtStaticComponent<StarDialogManager>.Instance.isDialogOpened())
		{
			return;
		}
		gtVariableTable.SetString(gtHelpers.Hash("player_level"), string.Empty + p_Level);
		// p_Level is used directly as a list index, so index 0 is the first entry.
		m_CashValue = Convert.ToInt32(gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("level_data:cash_reward"), p_Level));
		m_PremValue = Convert.ToInt32(gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("level_data:prem_reward"), p_Level));
		string data = gtVariableTable.FillInString(gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("level_up_window:levelup_default_text"), 0));
		string data2 = gtVariableTable.FillInString(gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("level_up_window:levelup_default_text"), 1));
		string data3 = gtVariableTable.FillInString(GetLevelUpBody(p_Level));
	}

	private void GiveLevelUpReward(object data)
	{
		// Clearing the flag first stops Update from setting the dialog up again.
		StarPlayerInfo.Instance.m_showLevelUpDialog = false;
		// GameObject.Find returns null when no object named SceneCamera exists, and reading
		// transform then throws.
		gtStaticComponent<pellaNo.Manager.gtRewardManager>.Instance.GenerateReward(GameObject.Find("SceneCamera").transform.position, "cash", m_CashValue);
		if (StarAnalytics.exists())
		{
			StarAnalyticsEvents.SourceEvent("cash", "levelup", "levelup" + StarPlayerInfo.Instance.m_CurLevel.ToString(), m_CashValue);
		}
		gtStaticComponent<pellaNo.Manager.gtRewardManager>.Instance.GenerateReward(GameObject.Find("SceneCamera").transform.position, "prem", m_PremValue);
		if (StarAnalytics.exists())
		{
			StarAnalyticsEvents.SourceEvent("prem", "levelup", "levelup" + StarPlayerInfo.Instance.m_CurLevel.ToString(), m_PremValue);
		}
		gtStaticComponent<StarDialogManager>.Instance.Hide();
	}

	private string GetRankUpBody(int p_Rank)
	{
		// Works the same way as GetLevelUpBody, using the ranks and rankup_body lists.
		int listSize = gtVariableTable.ListManager.GetListSize(gtHelpers.Hash("level_up_window:ranks"));
		for (int i = 0; i < listSize; i++)
		{
			if (Convert.ToInt32(gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("level_up_window:ranks"), i)) == p_Rank)
			{
				return gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("level_up_window:rankup_body"), i);
			}
		}
		return gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("level_up_window:rankup_default_text"), 2);
	}

	public void SetupRankUpDialog(int p_Rank)
	{
		// Set before the check for the same retry reason as in SetupLevelUpDialog.
		StarPlayerInfo.Instance.m_showRankUpDialog = true;
		if (gtStaticComponent<StarDialogManager>.Instance.isDialogOpened())
		{
			return;
		}
		gtVariableTable.SetString(gtHelpers.Hash("player_rank"), string.Empty + p_Rank);
		// The fame_data lists are indexed directly by p_Rank.
		m_CashValue = Convert.ToInt32(gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("fame_data:cash_reward"), p_Rank));
		m_PremValue = Convert.ToInt32(gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("fame_data:prem_reward"), p_Rank));
		string data = gtVariableTable.FillInString(gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("level_up_window:rankup_default_text"), 0));
		string data2 = gtVariableTable.FillInString(gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("level_up_window:rankup_default_text"), 1));
		string data3 = gtVariableTable.FillInString(GetRankUpBody(p_Rank));
	}

	private void GiveRankUpReward(object data)
	{
		// Clearing the flag first stops Update from setting the dialog up again.
		StarPlayerInfo.Instance.m_showRankUpDialog = false;
		gtStaticComponent<pellaNo.Manager.gtRewardManager>.Instance.GenerateReward(GameObject.Find("SceneCamera").transform.position, "cash", m_CashValue);
		if (StarAnalytics.exists())
		{
			StarAnalyticsEvents.SourceEvent("cash", "rankup", "rankup" + StarPlayerInfo.Instance.m_CurLevel.ToString(), m_CashValue);
		}
		gtStaticComponent<pellaNo.Manager.gtRewardManager>.Instance.GenerateReward(GameObject.Find("SceneCamera").transform.position, "prem", m_PremValue);
		if (StarAnalytics.exists())
		{
			StarAnalyticsEvents.SourceEvent("prem", "rankup", "rankup" + StarPlayerInfo.Instance.m_CurLevel.ToString(), m_PremValue);
		}
		gtStaticComponent<StarDialogManager>.Instance.Hide();
	}
}
