/*
 * Recording step of the rap flow. SetupScreen asks for microphone permission if it is missing,
 * shows the selected beat and resets the recording controls. OnClickNext stops playback and saves
 * the take before the navigation advances, and hiding the screen stops any recording.
 */
using UnityEngine;
using UnityEngine.UI;
using static Zenmetor.Plugins.AJavaTools;

public class RecordBeatScreen : MonoBehaviour {

    public RecordingControls controls;
    public RapBeatOption infoDisplay;
    public MicrophoneRecorder recorder;
    public RealRapsNavigation navBar;


    // Use this for initialization
    private void Start ()
    {
	}

	// Update is called once per frame
	private void Update ()
    {
    }

    public void OnClickNext()
    {
        recorder.StopPlayback();
        recorder.SaveLastRecording();
    }

    public void SetupScreen()
    {

		if (!Permissions.HasPermission ("android.permission.RECORD_AUDIO")) 
		{
			Permissions.RequestPermissions(new string[]{"android.permission.RECORD_AUDIO"}, "Microphone Permission Needed", "We need the microphone permission to record your own raps", string.Empty);
		}

        navBar.backButton.interactable = true;
        navBar.audioSettingsButton.SetActive (false);
        // Requires RapBeatOption.selectedOption to be set; passing its sprite keeps Setup from
        // starting a thumbnail load.
        infoDisplay.Setup(RapBeatOption.selectedOption.beatInfo, RapBeatOption.selectedOption.beatIcon.sprite);
        controls.OnClickTryAgain();
    }

    private void OnDisable()
    {
        recorder.StopRecording();
    }
}
