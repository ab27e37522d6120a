/*
 * Tracks the crib ids the player owns in one static list shared by every StarPlayerInfo;
 * SetupCribData grants crib 1 and a save wipe empties the list through ResetCribData.
 */
using System.Collections.Generic;

public partial class StarPlayerInfo : UnityEngine.MonoBehaviour
{
    public class PlayerCribData
    {
        public List<int> m_ownedCribs = new List<int>();

        public PlayerCribData()
        {
        }

        public void AddCrib(int cribId)
        {
            if (OwnsCrib(cribId) == false)
            {
                m_ownedCribs.Add(cribId);
                // Sorting after each insert keeps the list ordered, which BinarySearch in OwnsCrib
                // needs to return correct answers.
                m_ownedCribs.Sort();
            }
        }

        public bool OwnsCrib(int cribId)
        {
            return m_ownedCribs.BinarySearch(cribId) >= 0;
        }

        public void Clear()
        {
            m_ownedCribs.Clear();
        }
    }

    private static PlayerCribData m_cribData = new PlayerCribData();

    public bool OwnsCrib(int cribId)
    {
        return m_cribData.OwnsCrib(cribId);
    }

    public void AddCrib(int cribId)
    {
        m_cribData.AddCrib(cribId);
    }

    public List<int> GetCribList()
    {
        // Returns a copy, so callers cannot change the owned list or its order.
        return new List<int>(m_cribData.m_ownedCribs);
    }

    private void ResetCribData()
    {
        m_cribData.Clear();
    }

    private void SetupCribData()
    {
        m_cribData.AddCrib(1);
    }
}
