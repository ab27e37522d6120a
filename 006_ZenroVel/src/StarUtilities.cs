/*
 * Static helpers for fame progression, charm prices, style modifiers, and number and time
 * formatting. Every fame method reads the static FameData rank table, which must be assigned first
 * and is treated as ascending by fameValue. Two index searches place a fame value between ranks,
 * and the progress, fan-count and next-target methods build on those searches. GetCharmCost
 * combines an NPC's base fame with list values read from gtVariableTable. The formatting and lerp
 * helpers stand alone.
 */
using UnityEngine;
using System;
using System.Globalization;
using System.Text;

using pellaNo;
using pellaNo.Manager;

public class StarUtilities
{
    /// <summary>
    /// GetMaxFame needs at least one rank, and FameAddAmount needs at least two.
    /// </summary>
    public static FameRankData FameData;

    public static float GetMaxFame()
    {
        return FameData.ranks[FameData.ranks.Count - 1].fameValue;
    }

    public static float GetFameCutoffForRank(int rank)
    {
        // A rank outside the table returns 0 instead of throwing.
        if (rank >= FameData.ranks.Count ||
            rank < 0)
        {
            return 0.0f;
        }
        return FameData.ranks[rank].fameValue;
    }

    /// <summary>
    /// Returns the index of the last rank whose fameValue is at or below val, never less than 0.
    /// With cutoffs 0, 100 and 300, a val of 150 gives 1, 50 gives 0 and 400 gives 2. Negative fame
    /// returns -1.
    /// </summary>
    public static int GetPreviousFameRankIndex(float val)
    {
        if (val < 0f)
        {
            return -1;
        }

        int i = 0;
        for (; i < FameData.ranks.Count; i++)
        {
            if (FameData.ranks[i].fameValue > val)
            {
                break;
            }
        }

        return Mathf.Max(i - 1, 0);
    }

    /// <summary>
    /// Returns the index of the first rank above val, clamped to the last rank; with cutoffs 0, 100
    /// and 300, both 150 and 400 give 2.
    /// </summary>
    public static int GetNextFameRankIndex(float val)
    {
        if (val < 0f)
        {
            return -1;
        }

        int i = 0;
        for (; i < FameData.ranks.Count; i++)
        {
            if (FameData.ranks[i].fameValue > val)
            {
                break;
            }
        }

        return Mathf.Min(i, FameData.ranks.Count - 1);
    }

    public static float GetPercentDoneCurrentFameLevel(float val)
    {
        int lastFameRank = GetPreviousFameRankIndex(val);
        int nextFameRank = GetNextFameRankIndex(val);

        if (lastFameRank < 0)
        {
            lastFameRank = 0;
        }

        if (nextFameRank < 0)
        {
            nextFameRank = 0;
        }

        // The two indexes meet when val is at or past the top cutoff, or below the first one; the
        // plain ratio then goes above 1 at the top, so 400 against 300 gives 1.33.
        if (lastFameRank == nextFameRank)
        {
            return val / FameData.ranks[lastFameRank].fameValue;
        }
        else
        {
            // The fraction of the way between the two surrounding cutoffs: 150 between 100 and 300
            // gives 0.25.
            return (val - FameData.ranks[lastFameRank].fameValue) / (FameData.ranks[nextFameRank].fameValue - FameData.ranks[lastFameRank].fameValue);
        }
    }

    /// <summary>
    /// Returns the price to charm an NPC, based on its BaseFame.
    /// </summary>
    public static int GetCharmCost(string entityName)
    {
        // Has this contact been dumped? Only dumped contacts should be considered when looking how to calculate rekindle price..

        StarContactManager.CrewDefinition screwddef = gtGameManager.instance.GetComponent<StarContactManager>().FindAnyContact(entityName);
        NPCData nData = gtGameManager.instance.GetComponent<StarNPCPrefabManager>().GetNPC(entityName);
        float npcFame = nData.BaseFame;

        bool broken = false;

        // A name with no contact entry counts as not broken.
        if (screwddef != null)
        {
            broken = screwddef.broken;
        }

        if (!broken)
        {
            SList fameAmounts = gtVariableTable.ListManager.GetList(gtHelpers.Hash("charm_costs:fame"));
            SList prices = gtVariableTable.ListManager.GetList(gtHelpers.Hash("charm_costs:cost"));

            float playerFame = StarPlayerInfo.Instance.m_CurFame;
            float npcfame = npcFame;

            float cost = 0;
            int roundedCost = 0;

            // A price is computed only for NPCs more famous than the player; any other case falls
            // through to int.MaxValue at the end.
            if (npcfame > playerFame)
            {
                // fameAmounts holds ascending tier thresholds and prices holds each tier's price;
                // the NPC's tier is the first i whose next threshold, i+1, is above npcFame.
                for (int i = 0; i < fameAmounts.numItems - 1; ++i)
                {
                    if (npcFame < int.Parse(fameAmounts[i + 1]))
                    {
                        int tierCost = int.Parse(prices[i]);
                        float percentDone = playerFame / npcfame;
                        // The price eases from twice the tier cost when the player has no fame
                        // down to a third of it at equal fame. Thresholds 0, 100, 500, prices 10,
                        // 40, 90, an NPC at 200 and a player at 50 give tier 1, cost 40 and
                        // lerp(80, 13.3, 0.25) = 63.3, returned as 63; the result is never below
                        // 1.
                        cost = Mathf.Lerp(tierCost * 2.0f, tierCost / 3.0f, percentDone);
                        roundedCost = (int)cost;
                        return Mathf.Max(1, roundedCost);
                    }
                    else if (i == fameAmounts.numItems - 2)
                    {
                        // Past the last threshold the top price is returned flat, with no scaling
                        // by player fame.
                        return int.Parse(prices[i + 1]);
                    }
                }
            }
        }
        else{
            //broken costs different from non-broken.
            float maxFame = float.Parse(gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("charm_costs:rekindle_fame"), 0), CultureInfo.InvariantCulture);
            float maxCost = float.Parse(gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("charm_costs:rekindle_cost"), 0), CultureInfo.InvariantCulture);
            // The rekindle cost uses only the NPC's fame, whatever the variable is called. It
            // rises linearly from 0 at fame 0 to maxCost at maxFame and is clamped above that, so
            // maxFame 1000, maxCost 50 and fame 400 give 20.
            float playerFame = npcFame;
            float cost = Mathf.Lerp(0.0f, maxCost, Mathf.InverseLerp(0.0f, maxFame, playerFame));
            return (int)cost;
        }
        // Also reached when the fame list has fewer than two entries.
        return int.MaxValue;
    }

    public static int GetNumFans(float fame)
    {
        if (FameData.ranks.Count == 0)
        {
            return 0;
        }

        int nextFameIndex = GetNextFameRankIndex(fame);
        if (nextFameIndex < 0)
        {
            nextFameIndex = 0;
        }

        int fameIndex = Mathf.Min(nextFameIndex, FameData.ranks.Count - 1);

        // Fans are interpolated between the fan counts of the rank below fameIndex and the rank at
        // it, using the same progress fraction as the fame bar.
        float lowerFans = FameData.ranks[Mathf.Max(fameIndex - 1, 0)].fanCount;
        float upperFans = FameData.ranks[Mathf.Min(fameIndex, (FameData.ranks.Count - 1))].fanCount;

        float percentDone = GetPercentDoneCurrentFameLevel(fame);

        // At 150 fame or less, progress is raised to the power 1.3 so early fans come more slowly.
        // With cutoffs 0, 100, 300, fans 0, 1000, 5000 and fame 150, the fraction 0.25 becomes
        // about 0.165, giving about 1660 fans instead of 2000.
        if (fame <= 150)
        {
            percentDone = Mathf.Pow(percentDone, 1.3f);
        }

        if (nextFameIndex >= FameData.ranks.Count)
        {
            float fanChunk = upperFans - lowerFans;
            float fameChunk = (FameData.ranks[FameData.ranks.Count - 1].fameValue - FameData.ranks[FameData.ranks.Count - 2].fameValue);
            float fansPerFame = fanChunk / fameChunk;

            return (int)(FameData.ranks[FameData.ranks.Count - 1].fanCount + (fame - FameData.ranks[FameData.ranks.Count - 1].fameValue) * fansPerFame);
        }
        else
        {
            // Mathf.Lerp clamps t, so fame past the top cutoff gives the top fan count.
            return (int)(Mathf.Lerp(lowerFans, upperFans, percentDone));
        }
    }

    /// <summary>
    /// Once Original reaches the second-to-last cutoff, positive gains shrink from full size there
    /// to 0.5% at the top cutoff, and stay at 0.5% beyond it because Lerp clamps. With cutoffs 300
    /// and 500 and Original 400, the ratio is 0.5 and the multiplier 0.5025, so adding 10 gives
    /// about 5.03. Losses pass through unchanged.
    /// </summary>
    public static float FameAddAmount(float Original, float Added)
    {
        float endA = FameData.ranks[FameData.ranks.Count - 1].fameValue;
        float endB = FameData.ranks[FameData.ranks.Count - 2].fameValue;

        if (Original >= endB && Added > 0.0f)
        {
            float Ratio = (Original - endB) / (endA - endB);
            Added = (Mathf.Lerp(1.0f, 0.005f, Ratio)) * Added;
        }

        return Added;
    }

    /// <summary>
    /// Returns the next rank's cutoff, or the top cutoff once fame has reached it.
    /// </summary>
    public static float GetNextFameAmt(float fame)
    {
        return FameData.ranks[GetNextFameRankIndex(fame)].fameValue;
    }

    private static System.Text.StringBuilder stringbuilder = new StringBuilder();

    /// <summary>
    /// The five style mods split a style score into slices worth up to 0.2 each, over 0–30, 30–120,
    /// 120–300, 300–700 and above 700; a style of 200 gives 0.2, 0.2, about 0.089, 0 and 0.
    /// </summary>
    public static float Get30StyleMod(float p_npcStyle)
    {
        // This slice has no lower clamp, so a negative style gives a negative value.
        return Mathf.Min(0.2f, p_npcStyle / 30.0f * 0.2f);
    }

    public static float Get120StyleMod(float p_npcStyle)
    {
        return Mathf.Max(0.0f, Mathf.Min(0.2f, (p_npcStyle - 30) / 90.0f * 0.2f));
    }

    public static float Get300StyleMod(float p_npcStyle)
    {
        return Mathf.Max(0.0f, Mathf.Min(0.2f, (p_npcStyle - 120) / 180.0f * 0.2f));
    }

    public static float Get700StyleMod(float p_npcStyle)
    {
        return Mathf.Max(0.0f, Mathf.Min(0.2f, (p_npcStyle - 300) / 400.0f * 0.2f));
    }

    /// <summary>
    /// The last slice has no upper cap: 1200 gives 0.2 and 1700 gives 0.4.
    /// </summary>
    public static float Get1200StyleMod(float p_npcStyle)
    {
        return Mathf.Max(0.0f, (p_npcStyle - 700) / 500.0f * 0.2f);
    }

    /// <summary>
    /// The string starts with a space and each part shown is followed by one; seconds appear only
    /// under five minutes with no hours. 3725 gives " 1h 2m ", 125 gives " 2m 5s " and 0 gives " 0s
    /// ".
    /// </summary>
    public static string GetTime(uint time)
    {
        string endstr = " ";
        uint hours = time / 3600;
        if (hours > 0)
        {
            endstr += hours.ToString() + "h ";
        }

        uint minutes = (time % 3600) / 60;
        if (minutes > 0)
        {
            endstr += minutes.ToString() + "m ";
        }

        uint seconds = ((time % 3600) % 60);
        if (minutes < 5 && hours == 0)
        {
            endstr += seconds.ToString() + "s ";
        }
        return endstr;
    }

    /// <summary>
    /// Clock-style text with two-digit fields. Hours appear only when non-zero, and minutes only
    /// when hours or minutes are non-zero, so 5 gives "05", 65 gives "01:05" and 3605 gives
    /// "01:00:05".
    /// </summary>
    public static string GetShortTime(uint time)
    {
        // TimeSpan.Hours leaves out whole days, so the hours wrap every 24.
        TimeSpan t = TimeSpan.FromSeconds(time);
        string hourstr = t.Hours > 0 ? t.Hours.ToString() : string.Empty;
        string minutestr = t.Minutes > 0 ? t.Minutes.ToString() : string.Empty;
        string secondstr = t.Seconds > 0 ? t.Seconds.ToString() : string.Empty;

        if (hourstr != string.Empty)
        {
            if (hourstr.Length < 2)
            {
                hourstr = hourstr.Insert(0, "0");
            }
            hourstr += ":";
        }

        if (minutestr != string.Empty)
        {
            if (minutestr.Length < 2)
            {
                minutestr = minutestr.Insert(0, "0");
            }
            minutestr += ":";
        }
        else if (hourstr != string.Empty)
        {
            minutestr = "00:";
        }

        if (secondstr != string.Empty)
        {
            if (secondstr.Length < 2)
            {
                secondstr = secondstr.Insert(0, "0");
            }
        }
        else
        {
            secondstr = "00";
        }

        return hourstr + minutestr + secondstr;
    }

    /// <summary>
    /// Same as GetShortTime, except that minutes always appear: 5 gives "00:05".
    /// </summary>
    public static string GetShortTimeMin(uint time)
    {
        TimeSpan t = TimeSpan.FromSeconds(time);
        string hourstr = t.Hours > 0 ? t.Hours.ToString() : string.Empty;
        string minutestr = t.Minutes > 0 ? t.Minutes.ToString() : string.Empty;
        string secondstr = t.Seconds > 0 ? t.Seconds.ToString() : string.Empty;

        if (hourstr != string.Empty)
        {
            if (hourstr.Length < 2)
            {
                hourstr = hourstr.Insert(0, "0");
            }
            hourstr += ":";
        }

        if (minutestr != string.Empty)
        {
            if (minutestr.Length < 2)
            {
                minutestr = minutestr.Insert(0, "0");
            }
            minutestr += ":";
        }
        else
        {
            minutestr = "00:";
        }

        if (secondstr != string.Empty)
        {
            if (secondstr.Length < 2)
            {
                secondstr = secondstr.Insert(0, "0");
            }
        }
        else
        {
            secondstr = "00";
        }

        return hourstr + minutestr + secondstr;
    }

    public static string GetShortTimeFourDigits(uint time)
    {
        TimeSpan t = TimeSpan.FromSeconds(time);
        // Days are folded into hours here, so 90000 seconds reads as 25 hours.
        string hourstr = (t.Hours + (t.Days * 24)) > 0 ? (t.Hours + (t.Days * 24)).ToString() : string.Empty;
        string minutestr = t.Minutes > 0 ? t.Minutes.ToString() : string.Empty;
        string secondstr = t.Seconds > 0 ? t.Seconds.ToString() : string.Empty;

        if (hourstr != string.Empty)
        {
            if (hourstr.Length < 2)
            {
                hourstr = hourstr.Insert(0, "0");
            }
        }

        if (minutestr != string.Empty)
        {
            if (minutestr.Length < 2)
            {
                minutestr = minutestr.Insert(0, "0");
            }
        }
        else
        {
            minutestr = "00";
        }

        if (secondstr != string.Empty)
        {
            if (secondstr.Length < 2)
            {
                secondstr = secondstr.Insert(0, "0");
            }
        }
        else
        {
            secondstr = "00";
        }

        // With any hours the result is hours and minutes, dropping seconds; otherwise it is
        // minutes and seconds. 90000 gives "25:00", 3725 gives "01:02" and 65 gives "01:05".
        return (hourstr != string.Empty) ? hourstr + ":" + minutestr : minutestr + ":" + secondstr;
    }

    /// <summary>
    /// Integer division picks the range. A million or more gives millions to one decimal (1234567
    /// gives "1.2m"). 10,000 or more gives thousands to one decimal (15500 gives "15.5k"). 1,000 to
    /// 9,999 gets a single comma ("1,234") unless abbrivateOneThousand asks for "1.2k". Smaller
    /// numbers print as they are, and negative values fail every check and print unformatted.
    /// </summary>
    public static string FormatNumber(long number, bool abbrivateOneThousand = false)
    {
        if (number / 1000000 >= 1)
        {
            return Math.Round(number / 1000000.0, 1) + "m";
        }

        if (number / 10000 >= 1)
        {
            return Math.Round(number / 1000.0, 1) + "k";
        }

        if (abbrivateOneThousand && number / 1000 >= 1)
        {
            return Math.Round(number / 1000.0, 1) + "k";
        }

        if (number / 1000 >= 1)
        {
            // One comma before the last three digits is enough, because only four-digit values
            // reach this branch.
            return number.ToString().Insert(number.ToString().Length - 3, ",");
        }
        else
        {
            return number.ToString();
        }
    }

    public static string FormatNumberWithCommas(long number)
    {
        // The group separator comes from the current culture.
        return string.Format("{0:n0}", number);
    }

    /// <summary>
    /// Unlike Mathf.Lerp, t is not clamped, so values outside 0–1 extrapolate: from 0 to 10 with t
    /// 1.5 gives 15.
    /// </summary>
    public static float UnclampedLerp(float from, float to, float t)
    {
        return from + (to - from) * t;
    }

    public static Vector2 UnclampedLerp(Vector2 from, Vector2 to, float t)
    {
        return new Vector2(
            from.x + (to.x - from.x) * t,
            from.y + (to.y - from.y) * t);
    }
}
