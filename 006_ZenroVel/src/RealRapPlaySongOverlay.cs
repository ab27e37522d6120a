/*
 * Drives a popup that downloads and plays one rap track from a feed item, along with its
 * thumbnail, a play/stop control, an elapsed-time label and a handle that follows playback.
 * BringUpRealRapPlaySongOverlay instantiates the prefab and wires the caller's previous/next
 * callbacks. It then passes in the feed item, which starts the thumbnail and track coroutines.
 * SetState moves between downloading, error and playing, and while playing, Update keeps the
 * label, handle and buttons in step with the AudioSource. Closing restores background music, and
 * destruction frees the downloaded clip and leaves the back-key stack.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using pellaNo.Objects;

public class RealRapPlaySongOverlay : MonoBehaviour
{
    BeatBookFeedScrollItem feedItem;

    public RawImage targetImage;
    public AudioSource playbackSource;

    public GameObject loadingSpinnerGroup;
    public Button playButton;
    public Button stopButton;
    public Text playTimeText;

    public RectTransform sliderBackGroundRect;
    public RectTransform sliderHandleRect;
    public RectTransform sliderHandleLeftMarker;
    public RectTransform sliderHandleRightMarker;

    public Button prevSongButton;
    public Button nextSongButton;
    
    /// <summary>
    /// Invoked with the item's sibling index, this overlay's GameObject and a direction of -1 or 1;
    /// the receiver decides what to open next.
    /// </summary>
    public System.Action<int, GameObject, int> OnPrevNextClickedCB;
    /// <summary>
    /// Asked with a sibling index and a direction of -1 or 1; a true result shows the matching
    /// previous or next button.
    /// </summary>
    public System.Func<int, int, bool> GetEntryExistsInDirectionCB;

    enum RapState { EMPTY, DOWNLOADING, ERROR, PLAYING }

    /// <summary>
    /// Starts as EMPTY; in ERROR the play button acts as a retry, and Update only does its work in
    /// PLAYING.
    /// </summary>
    RapState state;
    static Dictionary<string /*url*/, int /*time*/> cachedDownloadSpeed;
    /// <summary>
    /// Static, so all overlays share it; each call of BringUpRealRapPlaySongOverlay overwrites it,
    /// and DownloadRapTrack reads it to choose the profile or leaderboard analytics event.
    /// </summary>
    static bool fromProfile = false;

    #region Show and hide
    /// <summary>
    /// Hides every control and shows (0:00) until a track has loaded; Awake runs during
    /// Instantiate, before the factory supplies the feed item.
    /// </summary>
    void Awake()
    {
        Safe.SetActive(playButton, false);
        Safe.SetActive(stopButton, false);
        Safe.SetActive(loadingSpinnerGroup, false);
        Safe.SetActive(targetImage, false);
        SetPlayTimeText(0);
    }

    void Start()
    {
        // Background music fades out while the overlay is open and fades back in through
        // OnDoneClick.
        if (StarGameManager.Instance != null)
        {
            StarMusicManager mgr = StarGameManager.Instance.GetComponent<StarMusicManager>();
            if (mgr != null)
            {
                mgr.FadeOutMusic();
            }
        }

        // legacy ui test
        Vector3 remoteHandlePosDebug = sliderHandleRect.position;
        var debugCorners = new DynScrollList.RectCorners();
        debugCorners.SetToWorldCorners(sliderBackGroundRect);

        // Registers OnDoneClick so the device back key closes the overlay; OnDestroy removes the
        // entry again.
        BackKeyManager.Instance.AddToStack(gameObject, OnDoneClick);
    }

    /// <summary>
    /// Must run after the callbacks are assigned, because it queries GetEntryExistsInDirectionCB at
    /// once to decide whether the previous and next buttons appear; a null callback hides both.
    /// </summary>
    void SetFeedScrollItem(BeatBookFeedScrollItem item)
    {
        if (item == null)
        {
            return;
        }

        feedItem = item;
        // The thumbnail and track downloads run as separate coroutines at the same time.
        StartCoroutine(DownloadRapThumbnail());
        StartCoroutine(DownloadRapTrack());
        Safe.SetActive(prevSongButton, GetEntryExistsInDirectionCB != null && GetEntryExistsInDirectionCB(item.entryData.ourScrollListSiblingIndex, -1));
        Safe.SetActive(nextSongButton, GetEntryExistsInDirectionCB != null && GetEntryExistsInDirectionCB(item.entryData.ourScrollListSiblingIndex, 1));
    }

    public void OnDoneClick()
    {
        if (StarGameManager.Instance != null)
        {
            StarMusicManager mgr = StarGameManager.Instance.GetComponent<StarMusicManager>();
            if (mgr != null)
            {
                mgr.FadeInMusic();
            }
        }

        // Destroy takes effect at the end of the frame; the audio and back-key cleanup then
        // happens in OnDestroy.
        Destroy(gameObject);

    }

    public void OnViewFeedAuthorPressed()
    {
        // Closes first; because Destroy is deferred, feedItem is still usable for the author view
        // within the same call.
        OnDoneClick();
        if(feedItem != null)
        {
            feedItem.OnViewFeedAuthorPressed();
        }
    }

    void OnDestroy()
    {
        CleanupCurrentSong();
        BackKeyManager.Instance.RemoveFromStack(gameObject);
    }

    void CleanupCurrentSong()
    {
        if (playbackSource != null)
        {
            playbackSource.Stop();
            // The downloaded clip is an asset created at runtime, so it is destroyed explicitly to
            // release its audio data.
            Destroy(playbackSource.clip);
        }
    }
    #endregion

    #region Play buttons
    public void OnPlaySongClicked()
    {
        if (feedItem == null)
        {
            return;
        }

        // In ERROR the play button becomes a retry that repeats the whole track download.
        if (state == RapState.ERROR)
        {
            // Retry clicked
            StartCoroutine(DownloadRapTrack());
        }
        else if (state == RapState.PLAYING && playbackSource != null)
        {
            // OnStopClicked stops rather than pauses, so Play here starts the track again from the
            // beginning.
            playbackSource.Play();
            ShowPauseButton();
        }
    }

    public void OnStopClicked()
    {
        if (playbackSource == null)
        {
            return;
        }

        if (state != RapState.PLAYING)
        {
            return;
        }

        playbackSource.Stop();
        ShowPlayButton();
    }
    #endregion

    #region Download
    public IEnumerator DownloadRapThumbnail()
    {
        if (feedItem == null || feedItem.GetFeed() == null || targetImage == null)
        {
            yield break;
        }

        if (string.IsNullOrEmpty(feedItem.GetFeed().iconImageURL))
        {
            yield break;
        }

        CleanupCurrentSong();

        yield return new WaitForSeconds(0.2f);

        // Retries every 5 seconds until a texture arrives; the loop ends only on success or when
        // this component is destroyed, which stops its coroutines.
        while (true)
        {
            WWW thumbnailDownloader = new WWW(feedItem.GetFeed().iconImageURL);
            yield return thumbnailDownloader;

            if (thumbnailDownloader.texture == null)
            {
                yield return new WaitForSeconds(5.0f);
                continue;
            }

            // success!
            targetImage.texture = thumbnailDownloader.texture;
            Safe.SetActive(targetImage, true);
            break;
        }
    }

    /// <summary>
    /// Requests the track for the feed id from the server's realrap endpoint and reports the
    /// download time to analytics whether it succeeds or fails. It then builds an AudioClip whose
    /// format is chosen from the extension of the feed's rapAudioURL.
    /// </summary>
    public IEnumerator DownloadRapTrack()
    {
        if (feedItem == null || playbackSource == null)
        {
            yield break;
        }

        SetState(RapState.DOWNLOADING);

        yield return new WaitForSeconds(0.2f);

        string url = NetworkManager.Instance.Hostname + "/api/realrap/{0}";
        url = string.Format(url, feedItem.GetFeed().id);

        // Real time is used so the measured duration ignores time scale; on success it becomes the
        // elapsed seconds, e.g. a start at 12.0 and a finish at 13.5 gives 1.5.
        float time = Time.realtimeSinceStartup;
        WWW wavDownloader = new WWW(url);
        yield return wavDownloader;

        if (!string.IsNullOrEmpty(wavDownloader.error))
        {
            // A failed download reports a duration of -1 to analytics.
            time = -1.0f;
            if (fromProfile)
            {
                StarAnalyticsEvents.RapsListenProfileEvent(feedItem.GetFeed().id, feedItem.GetFeed().zenmetorId, feedItem.GetFeed().likesCounter, (int)feedItem.GetFeed().rank, time.ToString());
            }
            else
            {
                StarAnalyticsEvents.RapsListenLeaderboardEvent(feedItem.GetFeed().id, feedItem.GetFeed().zenmetorId, feedItem.GetFeed().likesCounter, (int)feedItem.GetFeed().rank, time.ToString());
            }
            // SetState has no ERROR case, so the play button is shown here explicitly to serve as
            // the retry.
            SetState(RapState.ERROR);
            ShowPlayButton();

            if(gtStaticComponent<StarDialogManager>.Instance != null)
            {
                gtStaticComponent<StarDialogManager>.Instance.SetupDialog("Error downloading song", "Please tap Play to try again", "Okay");
            }
            yield break;
        }
        else
        {
            time = Time.realtimeSinceStartup - time;
            if (fromProfile)
            {
                StarAnalyticsEvents.RapsListenProfileEvent(feedItem.GetFeed().id, feedItem.GetFeed().zenmetorId, feedItem.GetFeed().likesCounter, (int)feedItem.GetFeed().rank, time.ToString());
            }
            else
            {
                StarAnalyticsEvents.RapsListenLeaderboardEvent(feedItem.GetFeed().id, feedItem.GetFeed().zenmetorId, feedItem.GetFeed().likesCounter, (int)feedItem.GetFeed().rank, time.ToString());
            }

            AudioType audioType = AudioType.UNKNOWN;   

            var rapAudioUrl = feedItem.GetFeed().rapAudioURL;
            if (string.IsNullOrEmpty(rapAudioUrl))
            {
                yield break;
            }

            // Takes the text after the last dot, lowercased: "song.MP3" gives "mp3" and MPEG. A
            // URL that ends in a dot, has no dot or has any other extension stays UNKNOWN, and the
            // coroutine ends without building a clip.
            int i = rapAudioUrl.LastIndexOf('.');
            if (i >= 0 && i < rapAudioUrl.Length - 1)
            {
                string extension = rapAudioUrl.Substring(i + 1).ToLowerInvariant();
                switch (extension)
                {
                    case "mp3": audioType = AudioType.MPEG; break;
                    case "ogg": audioType = AudioType.OGGVORBIS; break;
                    case "wav": audioType = AudioType.WAV; break;
                }
            }

            if (audioType == AudioType.UNKNOWN)
            {
                yield break;
            }

            // Requested as a non-3D, non-streamed clip of the detected type.
            AudioClip downloadedClip = wavDownloader.GetAudioClip(false, false, audioType);
            
            if (downloadedClip != null)
            {
                playbackSource.clip = downloadedClip;
                // Entering PLAYING shows the stop button and starts playback right away.
                SetState(RapState.PLAYING);

                // Shows the clip's full length until Update replaces it with the elapsed time.
                SetPlayTimeText(downloadedClip.length);
            }
            else
            {
                SetState(RapState.ERROR);
                ShowPlayButton();

                if(gtStaticComponent<StarDialogManager>.Instance != null)
                {
                    gtStaticComponent<StarDialogManager>.Instance.SetupDialog("Error downloading song", "Please tap Play to try again", "Okay");
                }
            }
        }
    }

    /// <summary>
    /// Formats minutes and zero-padded seconds with fractions truncated: 125.7 seconds shows
    /// (2:05), and negative input shows (0:00).
    /// </summary>
    void SetPlayTimeText(float seconds)
    {
        if (playTimeText != null)
        {
            seconds = Mathf.Max(seconds, 0.0f);
            playTimeText.text = string.Format("({0}:{1:00})", (int)(seconds / 60.0f), (int)(seconds % 60.0f));
        }
    }
    #endregion

    #region Play session
    /// <summary>
    /// Updates the controls for the new state; ERROR has no case here, so its callers set the
    /// buttons themselves.
    /// </summary>
    void SetState(RapState newState)
    {
        state = newState;

        switch (state)
        {
            case RapState.EMPTY:
                ShowPlayButton();
                break;

            case RapState.DOWNLOADING:
                ShowLoadingAnimInsteadOfPlayButton();
                break;

            case RapState.PLAYING:
                ShowPauseButton();
                PlayRap();
                break;
        }
    }

    void ShowLoadingAnimInsteadOfPlayButton()
    {
        Safe.SetActive(playButton, false);
        Safe.SetActive(stopButton, false);
        Safe.SetActive(loadingSpinnerGroup, true);
    }

    void ShowPauseButton()
    {
        Safe.SetActive(stopButton, true);
        Safe.SetActive(playButton, false);
        Safe.SetActive(loadingSpinnerGroup, false);
    }
    
    void ShowPlayButton()
    {
        Safe.SetActive(stopButton, false);
        Safe.SetActive(playButton, true);
        Safe.SetActive(loadingSpinnerGroup, false);
    }

    void PlayRap()
    {
        if (playbackSource == null)
        {
            return;
        }

        playbackSource.Play();
    }

    void Update()
    {
        if (state != RapState.PLAYING || playbackSource == null)
        {
            return;
        }

        float curSecs = playbackSource.time;

        // A NaN playback time is shown as 0:00 and places the handle at the left marker.
        if(float.IsNaN(curSecs))
        {
            curSecs = 0;
        }

        SetPlayTimeText(curSecs);

        // this two statements is now what the old code used to do with the 
        // old remote slider that just moved left to right.  legacy support
        if (sliderBackGroundRect != null && sliderHandleRect != null)
        {
            // The 0.001 floor avoids a division by zero; for example, 30 s into a 120 s clip gives
            // 0.25, which with markers at x = -100 and 100 puts the handle at -50.
            float totalSeconds = Mathf.Max(playbackSource.clip.length, 0.001f);
            float percentPlayed = Mathf.Clamp01(curSecs / totalSeconds);

            Vector3 remoteHandlerPosition = sliderHandleRect.localPosition;
            float remoteHandleMinX = sliderHandleLeftMarker.localPosition.x;
            float remoteHandleMaxX = sliderHandleRightMarker.localPosition.x;
            remoteHandlerPosition.x = remoteHandleMinX + (remoteHandleMaxX - remoteHandleMinX) * percentPlayed;

            sliderHandleRect.localPosition = remoteHandlerPosition;
        }

        // When the clip finishes on its own, isPlaying turns false and the play button comes back.
        if (playbackSource.isPlaying)
        {
            ShowPauseButton();
        }
        else
        {
            ShowPlayButton();
        }
    }

    public void OnNextSongClicked()
    {
        if(OnPrevNextClickedCB != null)
        {
            // Relies on feedItem having been set, which SetFeedScrollItem does while the overlay
            // is created.
            OnPrevNextClickedCB(feedItem.entryData.ourScrollListSiblingIndex, gameObject, 1);
        }
    }

    public void OnPrevSongClicked()
    {
        if(OnPrevNextClickedCB != null)
        {
            OnPrevNextClickedCB(feedItem.entryData.ourScrollListSiblingIndex, gameObject, -1);
        }
    }

    #endregion

    /// <summary>
    /// Creates the overlay from its prefab under Resources and wires it up; it does nothing if the
    /// prefab cannot be loaded.
    /// </summary>
    public static void BringUpRealRapPlaySongOverlay(BeatBookSongScrollItem.Data data, System.Action<int, GameObject, int> OnPrevNextClickedCB, System.Func<int, int, bool> GetEntryExistsInDirectionCB = null, bool _fromProfile = false)
    {
        var overlayPrefab = Resources.Load("ui/UnsortedPrefabs/Beatbook/MyFeedPage_PlaySong");

        if (overlayPrefab == null)
        {
            return;
        }
        // Set before instantiating so the new overlay's download reports under the matching
        // analytics event.
        fromProfile = _fromProfile;
        var overlayInst = (GameObject) GameObject.Instantiate(overlayPrefab);
        // The feed item sits on a child of the prefab and gets the song data before it is handed
        // to the overlay controller on the root.
        var playSongOverlay = overlayInst.GetComponentInChildren<BeatBookFeedScrollItem>();
        playSongOverlay.SetData(data);
        var overlayInstCtrl = overlayInst.GetComponent<RealRapPlaySongOverlay>();

        overlayInstCtrl.OnPrevNextClickedCB = OnPrevNextClickedCB;
        overlayInstCtrl.GetEntryExistsInDirectionCB = GetEntryExistsInDirectionCB;
        // Called last, after both callbacks are set, since it reads GetEntryExistsInDirectionCB
        // immediately.
        overlayInstCtrl.SetFeedScrollItem(playSongOverlay);
    }
}
