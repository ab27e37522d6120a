/*
 * One selectable beat in the beat list. Setup fills the labels and icon from a BeatInfo, a click
 * selects the option, and selection loads the beat's asset bundle and plays its main clip through
 * the shared previewSource. The static fields are shared by every option: previewSource must be
 * assigned before previews work, clipLoading blocks clicks on all options while any bundle loads,
 * and selectedOption holds the last selected option for later screens. Selecting broadcasts
 * OnTrackSelected through the parent, so the other options deselect and unload their cached clips.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;

public class RapBeatOption : MonoBehaviour
{
    #region Public Vars

    public static AudioSource previewSource = null;
    public static bool clipLoading = false;
    public static RapBeatOption selectedOption = null;

    public Image beatNameBG = null;
    public Image beatInfoBG = null;
    public Image beatIcon = null;
    public Image playIcon = null;
    public Image pauseIcon = null;
    public GameObject loadingSpinner = null;
    public Text beatNameText = null;
    public Text beatAuthorText = null;
    public GameObject freeIndicator = null;
    public GameObject lockIndicator = null;
    public GameObject newIndicator = null;

    public BeatInfo beatInfo = null;

    #endregion

    #region Private Vars

    private AudioClip introTrack = null;
    private AudioClip mainTrack = null;

    #endregion

    #region  MonoBehaviours

    // Use this for initialization
    private void Start()
    {
        OnDeselect();
    }

    private void Update()
    {
        if (lockIndicator != null)
        {
            // Shown only for non-free beats while the player is not a subscriber; it is checked
            // every frame, so buying a subscription unlocks rows at once.
            lockIndicator.SetActive(!beatInfo.isFree && !StarIAPValidator.Instance.isSubscriber());
        }
    }

    #endregion

    #region Public Methods

    private void DeleteCachedAudio()
    {
        string bundle_name = bundleName();
        if (StarAssetBundleManager.Instance.IsAssetBundleLoaded(bundle_name))
        {
            // Unloads the bundle named after this beat's track, so deselected options do not keep
            // their clips loaded; nulling both clips then makes isLoaded false.
            StarAssetBundleManager.Instance.unloadAssetBundleForce(bundleName(), true);
        }
        introTrack = null;
        mainTrack = null;
    }

    public void Setup(BeatInfo beat_info, Sprite thumbnail = null)
    {
        // Resets the shared loading flag, so a load left unfinished by another option no longer
        // blocks clicks.
        clipLoading = false;
        beatInfo = beat_info;
        if (thumbnail == null)
        {
            // Cancels any coroutine still running on this option, such as a thumbnail wait from an
            // earlier Setup, so it cannot overwrite the new icon.
            StopAllCoroutines();
            StartCoroutine(GetRapThumbnail());
        }
        else
        {
            beatIcon.sprite = thumbnail;
        }
        beatNameText.text = beatInfo.displayName;
        beatAuthorText.text = "By: " + beatInfo.artistName;
        Safe.SetActive(freeIndicator, beatInfo.isFree);
        Safe.SetActive(lockIndicator, !beatInfo.isFree);
        Safe.SetActive(newIndicator, beatInfo.isNew);
        SetPlayPauseIcon(false);
        OnDeselect();
    }

    private IEnumerator GetRapThumbnail()
    {
        // Polls once per frame until the shared icon bundle reports loaded, then takes this beat's
        // thumbnail from it.
        while (!StarAssetBundleManager.Instance.IsAssetBundleLoaded(SelectBeatScreen.iconAssetBundleName))
        {
            yield return 0;
        }
        Sprite icon = StarAssetBundleManager.Instance.LoadAssetFile<Sprite>(SelectBeatScreen.iconAssetBundleName, beatInfo.thumbnailName);
        beatIcon.sprite = icon;
    }

    public void SetPlayPauseIcon(bool isPlaying)
    {
        Safe.SetActive(playIcon, !isPlaying);
        Safe.SetActive(pauseIcon, isPlaying);
        Safe.SetActive(loadingSpinner, false);
    }


    public void OnPreviewClicked()
    {
        if (previewSource != null && beatInfo != null && !clipLoading)
        {
            // A second click on the option whose clip is playing stops the preview; the names
            // match because the main clip is loaded under beatInfo.trackName. Any other state
            // selects this option and starts its preview.
            if (previewSource.isPlaying && previewSource.clip.name == beatInfo.trackName)
            {
                SetPlayPauseIcon(false);
                previewSource.Stop();
            }
            else
            {
                OnTrackClicked();
            }
        }
    }

    public void OnTrackClicked()
    {
        if (clipLoading) return;
        OnSelect();
        if (transform.parent != null)
        {
            // BroadcastMessage reaches every sibling option and this one too; OnTrackSelected
            // ignores the sender, so only the others deselect.
            transform.parent.BroadcastMessage("OnTrackSelected", this);
        }
    }

    public void OnTrackSelected(object rapBeatOption)
    {
        if (!(rapBeatOption is RapBeatOption))
        {
            return;
        }
        var all_others = rapBeatOption as RapBeatOption;
        if (!ReferenceEquals(this, all_others))
        {
            OnDeselect();
        }
    }

    private void OnSelect()
    {
        selectedOption = this;
        beatAuthorText.color = Color.white;
        Safe.SetColor(beatNameBG, new Color(0.95f, 0.30f, 0.494f, 1));
        Safe.SetColor(beatInfoBG, Color.black);
        if (isLoaded())
        {
            // Clips cached by an earlier load play at once; otherwise the bundle is loaded first.
            previewSource.clip = GetMainTrack();
            previewSource.Play();
            SetPlayPauseIcon(true);
        }
        else
        {
            StartCoroutine(LoadTrackBundle());
        }
    }

    private void OnDeselect()
    {
        beatAuthorText.color = Color.black;
        Safe.SetColor(beatNameBG, Color.black);
        Safe.SetColor(beatInfoBG, Color.white);
        SetPlayPauseIcon(false);
        if (isLoaded())
        {
            DeleteCachedAudio();
        }
    }

    public IEnumerator LoadTrackBundle()
    {
        Safe.SetActive(loadingSpinner, true);
        Safe.SetActive(pauseIcon, false);
        Safe.SetActive(playIcon, false);
        // Set before the yield, so clicks on any option are ignored until the clips are in place.
        clipLoading = true;
        string bundle_name = bundleName();
        yield return StarAssetBundleManager.Instance.LoadAssetBundle(bundle_name, false);
        introTrack = StarAssetBundleManager.Instance.LoadAssetFile<AudioClip>(bundle_name, beatInfo.introTrackName);
        mainTrack = StarAssetBundleManager.Instance.LoadAssetFile<AudioClip>(bundle_name, beatInfo.trackName);
        clipLoading = false;
        previewSource.clip = mainTrack;
        previewSource.Play();
        SetPlayPauseIcon(true);
    }

    public AudioClip GetIntroTrack()
    {
        return introTrack;
    }

    public AudioClip GetMainTrack()
    {
        return mainTrack;
    }

    public bool isLoaded()
    {
        return introTrack != null && mainTrack != null;
    }

    #endregion

    #region Private Methods

    private string bundleName()
    {
        // Drops the last five characters, the length of "_Main", and lowercases the rest:
        // trackName "Groove_Main" gives bundle "groove".
        return beatInfo == null ? string.Empty : beatInfo.trackName.Substring(0, beatInfo.trackName.Length - "_Main".Length).ToLower();
    }

    #endregion
}
