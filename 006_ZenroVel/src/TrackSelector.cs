/*
 * Fills a dropdown with the track names found under audioTrackPath and keeps the chosen clip in
 * the static selectedTrack. When the folder exists on disk, names come from its .wav files.
 * Otherwise they come from the clips Resources holds at that path.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;
using System.Collections.Generic;

public class TrackSelector : MonoBehaviour
{
	public string audioTrackPath;
	public Dropdown trackSelectDropdown;

	public static AudioClip selectedTrack;
	// Use this for initialization
	void Start () {
		DirectoryInfo d = new DirectoryInfo ("Assets/Resources/" + audioTrackPath);
		FileInfo[] filesInDir = d.Exists ? d.GetFiles ("*.wav") : new FileInfo[0];

		List<string> optionNames = new List<string> ();
		if (!d.Exists) {
			foreach (AudioClip clip in Resources.LoadAll<AudioClip> (audioTrackPath)) {
				optionNames.Add (clip.name);
			}
		}
		foreach (FileInfo file in filesInDir) {
			// Strips the extension, so "beat01.wav" becomes "beat01", the name Resources.Load
			// expects.
			optionNames.Add (file.Name.Substring(0, file.Name.Length - ".wav".Length));
		}

		trackSelectDropdown.ClearOptions ();
		trackSelectDropdown.AddOptions (optionNames);
		trackSelectDropdown.onValueChanged.AddListener (OnTrackSelect);
		// Applies the initial selection straight away, since onValueChanged fires only on later
		// changes.
		if (optionNames.Count > 0) {
			OnTrackSelect (trackSelectDropdown.value);
		}
	}
	
	// Update is called once per frame
	void Update () {

	}

	public void OnTrackSelect(int index)
	{ 
		string trackName = trackSelectDropdown.options [index].text;
		// Loads the clip by the dropdown text, which must match a clip name under audioTrackPath
		// in Resources.
		selectedTrack = Resources.Load<AudioClip> (audioTrackPath + "/" + trackName);
	}
}
