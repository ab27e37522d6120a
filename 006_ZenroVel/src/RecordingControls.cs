/*
 * Drives a record button through a fixed cycle: RECORD, a countdown while the intro loop plays,
 * recording, and then PLAY and STOP for preview, with OnClickTryAgain returning to the start.
 * Audio loop events from loopTrigger move the cycle forward. A PostAudioLoop callback starts the
 * recorder and arms a PreAudioLoop callback, which ends the intro and turns the button into stop.
 * Each state change replaces playbackButton's only click listener, so the button calls the handler
 * for the current state. Update finishes a take or a preview when the microphone or playback
 * source stops by itself, and two coroutines slide controlRect on and off screen.
 */
using UnityEngine;
using UnityEngine.UI;
using pellaNo;
using System.Collections;

public class RecordingControls : MonoBehaviour
{
	public MicrophoneRecorder recorder;
	public RectTransform controlRect;
	/// <summary>
	/// Horizontal offsetMin.x used as the hidden position of controlRect in both slide coroutines.
	/// </summary>
	public float xOffscreen = -250.0f;
	/// <summary>
	/// Lerp progress added per frame while sliding; at 0.05 a slide takes 20 frames, and it must be
	/// above zero for the loop to end.
	/// </summary>
	public float step = 0.05f;

	public AudioSource introSrc;
	public AudioSource playbackSrc;

	public AudioTimeBar timeBarComp;

	public Image timeBar;
	public Button playbackButton;
	public Text actionLabel;
	public Image buttonBG;

	public Image recordIcon;
	public Image playIcon;
	public Image stopIcon;

	public RecordButtonTimer recSpinDown;
	public RealRapsNavigation navigationBar;

	public Color recordingColor;
	public Color normalColor;

	public Transform equalizerParent;
	public GameObject screenFade;
	public GameObject halftone;

	public AudioLoopDetector loopTrigger;

	/// <summary>
	/// pendingRecord covers the countdown until the next loop end, recordingIntro the pass from
	/// then until the next loop start, and isRecording the take itself.
	/// </summary>
	bool isRecording = false;
	bool pendingRecord = false;
	bool recordingIntro = false;

	bool doneRecording = false;
	bool isPreviewing = false;

	void Start()
	{
		actionLabel.text = "RECORD";
		actionLabel.color = Color.white;
		playbackButton.onClick.RemoveAllListeners();
		playbackButton.onClick.AddListener(OnClickRecord);
		screenFade.SetActive(false);
	}

	void Update()
	{
		// Outside the two countdown phases the record icon is held at full fill.
		if( !recordingIntro && !pendingRecord)
		{
			recordIcon.fillAmount = 1.0f;
		}


		// Forward works only after a finished take, and neither navigation button works while the
		// progress-loss popup is open.
		navigationBar.forwardButton.interactable = doneRecording && !navigationBar.progressLossPopup.gameObject.activeSelf;
		navigationBar.backButton.interactable = !navigationBar.progressLossPopup.gameObject.activeSelf;
		// If the microphone stops by itself during a take, the take is finished as if stop had
		// been pressed.
		if( isRecording && !Microphone.IsRecording(MicrophoneSettingsUI.micSettings.deviceName) )
		{
			OnClickStopRecording();
		}
		// Ends the preview state once the recorded clip has played out.
		if( isPreviewing && !playbackSrc.isPlaying )
		{
			OnClickStopPreview();
		}
	}

    public void OnClickRecord()
    {
        // Presses during the countdown or a take are ignored, so the loop callbacks are not
        // registered twice.
        if(pendingRecord || recordingIntro || isRecording)
        {
            return;
        }
		playbackButton.interactable = false;
		actionLabel.text = "GET READY!";
		doneRecording = false;
		navigationBar.backButton.interactable = false;
		pendingRecord = true;
        // StartRecording runs when the intro loop next wraps around.
        loopTrigger.eventHandler.AddCallback(EAudioLoopEvent.PostAudioLoop, StartRecording, null, true);
		screenFade.SetActive(true);
		halftone.SetActive(true);
		// The countdown covers the rest of the current intro pass plus one whole pass. For
		// example, an 8 s clip at 3 s gives 8 - 3 + 8 = 13 s.
		float time = introSrc.clip.length - introSrc.time + introSrc.clip.length;
		recSpinDown.SpinDown(time);
	}

	public void StartRecording(gtEvent evt)
    {
        // The recorder starts here, one intro pass before the stop button appears; StopIntroLoop
        // is then armed for the following loop start.
        recorder.StartRecording();
		recordingIntro = true;

        // Removing the PostAudioLoop callback keeps later loops from calling StartRecording again.
        loopTrigger.eventHandler.RemoveCallbacks(EAudioLoopEvent.PostAudioLoop);
        loopTrigger.eventHandler.AddCallback(EAudioLoopEvent.PreAudioLoop, StopIntroLoop, null, true);
		recorder.PrepareToPlayBackgroundTrack();
    }

	public void StopIntroLoop(gtEvent evt)
	{
        isRecording = true;
		recordingIntro = false;
		introSrc.Stop();
		SetupStopRecording();
		// Removing the PreAudioLoop callback keeps later loops from stopping the intro again.
		loopTrigger.eventHandler.RemoveCallbacks(EAudioLoopEvent.PreAudioLoop);
		timeBarComp.enabled = true;
	}

	public void SetupStopRecording()
	{
		LoudnessVizualizer.enableEQ = true;

		actionLabel.text = "STOP RECORDING";
		actionLabel.color = Color.red;
		recordIcon.gameObject.SetActive(false);
		playIcon.gameObject.SetActive(false);
		stopIcon.gameObject.SetActive(true);
		buttonBG.color = recordingColor;
		playbackButton.interactable = true;
		playbackButton.onClick.RemoveAllListeners();
		playbackButton.onClick.AddListener(OnClickStopRecording);
	}

	public void OnClickStopRecording()
	{
		// Tells the equalizer bars under equalizerParent to switch to playback mode.
		equalizerParent.BroadcastMessage("OnPlaybackStart");
		isRecording = false;
		doneRecording = true;
		navigationBar.forwardButton.interactable = true;
		navigationBar.backButton.interactable = true;
		halftone.SetActive(false);

		actionLabel.text = "PLAY";
		actionLabel.color = Color.green;
		playbackButton.onClick.RemoveAllListeners();
		playbackButton.onClick.AddListener(OnClickPreview);


		recordIcon.gameObject.SetActive(false);
		playIcon.gameObject.SetActive(true);
		stopIcon.gameObject.SetActive(false);

		navigationBar.audioSettingsButton.SetActive(true);

		buttonBG.color = normalColor;

		recorder.StopRecording();
		// Stops any slide still running so it cannot fight the slide-in.
		StopAllCoroutines();
		StartCoroutine(SlideInRect());
	}

	/// <summary>
	/// Returns everything to the RECORD state, discards the take and restarts the intro loop; it
	/// works from any phase, including mid-countdown.
	/// </summary>
	public void OnClickTryAgain()
	{
		doneRecording = false;

        LoudnessVizualizer.enableEQ = false;

		equalizerParent.BroadcastMessage("OnRecordingStart");

		timeBarComp.enabled = false;
		timeBarComp.ResetPosition();
		recSpinDown.Stop();
		recordIcon.fillAmount = 1.0f;
		navigationBar.forwardButton.interactable = false;
		isPreviewing = false;
		isRecording = false;
		pendingRecord = false;
		recordingIntro = false;
		// Clearing both loop callbacks cancels a countdown that is still in progress.
		loopTrigger.eventHandler.RemoveCallbacks(EAudioLoopEvent.PostAudioLoop);
		loopTrigger.eventHandler.RemoveCallbacks(EAudioLoopEvent.PreAudioLoop);
		screenFade.SetActive(false);
		recorder.DeleteRecordedClip();
		recorder.PlayIntroLoop();
		actionLabel.text = "RECORD";
		actionLabel.color = Color.white;
		buttonBG.color = normalColor;

		// Restores the time bar's recording color after a preview turned it green.
		timeBar.color = new Color(1.0f, 0.39f, 0.39f, 1.0f);
		recordIcon.gameObject.SetActive(true);
		playIcon.gameObject.SetActive(false);
		stopIcon.gameObject.SetActive(false);
		navigationBar.audioSettingsButton.SetActive(false);

		playbackButton.onClick.RemoveAllListeners();
		playbackButton.onClick.AddListener(OnClickRecord);
		StopAllCoroutines();
		StartCoroutine(SlideOutRect());
	}

	public void OnClickPreview()
	{
		isPreviewing = true;
		actionLabel.text = "STOP";
		actionLabel.color = Color.red;
		timeBar.color = Color.green;
		recorder.PlayBackRecording();
		recordIcon.gameObject.SetActive(false);
		playIcon.gameObject.SetActive(false);
		stopIcon.gameObject.SetActive(true);

		playbackButton.onClick.RemoveAllListeners();
		playbackButton.onClick.AddListener(OnClickStopPreview);
	}

	public void OnClickStopPreview()
	{
		isPreviewing = false;
		actionLabel.text = "PLAY";
		actionLabel.color = Color.green;
		recorder.StopPlayback();
		recordIcon.gameObject.SetActive(false);
		playIcon.gameObject.SetActive(true);
		stopIcon.gameObject.SetActive(false);

		playbackButton.onClick.RemoveAllListeners();
		playbackButton.onClick.AddListener(OnClickPreview);
	}

	public IEnumerator SlideInRect()
	{
        // Slides the left edge from xOffscreen to the mirror of the right inset. For example, an
        // offsetMax.x of -20 gives a final offsetMin.x of 20. The y value stays as read at the
        // start.
        float xOffset = -1.0f * controlRect.offsetMax.x;
        float yMin = controlRect.offsetMin.y;

		float i = 0;
		while(i < 1.0f)
		{
			controlRect.offsetMin = new Vector2(Mathf.Lerp(xOffscreen, xOffset, i), yMin);
			yield return null;

			i += step;
		}

		// The Lerp was last applied with i below 1, so the end value is set explicitly.
		controlRect.offsetMin = new Vector2(xOffset, yMin);
	}

	public IEnumerator SlideOutRect()
	{
        // Starts from the current left offset, so a slide-out continues from wherever the last
        // slide stopped.
        float xOffset = controlRect.offsetMin.x;
        float yMin = controlRect.offsetMin.y;

		float i = 0;
		while(i < 1.0f)
		{
			controlRect.offsetMin = new Vector2(Mathf.Lerp(xOffset, xOffscreen, i), yMin);
			yield return null;

			i += step;
		}

		controlRect.offsetMin = new Vector2(xOffscreen, yMin);
	}
}
