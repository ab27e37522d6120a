/*
 * Draws the live microphone level as a stack of bars by resizing its RectTransform each frame from
 * MicrophoneRecorder.micVolume, and emits particles when the level is high; two toggles switch
 * between the recording and playback images.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(RectTransform))]
public class LoudnessVizualizer : MonoBehaviour {

	public static bool enableEQ = true;

	private RectTransform myRect;
	private RectTransform parentRect;
	private float parentHeight;
	private float heightDivisor;

	public float imageHeight;
	public float scalar = 1.0f;
	public int emissionThreshold = 4;
	public int maxNumBars = 5;

	public GameObject recordingImg, playbackImg;
	public ParticleSystem emitter;
	
	// Use this for initialization
	void Start () 
	{
		myRect = GetComponent<RectTransform> ();
		parentRect = transform.parent.GetComponent<RectTransform>();
		parentHeight = parentRect.sizeDelta.y;

		// The volume that equals one bar, as a fraction of the parent's height; parentHeight is
		// read only here, so later parent resizes are not picked up.
		heightDivisor = imageHeight / parentHeight;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Example: imageHeight 20 and parentHeight 100 give heightDivisor 0.2; micVolume 0.5 with
		// scalar 1 gives (int)2.5 + 1 = 3 bars and a height of 60. With enableEQ off there are 0
		// bars and the height is 0.
		int numBars = (enableEQ == true) ? (((int) (MicrophoneRecorder.micVolume * scalar / heightDivisor)) + 1) : (0);
		numBars = Mathf.Min (numBars, maxNumBars);
		myRect.sizeDelta = new Vector2 (myRect.sizeDelta.x, Mathf.Min (imageHeight * numBars, parentHeight));

		// Emits one particle per frame while the bar count is at or above the threshold, which
		// defaults to 4.
		if (emitter != null && numBars >= emissionThreshold) {
			emitter.Emit(1);
		}
	}

	public void OnRecordingStart() {
		recordingImg.SetActive (true);
		playbackImg.SetActive (false);
	}

	public void OnPlaybackStart() {
		recordingImg.SetActive (false);
		playbackImg.SetActive (true);
	}

}
