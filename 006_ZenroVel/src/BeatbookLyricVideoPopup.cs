/*
 * Displays one feed row as a popup with previous and next buttons wired to callbacks from the
 * feed. Open fills the row, enables each button only when the callback reports a song row in that
 * direction, and pushes the popup onto the back-key stack. The buttons pass the row's sibling
 * index and this object to the feed, which destroys the popup before playing the neighbour. A
 * static Instance points at the live popup and is cleared on destroy.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using DG.Tweening;
using pellaNo;

public class BeatbookLyricVideoPopup : MonoBehaviour
{
    public BeatBookFeedScrollItem beatbookFeedItem;
    public Button buttonNext;
    public Button buttonPrevious;

    public Action<int, GameObject, int> OnPrevNextClickedCB;
    public System.Func<int, int, bool> GetEntryExistsInDirectionCB;

    private BeatBookSongScrollItem.Data lyricFeedData;

    void Awake()
    {
        Instance = this;

        // Overrides canvas sorting so the popup draws on the Hud layer.
        Canvas canvas = this.gameObject.GetComponent<Canvas>();
        if (canvas != null)
        {
            canvas.overrideSorting = true;
            canvas.sortingLayerName = "Hud";
        }
    }

    public static BeatbookLyricVideoPopup Instance
    {
        get;
        private set;
    }

    void OnDestroy()
    {
        Instance = null;
    }

    public void Open(BeatBookSongScrollItem.Data lyricFeedData)
    {
        this.lyricFeedData = lyricFeedData;

        gameObject.SetActive(true);

        if (this.beatbookFeedItem == null)
        {
            this.beatbookFeedItem = this.GetComponent<BeatBookFeedScrollItem>();
        }

        if (this.beatbookFeedItem != null)
        {
            this.beatbookFeedItem.SetData(lyricFeedData);
        }

        // A missing callback leaves both buttons disabled.
        Safe.SetInteractable(buttonPrevious, this.GetEntryExistsInDirectionCB != null && this.GetEntryExistsInDirectionCB.Invoke(lyricFeedData.ourScrollListSiblingIndex, -1));
        Safe.SetInteractable(buttonNext, this.GetEntryExistsInDirectionCB != null && this.GetEntryExistsInDirectionCB.Invoke(lyricFeedData.ourScrollListSiblingIndex, 1));

        BackKeyManager.Instance.AddToStack(this.gameObject, this.OnExitPressed);
    }

    void Update()
    {
    }

    public void OnExitPressed()
    {
        // Destroy is deferred to the end of the frame, so the object can still be removed from the
        // back-key stack right after.
        Destroy(this.gameObject);
        BackKeyManager.Instance.RemoveFromStack(this.gameObject);
    }

    public void OnNextFeedPressed()
    {
        if (this.OnPrevNextClickedCB != null)
        {
            this.OnPrevNextClickedCB.Invoke(this.lyricFeedData.ourScrollListSiblingIndex, this.gameObject, 1);
        }
    }

    public void OnPreviousFeedPressed()
    {
        if (this.OnPrevNextClickedCB != null)
        {
            this.OnPrevNextClickedCB.Invoke(this.lyricFeedData.ourScrollListSiblingIndex, this.gameObject, -1);
        }
    }
}
