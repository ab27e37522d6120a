/*
 * Row view for one crew reward; the amount goes out through an int event, and the inspector
 * decides how it is shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class ProjectCompleteCrewRewardItemView : MonoBehaviour
{
    public HudCurrencyView.IntEvent OnCrewReward;

    public Image CrewTypeImage;
    public Text CrewName;

    public void SetRewardAmount(int amount)
    {
        OnCrewReward.Invoke(amount);
    }
}
