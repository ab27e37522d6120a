/*
 * Keeps the song-sales HUD element in step with the song loop and hides it while a crib scene is
 * loaded. Initialize subscribes to the three song-loop events on the game manager's event handler.
 * If the loop variable reports an active loop, it also fills in the current title and sales, then
 * checks the scene. OnDestroy removes the same callbacks. CheckIfCrib runs on Initialize and on
 * each level load. Update then keeps the element hidden while in the crib, and after the crib is
 * left it restores the visibility saved on entry.
 */
using pellaNo.Manager;
using UnityEngine;

public class HudSongSalesController : BaseUiController
{
    private IHudSongSales view;
    private IHudManagerView hudManagerView;
    private bool isInCrib;
    private bool isCurrentlyInCrib;
    private bool savedVisibleState;

    public HudSongSalesController() { }

    private void OnDestroy()
    {
        if (gtGameManager.instance == null)
            return;
        gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.ESong_Loop.SongLoopStarted, OnSongLoopStarted);
        gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.ESong_Loop.SalesGained, OnSongSalesGained);
        gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.ESong_Loop.SongLoopEnded, OnSongLoopEnded);
    }

    public void Initialize(IHudSongSales view, IHudManagerView managerView, int overrideSales=-1)
    {
        this.view = view;
        this.hudManagerView = managerView;
        gtGameManager.instance.EventHandler.AddCallback(pellaNo.ESong_Loop.SongLoopStarted, OnSongLoopStarted);
        gtGameManager.instance.EventHandler.AddCallback(pellaNo.ESong_Loop.SalesGained, OnSongSalesGained);
        gtGameManager.instance.EventHandler.AddCallback(pellaNo.ESong_Loop.SongLoopEnded, OnSongLoopEnded);

        if (pellaNo.gtVariableTable.GetValue("song_loop_active") == 1)
        {
            StarPlayerInfo.SongInfo songInfo = StarPlayerInfo.Instance.GetCurrentSong();
            if (songInfo != null)
            {
                view.SetSongTitle(songInfo.SongName);

                // Any negative overrideSales, including the default -1, falls back to the song's
                // stored total. An override of 0 would show zero sales.
                view.SetSongSales(overrideSales > -1 ? overrideSales : songInfo.TotalSales);
            }
        }
        CheckIfCrib();
    }

    private void Update()
    {
        // isCurrentlyInCrib stays true after leaving the crib until one Update has restored
        // visibility. isInCrib only tracks the scene found by the last check.
        if (isCurrentlyInCrib)
        {
            if (isInCrib)
            {
                // Hiding is reapplied every frame while in the crib, so the element stays hidden
                // even if something else shows it.
                hudManagerView.SetHudElementVisibleState(false, HudElements.Sales, false);
            }
            else
            {
                HudManagerView.HudCanvasGroupState cachedState = StarPlayerInfo.Instance.GetHudCanvasGroupState(HudElements.Sales);
                // The saved visibility is restored only when the cached state is enabled;
                // otherwise the element is left as it is. Either way, the flag is cleared so this
                // runs once.
                if (cachedState.IsEnabled)
                {
                    hudManagerView.SetHudElementVisibleState(savedVisibleState, HudElements.Sales, false);
                }
                isCurrentlyInCrib = false;
            }
        }
    }

    private void OnLevelWasLoaded(int level)
    {
        CheckIfCrib();
    }

    private void CheckIfCrib()
    {
        StarIsoScene scene = FindObjectOfType<StarIsoScene>();
        if (scene != null && scene.Type == StarIsoScene.LevelType.Crib)
        {
            isInCrib = true;
            isCurrentlyInCrib = true;
            HudManagerView.HudCanvasGroupState cachedState = StarPlayerInfo.Instance.GetHudCanvasGroupState(HudElements.Sales);
            if (cachedState != null)
            {
                // The visibility is captured on entering the crib, before Update starts hiding the
                // element, so that leaving the crib can restore it.
                savedVisibleState = cachedState.IsVisible;  
            }
        }
        else
        {
            isInCrib = false;
        }
    }

    private void OnSongLoopEnded(pellaNo.gtEvent pEvent)
    {
    }
    private void OnSongSalesGained(pellaNo.gtEvent pEvent)
    {
        // The event's user data must be a boxed long; any other type throws on unboxing.
        long sales = (long)pEvent.UserData;
        view.UpdateSongSales(sales);
    }
    private void OnSongLoopStarted(pellaNo.gtEvent pEvent)
    {
        string songTitle = (string)pEvent.UserData;
        view.SetSongTitle(songTitle);
        // A new loop starts the display from zero instead of the previous song's total.
        view.SetSongSales(0);
        view.StartedNewSongLoop();
    }
}
