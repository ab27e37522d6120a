/*
 * Fans and rank HUD view. Set methods push values to the update events and store baselines without
 * firing the gained, lost or new events. Update methods compare against those baselines and, only
 * while visible, fire them. Validate checks that the three update events have listeners.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class HudFansView : BaseView, IHudFansView 
{
    public string defaultRankLetter;

    public HudCurrencyView.StringEvent OnRankTitleUpdated;
    public HudCurrencyView.IntEvent OnFansAmountUpdated;
	public HudCurrencyView.StringEvent OnRankUpdated;
    public UnityEvent OnNewRankLetter;
    public UnityEvent OnNewRankTitle;
    public UnityEvent OnNewFansGained;
    public UnityEvent OnFansLost;

    private string currentRankLetter;
    private int currentFans;

    public override BaseView.ValidationViewInfo Validate()
    {
        BaseView.ValidationViewInfo info = new BaseView.ValidationViewInfo();
        CheckUnityEventListeners(OnRankTitleUpdated, "On Rank Title Updated", info);
        CheckUnityEventListeners(OnFansAmountUpdated, "On Fans Amount Updated", info);
        CheckUnityEventListeners(OnRankUpdated, "On Rank Updated", info);
        return info;
    }

    public void SetRankTitle(string title)
    {
        OnRankTitleUpdated.Invoke(title);
    }

    public void SetFansAmount(int amount)
    {
        OnFansAmountUpdated.Invoke(amount);
        currentFans = amount;
    }

    public void SetRank(string rankLetter)
    {
        OnRankUpdated.Invoke(rankLetter);
        currentRankLetter = rankLetter;
    }

    public void UpdateRankTitle(string title)
    {
        // Any title update counts as new while visible, even when the title is unchanged.
        OnRankTitleUpdated.Invoke(title);

        if (IsVisible)
		{
			OnNewRankTitle.Invoke();
		}
    }

    public void UpdateFansAmount(int amount)
    {
        // Decided before the baseline changes: 200 to 250 fires gained, 250 to 240 fires lost, and
        // an equal amount fires neither.
        if (amount > currentFans && IsVisible)
		{
			OnNewFansGained.Invoke();
		}
        else if (amount < currentFans && IsVisible)
        {
            OnFansLost.Invoke();
        }

        OnFansAmountUpdated.Invoke(amount);
        currentFans = amount;
    }

    public void UpdateRank(string rankLetter)
    {
        OnRankUpdated.Invoke(rankLetter);

        // Before any SetRank or UpdateRank the stored letter is null, so the first letter always
        // counts as new.
        if (rankLetter != currentRankLetter && IsVisible)
        {
            OnNewRankLetter.Invoke();
        }
        currentRankLetter = rankLetter;
    }
}
