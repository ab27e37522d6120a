/*
 * Toggles an AudioSource between playing and stopped on click, and polls it every frame to show
 * the play icon while idle and the pause icon while playing.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayPauseButton : MonoBehaviour 
{
	public AudioSource audioPlayer;

	public GameObject playIcon, pauseIcon;

	// Use this for initialization
	void Start () 
	{
		updateIcon ();
	}
	
	// Update is called once per frame
	void Update () 
	{
		updateIcon ();
	}

	private void updateIcon() 
	{
		playIcon.SetActive (!audioPlayer.isPlaying);
		pauseIcon.SetActive (audioPlayer.isPlaying);
	}

	public void OnClick()
	{
		if (audioPlayer.isPlaying) {
			// Uses Stop rather than Pause, so the next click plays the clip from its start.
			audioPlayer.Stop();
		} else {
			audioPlayer.Play();
		}
	}
}
