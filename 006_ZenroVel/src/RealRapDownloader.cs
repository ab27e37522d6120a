/*
 * Looks up a user's released raps by zenmetorID, lists their titles in a dropdown, and downloads
 * the chosen rap's audio and thumbnail. GetTracksForUser uses the info already cached by
 * StarFindRealRapProcess if it has any. Otherwise it asks for a download and polls until the info
 * arrives. DownloadSelectedRap then indexes loadedRaps with the dropdown value and starts two
 * download coroutines. Each of them reports to statusText.
 */
using UnityEngine;
using AppProtos;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// This script is for testing/re-downloading released raps
/// This script must remain on the scene for testing deployed raps
/// </summary>
public class RealRapDownloader : MonoBehaviour {
	public InputField zenmetorIDentry;
	public Dropdown trackSelection;
	public RawImage trackThumbnail;
	public AudioSource trackPlayer;
	public Text statusText;

	/// <summary>
	/// Stays null until track info has been loaded, and DownloadSelectedRap checks this before
	/// indexing.
	/// </summary>
	List<RealRap> loadedRaps;

	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {

	}

	public void GetTracksForUser()
	{
		string zenmetorID = zenmetorIDentry.text;
		// A null result means nothing is cached for this ID yet.
		loadedRaps = StarFindRealRapProcess.GetRealRapsForUser (zenmetorID);
		if (loadedRaps == null) {
			StarFindRealRapProcess.DownloadRealRapInfo (zenmetorID);
			StartCoroutine (SetupDropdownWhenTracksAreLoaded (zenmetorID));
		} else {
			PopulateDropdownWithRapTitles (loadedRaps);
		}
	}

	/// <summary>
	/// Titles are added in list order, so a dropdown index also indexes the rap list.
	/// </summary>
	private void PopulateDropdownWithRapTitles(List<RealRap> raps)
	{
		List<string> rapTitles = new List<string> (raps.Count);
		foreach (RealRap rap in raps) {
			rapTitles.Add (rap.realRapName);
		}
		trackSelection.ClearOptions ();
		trackSelection.AddOptions (rapTitles);
	}

	public IEnumerator SetupDropdownWhenTracksAreLoaded(string zenmetorID)
	{
		statusText.text = "Downloading track info...";
		List<RealRap> raps = null;
		// Polls once per second with no time limit until the rap info for this ID is available.
		while (raps == null) {
			raps = StarFindRealRapProcess.GetRealRapsForUser (zenmetorID);
			yield return new WaitForSeconds (1);
		}

		loadedRaps = raps;
		PopulateDropdownWithRapTitles (raps);

		statusText.text = "Please select track from dropdown, then click 'Download Rap'";
	}

	public void DownloadSelectedRap()
	{
		if (loadedRaps == null) {
			statusText.text = "Please get track info by ZenmetorID before attempting to download a track";
			return;
		}
		int index = trackSelection.value;
		RealRap targetRap = loadedRaps [index];

		DownloadRapData (targetRap, trackThumbnail, trackPlayer);
	}

	/// <summary>
	/// Starts both downloads at the same time, so whichever finishes last sets the final status
	/// text.
	/// </summary>
	public void DownloadRapData(RealRap rap, RawImage thumbnail, AudioSource playbackSource)
	{
        statusText.text = "Downloading RealRap audio & thumbnail...";
        StartCoroutine(DownloadRapThumbnail(rap, thumbnail));
        StartCoroutine(DownloadRapTrack(rap, playbackSource));
    }

    public IEnumerator DownloadRapThumbnail(RealRap rap, RawImage targetImage)
    {
        WWW thumbnailDownloader = new WWW(rap.iconImageURL);
        yield return thumbnailDownloader;

        if (thumbnailDownloader.texture != null)
        {
            targetImage.texture = thumbnailDownloader.texture;
            statusText.text = rap.realRapName + " thumbnail download complete.";
        }
        else
        {
            statusText.text = "Can't download thumbnail! Data couldn't be interpreted by WWW class as a texture.";
        }
    }

    public IEnumerator DownloadRapTrack(RealRap rap, AudioSource playbackSource)
    {
        WWW wavDownloader = new WWW(rap.rapAudioURL);
        yield return wavDownloader;

        // Passing false requests a non-3D clip.
        AudioClip downloadedClip = wavDownloader.GetAudioClip(false);

        if (downloadedClip != null)
        {
            playbackSource.clip = downloadedClip;
            statusText.text = rap.realRapName + " audio download complete! Click 'Play Downloaded Track' below.";
        }
        else
        {
            statusText.text = "Audio clip download failed! GetAudioClip returned null.";
        }
    }
}
