using System;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Makes the reward pickups (doobers) for a reward: the amount is split over up to maxDoobers
/// pickups of the reward type's prefab, placed at the position under the spawner. Each pickup
/// reports a click through OnPointerClickedAction and is handed to SetPathAction to start moving.
/// </summary>
public class DooberSpawner : MonoBehaviour
{
    [Serializable]
    public class DooberPrefab
    {
        public RewardAmountsManager.RewardTypes rewardType;
        public RectTransform prefab;
    }

    public DooberPrefab[] dooberPrefabs;

    /// <summary>
    /// The most pickups one reward is split into.
    /// </summary>
    public int maxDoobers = 5;

    /// <summary>
    /// Seconds before an untouched pickup pays itself out.
    /// </summary>
    public int aliveTime = 10;

    public Action<RectTransform> SetPathAction;
    public Action<RectTransform> OnPointerClickedAction;

    public void SpawnDoobers(RewardAmountsManager.RewardTypes rewardType, int amount, Vector3 position, StarAnalyticsEvents.SourceData sourceData)
    {
        RectTransform prefab = GetPrefab(rewardType);
        if (prefab == null || amount <= 0)
        {
            return;
        }

        // Example: 12 with five pickups gives 4, 2, 2, 2, 2; the first takes the remainder.
        int count = Mathf.Clamp(amount, 1, Mathf.Max(1, maxDoobers));
        int share = amount / count;
        int remainder = amount - share * count;

        for (int i = 0; i < count; i++)
        {
            RectTransform doober = Instantiate(prefab);
            doober.SetParent(transform);
            doober.localScale = Vector3.one;
            doober.position = position;

            DooberElement element = doober.GetComponent<DooberElement>();
            element.RewardType = rewardType;
            element.ValueAmount = share + (i == 0 ? remainder : 0);
            element.SourceData = sourceData;
            element.AliveTime = aliveTime;
            element.Initialized = true;

            EventTrigger trigger = doober.GetComponent<EventTrigger>();
            if (trigger != null)
            {
                var click = new EventTrigger.Entry();
                click.eventID = EventTriggerType.PointerClick;
                click.callback.AddListener((eventData) =>
                {
                    if (OnPointerClickedAction != null)
                    {
                        OnPointerClickedAction(doober);
                    }
                });
                trigger.triggers.Add(click);
            }

            if (SetPathAction != null)
            {
                SetPathAction(doober);
            }
        }
    }

    private RectTransform GetPrefab(RewardAmountsManager.RewardTypes rewardType)
    {
        if (dooberPrefabs == null)
        {
            return null;
        }

        for (int i = 0; i < dooberPrefabs.Length; i++)
        {
            if (dooberPrefabs[i] != null && dooberPrefabs[i].rewardType == rewardType)
            {
                return dooberPrefabs[i].prefab;
            }
        }
        return null;
    }
}
