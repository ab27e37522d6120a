/*
 * Drives the HUD fans count and rank display. Initialize stores the view, subscribes to fan and
 * rank updates and sets the starting values; OnDestroy removes both callbacks. A fan change
 * carries the new count in the event's UserData. Rank text is always read from gtVariableTable
 * under hashed keys, so the rank letter and title show whatever those variables hold when the
 * event arrives.
 */
using UnityEngine;
using pellaNo;
using pellaNo.Manager;

public class HudFansUiController : BaseUiController
{
    private IHudFansView view;

    public HudFansUiController() { }

    private void OnDestroy()
    {
        gtGameManager.instance.EventHandler.RemoveCallbacks(ECurrencyUpdate_Type.Fans, OnFans);
        gtGameManager.instance.EventHandler.RemoveCallbacks(ECurrencyUpdate_Type.Rank, OnRank);
    }

    public void Initialize(IHudFansView view)
    {
        // Subscribe to all expected events
        this.view = view;
        
        gtGameManager.instance.EventHandler.AddCallback(ECurrencyUpdate_Type.Fans, OnFans, null, true);
        gtGameManager.instance.EventHandler.AddCallback(ECurrencyUpdate_Type.Rank, OnRank, null, true);
        
        // Set values
        int curFans = StarPlayerInfo.Instance.m_CurFans;
        int highestRank = StarPlayerInfo.Instance.m_HighestRankAchieved;
        // The same two hashed keys are read again in OnRank, so both paths show the same rank
        // text.
        string rankLetter = gtVariableTable.GetString(gtHelpers.Hash("player_rank_letter"));
        string rankName = gtVariableTable.GetString(gtHelpers.Hash("player_rank_name"));
        
        view.SetFansAmount(curFans);
        view.SetRankTitle(rankName);
        view.SetRank(rankLetter);
    }

    private void OnRank(gtEvent pEvent)
    {
        int fans = (int)pEvent.UserData;

        string rankLetter = gtVariableTable.GetString(gtHelpers.Hash("player_rank_letter"));
        string rankName = gtVariableTable.GetString(gtHelpers.Hash("player_rank_name"));

        view.UpdateRank(rankLetter);
        view.UpdateRankTitle(rankName);
    }

    private void OnFans(gtEvent pEvent)
    {
        int fans = (int)pEvent.UserData;
        view.UpdateFansAmount(fans);
    }
}
