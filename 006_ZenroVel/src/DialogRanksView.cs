/*
 * Forwards a fame rank string to listeners of OnSetFameRank.
 */
using UnityEngine;

public class DialogRanksView : MonoBehaviour {
    public HudCurrencyView.StringEvent OnSetFameRank;

    public void SetFameRank(string rank)
    {
        OnSetFameRank.Invoke(rank);
    }
}
