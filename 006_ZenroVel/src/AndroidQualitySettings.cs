using UnityEngine;

/// <summary>
/// The device's quality tier, worked out once from its memory: tier 3 from 3 GB, tier 2 from
/// 1.5 GB, else tier 1. When the memory can't be read the lowest tier is used and Fallback is set.
/// </summary>
public static class AndroidQualitySettings
{
    public class QualityInfo
    {
        public int Tier;
        public bool Fallback;
    }

    private static QualityInfo quality;

    public static QualityInfo Quality
    {
        get
        {
            if (quality == null)
            {
                quality = new QualityInfo();
                int memory = SystemInfo.systemMemorySize;
                if (memory <= 0)
                {
                    quality.Tier = 1;
                    quality.Fallback = true;
                }
                else if (memory >= 3072)
                {
                    quality.Tier = 3;
                }
                else if (memory >= 1536)
                {
                    quality.Tier = 2;
                }
                else
                {
                    quality.Tier = 1;
                }
            }
            return quality;
        }
    }
}
