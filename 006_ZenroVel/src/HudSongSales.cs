/*
 * Relays song-sale display calls to serialized Unity events, so scene listeners handle titles,
 * loop boundaries and sales counts. The class keeps no state of its own.
 */
using UnityEngine;
using UnityEngine.Events;

public class HudSongSales : BaseView, IHudSongSales 
{
    public HudCurrencyView.StringEvent OnSongTitleSet;
    public UnityEvent OnStartNewSongLoop;
    public HudCurrencyView.LongEvent OnSongSalesForceSet;
    public HudCurrencyView.LongEvent OnSongSalesSet;
    public UnityEvent OnNewSongSales;
    public UnityEvent OnFinishedSongLoop;

    public TestSales testSales;

    public void SetSongTitle(string songTitle)
    {
        OnSongTitleSet.Invoke( songTitle );
    }

    public void StartedNewSongLoop()
    {
        OnStartNewSongLoop.Invoke();
    }

    public void SetSongSales(long songSales)
    {
        // Raises only the force-set event. UpdateSongSales also raises OnNewSongSales, so
        // listeners can tell a direct set from a new sale.
        OnSongSalesForceSet.Invoke( songSales );
    }

    public void UpdateSongSales(long songSales)
    {
        OnSongSalesSet.Invoke( songSales );
        OnNewSongSales.Invoke();
    }

    public void FinishedSongLoop()
    {
        OnFinishedSongLoop.Invoke();
    }

    public override ValidationViewInfo Validate()
    {
        // Always reports an empty result, because nothing is checked.
        return new ValidationViewInfo();
    }

    [ContextMenu("Test Sales")]
    public void Test()
    {
        // The int test value is widened to long and goes through the full update path.
        UpdateSongSales( testSales.sales );
    }

    [System.Serializable]
    public class TestSales
    {
        public int sales;
    }
}
