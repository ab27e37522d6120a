/*
 * Runs one royalty-check popup. Setup builds the display data through RoyaltyCheckController and
 * listens for the view's close. On close, an expired check is marked as collected and spawns a
 * cash doober at the view's spawn origin; then Close fires and the view closes.
 */
using System;
using UnityEngine;
using pellaNo;
using pellaNo.Manager;

public class RoyaltyCheckPopupController : MonoBehaviour
{
    private IRoyaltyCheckView view;
    private RoyaltyCheckEventData songData;
    private RoyaltyCheckPopupview.RoyaltyCheckData currentData;

    public event Action Close;

    public void Setup(IRoyaltyCheckView view, RoyaltyCheckEventData songData)
    {
        this.view = view;
        this.songData = songData;

        view.OnClose += OnClose;
        currentData = RoyaltyCheckController.GenerateRoyaltyCheckData(songData);
        view.Setup(currentData);
    }

    private void OnClose()
    {
        if (songData.IsExpired)
        {
            // This is the same unhashed key that RoyaltyCheckController reads, so this album stops
            // producing popups.
            gtVariableTable.SetValue("royaltyCollected:" + songData.song.AlbumID, 1);
            SpawnCashMoney();
        }

        Safe.FireAction(Close);

        view.Close();
    }

    private void SpawnCashMoney()
    {
        // No doober spawns when the cash amount is zero or less.
        if (currentData != null && currentData.cash > 0)
        {
            gtGameManager.instance.EventHandler.Raise(
                new gtEvent(EDooberSpawn.SpawnDoober,
                new DooberParticleManager.DooberSpawnEventData(
                    RewardAmountsManager.RewardTypes.cash, 
                    currentData.cash, 
                    view.GetDooberSpawnOrigin().position,
                    new StarAnalyticsEvents.SourceData("RoyaltyCheck", "Promo", "doober"))));
        }
    }
}
