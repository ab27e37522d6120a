/// <summary>
/// Plain data for a timed event: description, expiration and start/expiry flags, tiered rewards
/// each with icon, type, item, currency and goal, plus the event's save and definition.
/// </summary>
public class WkEventData
{
    public string description;
    public System.DateTime expiration;
    public bool hasNotStarted;
    public bool hasExpired;
    public TieredRewardData[] tierRewardItems;
    public int removeClothing;
    public string npcReplacement;
    public int customizationIndex;
    public TelrotecEventManager.EventSave eventSave;
    public TelrotecEventManager.Event evt;

    public class TieredRewardData
    {
        public ShopCardController.IconInfo icon;
        public string rewardType;
        public string item;
        public RewardCurrency currency;
        public int goal;
    }
}
