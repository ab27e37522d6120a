/*
 * Builds the beat picker. PopulateRapInfo reads parallel name and flag lists from the variable
 * table into BeatInfo entries and creates one hidden card per entry under beatOptionContainer. The
 * sort and filter methods reorder or filter trackList and pass the result to UpdateBeatCards,
 * which fills the first cards in order and hides the rest. Each frame, Update decides whether the
 * forward or the subscribe button shows, based on the selected card, its free flag and the
 * subscriber check. OnClickNext stores the chosen main and intro clips in static fields for use
 * after this screen.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using pellaNo.Manager;
using pellaNo.Objects;
using pellaNo;

/// <summary>
/// Metadata for one beat; listIndex keeps its position in the source lists, which the ordering
/// sorts use.
/// </summary>
public class BeatInfo
{
    public string trackName = String.Empty;
    public string introTrackName = String.Empty;
    public string artistName = String.Empty;
    public string displayName = String.Empty;
    public string thumbnailName = String.Empty;

    public int listIndex;

    public bool isFree;
    public bool isNew;
    public bool isFeatured;

    public BeatInfo(string track_name, string artist_name, string display_name, string thumbnail_name, int list_index, bool is_free, bool is_new, bool is_featured)
    {
        this.trackName = track_name;
        // Derives the intro name by cutting the last four characters, which assumes a "Main"
        // suffix: "FunkMain" becomes "FunkIntro". A name shorter than four characters makes
        // Substring throw.
        this.introTrackName = this.trackName.Substring(0, this.trackName.Length - "Main".Length) + "Intro";
        this.artistName = artist_name;
        this.displayName = display_name;
        this.thumbnailName = thumbnail_name;
        this.listIndex = list_index;
        this.isFree = is_free;
        this.isNew = is_new;
        this.isFeatured = is_featured;
    }
}

public class SelectBeatScreen : MonoBehaviour
{
    public GameObject beatOptionPrefab;
    public AudioSource previewPlayback;
    public Transform beatOptionContainer;

    public RealRapsNavigation navigationPane;

    public GameObject subscriptionPopup;

    public List<BeatInfo> trackList = new List<BeatInfo>();

    public readonly static string iconAssetBundleName = "realrapicons";

    /// <summary>
    /// These are static so the chosen clips outlive this screen; OnClickNext sets them.
    /// </summary>
    public static AudioClip selectedBeat = null;
    public static AudioClip selectedIntro = null;
    void Start()
    {
        // Ends a scene transition only when the game manager instance exists.
        if( gtGameManager.instance != null )
        {
            gtGameManager.EndSceneTransition();
        }

        // Runs subscriber validation on the game manager's object, so stopping this screen's
        // coroutines does not stop it.
        StarGameManager.Instance.StartCoroutine(StarIAPValidator.Instance.ValidateSubscriber());

        // Every card shares one preview source, assigned before any card is created or set up.
        RapBeatOption.previewSource = previewPlayback;
        SetupScreen();
        PopulateRapInfo();
        // PopulateRapInfo must run first, because this fills cards that it creates.
        SortByFeatured();
    }

    void Update()
    {   
        // The progress-loss popup blocks forward. With no selection, forward shows but stays
        // disabled.
        if(navigationPane.progressLossPopup.gameObject.activeSelf)
        {
            navigationPane.forwardButton.interactable = false;
        }
        else if(RapBeatOption.selectedOption == null)
        {
            navigationPane.forwardButton.interactable = false;
            navigationPane.forwardButton.gameObject.SetActive(true);
            navigationPane.subscribeButton.gameObject.SetActive(false);
        }
        else
        {
            // Forward is enabled once the selected card reports its clips loaded. A beat that is
            // not free shows subscribe instead, unless the player is a subscriber.
            navigationPane.forwardButton.interactable = RapBeatOption.selectedOption.isLoaded() ? true : false;

            bool playerHasAccess = (RapBeatOption.selectedOption.beatInfo.isFree || StarIAPValidator.Instance.isSubscriber());
            navigationPane.subscribeButton.gameObject.SetActive(!playerHasAccess);
            navigationPane.forwardButton.gameObject.SetActive(playerHasAccess);
        }
    }

    public void SetupScreen()
    {
        navigationPane.audioSettingsButton.SetActive(false);
        navigationPane.backButton.interactable = true;
        navigationPane.subscriptionIndicator.SetActive(true);

        // Loads the icon bundle only if it is not already loaded; OnClickNext unloads it.
        if(!StarAssetBundleManager.Instance.IsAssetBundleLoaded(iconAssetBundleName))
        {
            StartCoroutine(loadIconAssets());
        }

        previewPlayback.Stop();
    }

    System.Collections.IEnumerator loadIconAssets()
    {
        yield return StarAssetBundleManager.Instance.LoadAssetBundle(iconAssetBundleName, false);
    }

    public void OnClickNext()
    {
        StarAssetBundleManager.Instance.unloadAssetBundle(iconAssetBundleName, false);
        navigationPane.subscriptionIndicator.SetActive(false);
        previewPlayback.Stop();

        // Relies on a selection, which Update enforces by keeping forward disabled without one.
        selectedIntro = RapBeatOption.selectedOption.GetIntroTrack();
        selectedBeat = RapBeatOption.selectedOption.GetMainTrack();

        // A rap-banned player still proceeds, but first sees a notice that includes their login
        // id.
        if(StarGameManager.Instance.rapBan)
        {
            StarDialogManager newMsg = gtStaticComponent<StarDialogManager>.Instance;
            newMsg.SetupDialog(string.Empty, "You can record but you will be unable publish your rap..\n Please contact support for more information \n User ID: " + NetworkUserProxy.Instance.ClientLoginId, "Okay");
        }

        StarAnalyticsEvents.RapsBeatSelectedEvent(RapBeatOption.selectedOption.beatNameText.text);
    }

    public void PopulateRapInfo()
    {
        SList file_name_list = gtVariableTable.ListManager.GetList(gtHelpers.Hash("real_raps:filename"));
        SList display_name_list = gtVariableTable.ListManager.GetList(gtHelpers.Hash("real_raps:displayname"));
        SList thumbnail_name_list = gtVariableTable.ListManager.GetList(gtHelpers.Hash("real_raps:thumbnail"));
        SList artist_name_list = gtVariableTable.ListManager.GetList(gtHelpers.Hash("real_raps:artist"));
        SList track_free_list = gtVariableTable.ListManager.GetList(gtHelpers.Hash("real_raps:free"));
        SList track_new_list = gtVariableTable.ListManager.GetList(gtHelpers.Hash("real_raps:new"));
        SList track_featured_list = gtVariableTable.ListManager.GetList(gtHelpers.Hash("real_raps:featured"));

        // All seven lists are read with the same index, so each must have at least as many items
        // as the filename list. A flag counts only when it is exactly "yes".
        for(int i = 0; i < file_name_list.numItems; ++i)
        {
            trackList.Add(new BeatInfo(
                file_name_list[i],
                artist_name_list[i],
                display_name_list[i],
                thumbnail_name_list[i],
                i,
                track_free_list[i] == "yes",
                track_new_list[i] == "yes",
                track_featured_list[i] == "yes"));

            // One card per track is created hidden; UpdateBeatCards later reuses them by child
            // index.
            GameObject newOption = Instantiate(beatOptionPrefab);
            newOption.transform.SetParent(beatOptionContainer);
            newOption.transform.localScale = Vector3.one;
            newOption.SetActive(false);
        }
    }

    void UpdateBeatCards(List<BeatInfo> beats)
    {   
        previewPlayback.Stop();
        // Showing any list clears the selection and stops the preview, even when it then returns
        // early.
        RapBeatOption.selectedOption = null;
        int numBeatCards = beatOptionContainer.childCount;
        // With more beats than cards nothing changes, and the previously shown cards stay as they
        // were.
        if(beats.Count > numBeatCards)
        {
            return;
        }

        int i = 0;
        for(; i < beats.Count; ++i)
        {
            Transform newCard = beatOptionContainer.GetChild(i);
            newCard.gameObject.SetActive(true);
            newCard.GetComponent<RapBeatOption>().Setup(beats[i], null);
        }
        // Continues from the last filled index to hide the leftover cards.
        for(; i < numBeatCards; ++i)
        {
            beatOptionContainer.GetChild(i).gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Keeps trackList's current order, so free tracks appear in whatever order the last sort left.
    /// </summary>
    public void SortByFree()
    {
        List<BeatInfo> freeTracks = new List<BeatInfo>();
        
        foreach(BeatInfo track in trackList)
        {
            if(track.isFree)
            {
                freeTracks.Add(track);
            }
        }
        UpdateBeatCards(freeTracks);
    }

    public void SortByFeatured()
    {
        // Restores source order first, because the other sorts reorder trackList in place.
        trackList.Sort(delegate(BeatInfo x, BeatInfo y) {
            return x.listIndex.CompareTo(y.listIndex);
        });

        List<BeatInfo> featureTracks = new List<BeatInfo>();

        foreach(BeatInfo track in trackList)
        {
            if(track.isFeatured)
            {
                featureTracks.Add(track);
            }
        }
        UpdateBeatCards(featureTracks);
    }

    public void SortByTime()
    {
        // Source order, listIndex ascending, with every track shown.
        trackList.Sort(delegate(BeatInfo x, BeatInfo y) {
            return x.listIndex.CompareTo(y.listIndex);
        });
        UpdateBeatCards(trackList);
    }

    public void SortAlphabetically()
    {
        // Orders by displayName using string.CompareTo, which is culture-sensitive, and reorders
        // trackList in place.
        trackList.Sort(delegate(BeatInfo x, BeatInfo y) {
            return x.displayName.CompareTo(y.displayName);
        });
        UpdateBeatCards(trackList);
    }

    public void ShowSubscriptionPopup()
    {
        subscriptionPopup.SetActive(true);
    }

    public void HideSubscriptionPopup()
    {
        subscriptionPopup.SetActive(false);
    }
}
