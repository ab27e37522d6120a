/*
 * Holds one song's royalty-check state and works out its cash reward from a tier table loaded from
 * CSV/royalty_check. Each row after the header holds a sales threshold in its first column. Every
 * threshold the song's total sales reach adds a fixed increment, and the first threshold they fall
 * short of adds a proportional share of it.
 */
using System.Collections.Generic;
using UnityEngine;
using pellaNo.Utilities;


public class RoyaltyCheckEventData
{
    public StarPlayerInfo.SongInfo song;
    public bool IsExpired;
    public long expirationTime;
    public int likes;

    public RoyaltyCheckEventData(StarPlayerInfo.SongInfo song, bool isExpired, int likes)
    {
        this.song = song;
        this.IsExpired = isExpired;
        this.likes = likes;
    }

    public RoyaltyCheckEventData(StarPlayerInfo.SongInfo song, bool isExpired, long expirationTime, int likes)
    {
        this.song = song;
        this.IsExpired = isExpired;
        this.expirationTime = expirationTime;
        this.likes = likes;
    }

    public int GetCashReward()
    {
        if (song == null)
        {
            return 0;
        }

        int total = 0;

        int prevSales = 0;

        List<List<string>> csv = gtCSV.ResourceLoadDataFromCSV("CSV/royalty_check");

        int rewardInc = 0;

        if (csv != null && csv.Count > 1 && csv[1].Count > 1)
        {
            // The increment is read once, from the second column of the first data row, and used
            // for every tier. A missing or unparsable value leaves it at 0.
            int.TryParse(csv[1][1], out rewardInc);
        }

        int threshold = 0;

        for (int i = 1; i < csv.Count; i++)
        {
            int.TryParse(csv[i][0], out threshold);

            if (song.TotalSales >= threshold)
            {
                total += rewardInc;

                prevSales = threshold;
            }
            else
            {
                // Example: increment 100, thresholds 1000 and 5000, sales 3000. Row one adds 100
                // and row two adds floor(100 × 0.5) = 50, for a total of 150.
                total +=
                    (int)Mathf.Floor(
                        rewardInc * Mathf.InverseLerp(
                            prevSales,
                            threshold,
                            song.TotalSales
                        )
                    );
                break;
            }
        }

        return total;
    }
}
