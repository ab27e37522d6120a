/*
 * Holds the reward data and state flags for one element. Once Initialized, it simulates a pointer
 * click through its EventTrigger after AliveTime seconds.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using static RewardAmountsManager;

public class DooberElement : MonoBehaviour
{
    public StarAnalyticsEvents.SourceData SourceData;

    public RewardTypes RewardType;

    public int ValueAmount;

    public GameObject OnDeathEffect;

    public GameObject OnDeathText;

    public GameObject OnDeathTrail;

    public Color textColor;

    public int AliveTime { get; set; }

    public bool Initialized { get; set; }

    public bool IsAwarded { get; set; }

    public bool IsOnDestroyPop { get; set; }

    public bool IsBubbling { get; set; }

    public bool IsSplinePathing { get; set; }

    public bool IsInTopQueue { get; set; }

    private EventTrigger eventTrigger;

    private float currentTime;

    void Awake()
    {
        // An EventTrigger must sit on the same object, because Update uses it without a null
        // check.
        eventTrigger = GetComponent<EventTrigger>();
    }

    void Update()
    {
        if (!Initialized) { return; }

        // currentTime is never reset, so after AliveTime passes the click is sent again every
        // frame while Initialized stays true.
        if (currentTime >= AliveTime)
        {
            // The EventTrigger runs the entries registered for PointerClick, just as for a real
            // click.
            eventTrigger.OnPointerClick(new PointerEventData(EventSystem.current));
        }

        currentTime += Time.deltaTime;
    }
}
