/*
 * Provides a mix settings window that edits the vocal weight and the vocal offset stored in
 * gtVariableTable, then remixes the recording through MicrophoneRecorder. OnEnable takes a
 * snapshot of both values and registers CancelChanges with the back key stack. CancelChanges
 * writes the snapshot back, and SaveChanges writes the slider values; both then remix and close
 * the window. A preview writes the slider values, remixes and plays the result. Update resets the
 * preview button once playback ends on its own.
 */
using UnityEngine;
using UnityEngine.UI;
using pellaNo;

public class AudioSettingsWindow : MonoBehaviour {
    public Slider vocalVolumeSlider;
    public Slider offsetSlider;
    public GameObject stopIcon;
    public GameObject playIcon;
    public Text previewButtonText;
    
    public MicrophoneRecorder recorder;
    public int volumeIncrement;
    public float offsetIncrement;

    /// <summary>
    /// Snapshot values that CancelChanges restores. The offset is kept in samples, as it is stored
    /// in the table.
    /// </summary>
    private int initialVocalVal;
    private int initialOffsetVal;
    private bool isPreviewing;
    private readonly int sampleRate = 44100;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (isPreviewing && !recorder.playbackSrc.isPlaying)
        {
            StopPreview();
        }
	}

    /// <summary>
    /// Turns a stored sample offset into seconds for the slider, e.g. 22050 samples / 44100 = 0.5
    /// s.
    /// </summary>
    private float convertSamplesToSeconds(int samples)
    {
        return (float)samples / sampleRate;
    }

    /// <summary>
    /// The cast truncates, e.g. 0.25 s × 44100 = 11025 samples, and 0.00001 s gives 0.
    /// </summary>
    private int convertSecondsToSamples(float seconds)
    {
        return (int)(seconds * sampleRate);
    }

    /// <summary>
    /// Runs each time the window is shown, and ResetToDefault also calls it, so the snapshot is
    /// always taken from the table's current values.
    /// </summary>
    public void OnEnable()
    {
        initialVocalVal = gtVariableTable.GetValue("vocalweight");
        initialOffsetVal = gtVariableTable.GetValue("offset");
        vocalVolumeSlider.value = initialVocalVal;
        offsetSlider.value = convertSamplesToSeconds(initialOffsetVal);
        recorder.StopPlayback();

        BackKeyManager.Instance.AddToStack(this.gameObject, new System.Action(CancelChanges));
    }

    public void CancelChanges()
    {
        gtVariableTable.SetValue("vocalweight", initialVocalVal);
        gtVariableTable.SetValue("offset", initialOffsetVal);
        // A preview may already have merged the track with edited values, so the mix is rebuilt
        // from the restored ones.
        recorder.MergeBackgroundTrackWithRecording();
        closeWindow();
        BackKeyManager.Instance.RemoveFromStack(this.gameObject);
    }

    public void SaveChanges()
    {
        gtVariableTable.SetValue("offset", convertSecondsToSamples(offsetSlider.value));
        gtVariableTable.SetValue("vocalweight", (int)vocalVolumeSlider.value);
        recorder.MergeBackgroundTrackWithRecording();
        closeWindow();
    }

    /// <summary>
    /// Toggles playback. Starting a preview first writes the slider values, so the mix reflects
    /// what the user sees.
    /// </summary>
    public void ReMixAndPreview()
    {
        if(isPreviewing)
        {
            StopPreview();
        }
        else
        {
            ApplySettings();
            MergeTracksAndStartPreview();
        }
    }

    private void StopPreview()
    {
        isPreviewing = false;
        playIcon.SetActive(true);
        stopIcon.SetActive(false);
        previewButtonText.text = "PREVIEW";
        recorder.StopPlayback();
    }

    private void ApplySettings()
    {
        gtVariableTable.SetValue("offset", convertSecondsToSamples(offsetSlider.value));
        gtVariableTable.SetValue("vocalweight", (int)vocalVolumeSlider.value);
    }

    private void MergeTracksAndStartPreview()
    {
        recorder.MergeBackgroundTrackWithRecording();
        recorder.PlayBackRecording();
        
        isPreviewing = true;
        playIcon.SetActive(false);
        stopIcon.SetActive(true);
        previewButtonText.text = "STOP";
    }

    /// <summary>
    /// OnEnable then reloads the sliders and snapshots the defaults, so a later cancel keeps the
    /// defaults. It also calls AddToStack again.
    /// </summary>
    public void ResetToDefault()
    {
        MicrophoneRecorder.ResetMixSettingsToDefault();
        OnEnable();
    }

    /// <summary>
    /// Stops any preview so the audio that is playing never lags behind the edited sliders.
    /// </summary>
    public void OnSliderValueChanged()
    {
        StopPreview();
    }

    private void closeWindow()
    {
        gameObject.SetActive(false);
        LoudnessVizualizer.enableEQ = false;
    }

    /// <summary>
    /// Steps the offset by offsetIncrement seconds. Slider clamps the result to its own range.
    /// </summary>
    public void MoveOffset(bool moveRight)
    {
        offsetSlider.value = offsetSlider.value + (moveRight ? offsetIncrement : -offsetIncrement);
    }

    public void MoveVolume(bool moveRight)
    {
        vocalVolumeSlider.value = vocalVolumeSlider.value + (moveRight ? volumeIncrement : -volumeIncrement);
    }
}
