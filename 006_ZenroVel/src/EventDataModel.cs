/*
 * Builds every weekend event when the model is made: the constructor walks the rows of the events
 * list, and ReadEvent fills each event from its row and attaches the definition and reward tier
 * found by id through ReadDefinition and ReadReward. Each kept event sits in two collections that
 * share the same objects, a list in table order and a dictionary by key, and the getters hand out
 * those collections themselves rather than copies. Project points are different: they are looked
 * up in their table on each call. Small helpers build "list:column" names from enum values and
 * turn cell text into bools, floats and ints, falling back to defaults.
 */
using System;
using System.Collections.Generic;
using pellaNo;

/// <summary>
/// The weekend events, read from the game's list tables (gtVariableTable.ListManager), whose
/// columns are named as in the column enums of TelrotecEventManager:
/// "weekend_events" (Event.EventColumnData, one row per event, keyed by event_id),
/// "weekend_event_definitions" (EventDefinition.ColumnData, keyed by ID; an event uses the
/// definition named by its event_type), "weekend_event_rewards" (Event.RewardColumnData, keyed by
/// id; an event uses the row named by its tiered_rewards_id) and "weekend_event_project_points"
/// (columns duration and points). The tables are read once, when the model is made; without them
/// there are no events.
/// </summary>
public class EventDataModel
{
    public const string kEventsList = "weekend_events";
    public const string kDefinitionsList = "weekend_event_definitions";
    public const string kRewardsList = "weekend_event_rewards";
    public const string kProjectPointsList = "weekend_event_project_points";

    private readonly List<TelrotecEventManager.Event> rawEvents = new List<TelrotecEventManager.Event>();
    private readonly Dictionary<string, TelrotecEventManager.Event> events = new Dictionary<string, TelrotecEventManager.Event>();

    public EventDataModel()
    {
        // Without the list manager both collections stay empty, and every getter still works.
        if (gtVariableTable.ListManager == null)
        {
            return;
        }

        // The row count comes from the size of the event_id column, so the other columns are read
        // at those same row indexes.
        int count = gtVariableTable.ListManager.GetListSize(Column(kEventsList, TelrotecEventManager.Event.EventColumnData.event_id));
        for (int row = 0; row < count; row++)
        {
            TelrotecEventManager.Event evt = ReadEvent(row);
            // The first row with a given key wins; for rows keyed "a", "" and "a", only the first
            // becomes an event. ReadEvent still runs for the skipped rows.
            if (string.IsNullOrEmpty(evt.key) || events.ContainsKey(evt.key))
            {
                continue;
            }
            // Both collections get the same object, so a change made through one is seen through
            // the other.
            rawEvents.Add(evt);
            events.Add(evt.key, evt);
        }
    }

    /// <summary>
    /// The events by key.
    /// </summary>
    public Dictionary<string, TelrotecEventManager.Event> GetEvents()
    {
        return events;
    }

    /// <summary>
    /// The events in table order.
    /// </summary>
    public List<TelrotecEventManager.Event> GetRawEvents()
    {
        return rawEvents;
    }

    public TelrotecEventManager.Event GetEvent(string key)
    {
        TelrotecEventManager.Event evt;
        // The null check matters because Dictionary.TryGetValue throws on a null key; here a null
        // key simply yields null.
        if (key != null && events.TryGetValue(key, out evt))
        {
            return evt;
        }
        return null;
    }

    /// <summary>
    /// The points a finished project of this duration earns; 0 for a duration not in the table.
    /// </summary>
    public int GetPointsForProjectDuration(string duration)
    {
        if (gtVariableTable.ListManager == null)
        {
            return 0;
        }

        // Find gives the row whose duration matches, or -1. The points are then read from that
        // same row of the points column.
        int row = gtVariableTable.ListManager.Find(kProjectPointsList + ":duration", duration);
        if (row == -1)
        {
            return 0;
        }
        // Points text that is not a whole number also gives 0.
        return ParseInt(gtVariableTable.ListManager.GetItemAtIndex(kProjectPointsList + ":points", row));
    }

    private TelrotecEventManager.Event ReadEvent(int row)
    {
        TelrotecEventManager.Event evt = new TelrotecEventManager.Event();
        evt.key = Item(kEventsList, TelrotecEventManager.Event.EventColumnData.event_id, row);
        evt.varToSetOnStart = Item(kEventsList, TelrotecEventManager.Event.EventColumnData.setVarOnStart, row);
        evt.varToSetOnEnd = Item(kEventsList, TelrotecEventManager.Event.EventColumnData.setVarOnEnd, row);
        evt.banner = Item(kEventsList, TelrotecEventManager.Event.EventColumnData.banner_key, row);
        evt.desc = Item(kEventsList, TelrotecEventManager.Event.EventColumnData.desc, row);
        evt.desc_hasntStarted = Item(kEventsList, TelrotecEventManager.Event.EventColumnData.desc_hasntStarted, row);
        evt.eventDefinitionID = Item(kEventsList, TelrotecEventManager.Event.EventColumnData.event_type, row);
        evt.tieredRewardId = Item(kEventsList, TelrotecEventManager.Event.EventColumnData.tiered_rewards_id, row);
        // Empty or non-numeric cells become 0 through ParseInt, which is also the default for
        // removeClothing and customizationID.
        evt.removeClothing = ParseInt(Item(kEventsList, TelrotecEventManager.Event.EventColumnData.remove_clothing, row));
        evt.replacementNpc = Item(kEventsList, TelrotecEventManager.Event.EventColumnData.replacementNPC, row);
        evt.customizationID = ParseInt(Item(kEventsList, TelrotecEventManager.Event.EventColumnData.customizationIndex, row));
        // Neither lookup returns null; a missing id still yields a filled-in object. This lets the
        // doober multiplier below be read without a check.
        evt.eventDefinition = ReadDefinition(evt.eventDefinitionID);
        evt.reward = ReadReward(evt.tieredRewardId);
        // Event doobers scale with the definition's doober multiplier.
        evt.autoDooberAmountScalar = evt.eventDefinition.EventDooberMultiplier;
        return evt;
    }

    /// <summary>
    /// A definition missing from the table gives one with every multiplier 1 and no triggers.
    /// </summary>
    private TelrotecEventManager.EventDefinition ReadDefinition(string id)
    {
        TelrotecEventManager.EventDefinition def = new TelrotecEventManager.EventDefinition();
        def.ID = id;
        // An empty id skips the search and is handled like an id missing from the table.
        int row = string.IsNullOrEmpty(id) ? -1 : gtVariableTable.ListManager.Find(Column(kDefinitionsList, TelrotecEventManager.EventDefinition.ColumnData.ID), id);
        if (row == -1)
        {
            // All six multipliers are set together so that a missing definition multiplies
            // nothing. Its flags keep their default false and its texts stay unset.
            def.CashMultiplier = def.PremiumMultiplier = def.EnergyMultiplier = def.XpMultiplier = def.SongSalesMultiplier = def.EventDooberMultiplier = 1f;
            return def;
        }

        def.IsTiered = DefBool(TelrotecEventManager.EventDefinition.ColumnData.IsTiered, row);
        def.CashMultiplier = DefFloat(TelrotecEventManager.EventDefinition.ColumnData.Cash_X, row);
        def.PremiumMultiplier = DefFloat(TelrotecEventManager.EventDefinition.ColumnData.Prem_X, row);
        def.EnergyMultiplier = DefFloat(TelrotecEventManager.EventDefinition.ColumnData.Energy_X, row);
        def.XpMultiplier = DefFloat(TelrotecEventManager.EventDefinition.ColumnData.Xp_X, row);
        def.SongSalesMultiplier = DefFloat(TelrotecEventManager.EventDefinition.ColumnData.SongSales_X, row);
        def.EventDooberMultiplier = DefFloat(TelrotecEventManager.EventDefinition.ColumnData.eventDoob_X, row);
        def.OnPremSpend = DefBool(TelrotecEventManager.EventDefinition.ColumnData.OnPremSpend, row);
        def.OnCashSpend = DefBool(TelrotecEventManager.EventDefinition.ColumnData.OnCashSpend, row);
        def.OnEnergySpend = DefBool(TelrotecEventManager.EventDefinition.ColumnData.OnEnergySpend, row);
        def.OnStyleSpend = DefBool(TelrotecEventManager.EventDefinition.ColumnData.OnStyleSpend, row);
        def.OnGiftClothes = DefBool(TelrotecEventManager.EventDefinition.ColumnData.OnClothesGift, row);
        def.OnGiftFurniture = DefBool(TelrotecEventManager.EventDefinition.ColumnData.OnFurnitureGift, row);
        def.OnProjectComplete = DefBool(TelrotecEventManager.EventDefinition.ColumnData.OnProjectComplete, row);
        // An empty or unreadable requirement parses to 0.
        def.StarRequirement = (UInt16)ParseInt(Item(kDefinitionsList, TelrotecEventManager.EventDefinition.ColumnData.StarRequirement, row));
        def.IsGuildEvent = DefBool(TelrotecEventManager.EventDefinition.ColumnData.IsGuildEvent, row);
        def.IsPublicEvent = DefBool(TelrotecEventManager.EventDefinition.ColumnData.IsPublicEvent, row);
        def.IsHouseParty = DefBool(TelrotecEventManager.EventDefinition.ColumnData.IsHouseParty, row);
        def.IsBlockParty = DefBool(TelrotecEventManager.EventDefinition.ColumnData.IsBlockParty, row);
        def.DefaultBanner = Item(kDefinitionsList, TelrotecEventManager.EventDefinition.ColumnData.DefaultBanner, row);
        def.DefaultDesc = Item(kDefinitionsList, TelrotecEventManager.EventDefinition.ColumnData.DefaultDesc, row);
        def.DefaultDescHasntStarted = Item(kDefinitionsList, TelrotecEventManager.EventDefinition.ColumnData.DefaultDescHasntStarted, row);
        return def;
    }

    /// <summary>
    /// The four reward tiers; a missing row leaves them empty (amount 0).
    /// </summary>
    private TelrotecEventManager.Event.TierReward ReadReward(string id)
    {
        TelrotecEventManager.Event.TierReward reward = new TelrotecEventManager.Event.TierReward();
        reward.ID = id;
        int row = string.IsNullOrEmpty(id) ? -1 : gtVariableTable.ListManager.Find(Column(kRewardsList, TelrotecEventManager.Event.RewardColumnData.id), id);
        if (row == -1)
        {
            return reward;
        }

        // The amount column is computed from the enum value, so this relies on RewardColumnData
        // putting id at 0 and the tiers in threes after it. For example, tier i = 2 reads column 7
        // for the amount, 8 for the type and 9 for the reward.
        for (int i = 0; i < reward.rewards.Length; i++)
        {
            // Columns come in threes after id: collect_amount_n, reward_type_n, reward_n.
            TelrotecEventManager.Event.RewardColumnData amountColumn = (TelrotecEventManager.Event.RewardColumnData)(1 + i * 3);
            reward.rewards[i].collectAmount = ParseInt(Item(kRewardsList, amountColumn, row));
            reward.rewards[i].rewardType = Item(kRewardsList, amountColumn + 1, row);
            reward.rewards[i].reward = Item(kRewardsList, amountColumn + 2, row);
        }
        return reward;
    }

    private static string Column(string list, Enum column)
    {
        // Joining an enum into a string uses the member's name, giving names like
        // "weekend_events:event_id". The enum member names must therefore match the table's column
        // names exactly.
        return list + ":" + column;
    }

    private static string Item(string list, Enum column, int row)
    {
        // Every cell read goes through this helper, so all lookups share the same column naming.
        return gtVariableTable.ListManager.GetItemAtIndex(Column(list, column), row);
    }

    private static bool DefBool(TelrotecEventManager.EventDefinition.ColumnData column, int row)
    {
        // Only "1" or "true" in any letter case, with surrounding spaces trimmed, count as true.
        // "0", "yes" or an empty cell read as false.
        string value = Item(kDefinitionsList, column, row).Trim();
        return value == "1" || value.Equals("true", StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// An empty or unreadable multiplier is 1.
    /// </summary>
    private static float DefFloat(TelrotecEventManager.EventDefinition.ColumnData column, int row)
    {
        float value;
        // The invariant culture makes "1.5" parse the same on every device. NumberStyles.Float
        // allows no thousands separator, so "1,5" fails to parse and becomes 1.
        if (float.TryParse(Item(kDefinitionsList, column, row), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value))
        {
            return value;
        }
        return 1f;
    }

    private static int ParseInt(string value)
    {
        int result;
        // The return value is ignored because a failed TryParse leaves result at 0. Empty,
        // non-numeric or decimal text such as "12.5" therefore gives 0.
        int.TryParse(value, out result);
        return result;
    }
}
