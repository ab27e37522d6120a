/*
 * Records the microphone over a scheduled beat, keeps track of where the vocal starts relative to
 * that beat, and merges the two into one playback clip. PlayIntroLoop loops the intro, and
 * PrepareToPlayBackgroundTrack schedules the beat to follow it. When the beat starts playing,
 * Update records the alignment point, which StopRecording and MergeBackgroundTrackWithRecording
 * rely on. The merge also reads the offset and mix values from gtVariableTable, which
 * AudioSettingsWindow edits. Update also feeds the static micVolume level meter from the
 * microphone or from playback.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using pellaNo;

public class MicrophoneRecorder : MonoBehaviour
{
    public AudioSource introSrc;
    public AudioSource playbackSrc;

    public Image rapIcon;

    private string micName;
    private AudioClip recordedClip;
    /// <summary>
    /// Microphone sample position that lines up with sample 0 of the beat, set once by Update after
    /// scheduling.
    /// </summary>
    private int recordingStartPosition;
    /// <summary>
    /// Set by PrepareToPlayBackgroundTrack and cleared once the alignment point is captured.
    /// </summary>
    private bool markOffset;
    private readonly string saveFilename = "recorded_rap";

    public int sampleWindowSize = 128;
    /// <summary>
    /// Peak level of the latest window, shared statically with other readers. It is 0 when neither
    /// the microphone nor playback is active.
    /// </summary>
    public static float micVolume = 0;

    /// <summary>
    /// Size of the microphone buffer in samples. Update stops recording 400 samples before this is
    /// reached.
    /// </summary>
    private int maxSamples;
    public float recordedPlaybackDelay = 1.0f;
    /// <summary>
    /// Length of the vocal in samples past its aligned start, passed to the merge.
    /// </summary>
    private int stopPosition;

    /// <summary>
    /// Length of the merged track in whole seconds, after truncation.
    /// </summary>
    private long recordedLength;

    public AudioMergeType mergeType;
    public int sampleOffset;

    /// <summary>
    /// Writes the default merge type, vocal weight and offset. Start calls it when no vocal weight
    /// has been stored yet.
    /// </summary>
    public static void ResetMixSettingsToDefault()
    {
        pellaNo.gtVariableTable.SetValue("mergetype", (int)AudioMergeType.BASELAYERFADEBACK);
        pellaNo.gtVariableTable.SetValue("vocalweight", APluginManager.VocalWeight);
        pellaNo.gtVariableTable.SetValue("offset", APluginManager.Offset);
    }

    // Use this for initialization
    void Start ()
    {
        if (StarGameManager.Instance != null)
        {
            StarMusicManager musicManager = StarGameManager.Instance.GetComponent<StarMusicManager>();
            if (musicManager != null)
            {
                musicManager.FadeOutMusic();
            }
        }

        if (StarSFXManager.Instance != null)
        {
            StarSFXManager.Instance.StopEventSFX();
        }

        if (!gtVariableTable.ValueExists("vocalweight"))
        {
            ResetMixSettingsToDefault();
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Microphone.IsRecording(micName))
        {
            micVolume = MicrophoneLevelMax();

            // if record buffer gets too full stop it
            if (Microphone.GetPosition(micName) > (maxSamples - 400))
            {
                StopRecording();
            }
        }
        else if (playbackSrc.isPlaying)
        {
            micVolume = AudioSourceLevelMax();
        }
        else
        {
            micVolume = 0.0f;
        }

        // Captures the alignment on the first frame the scheduled beat has advanced, e.g. with the
        // microphone at 90000 and the beat at 2000, the start position is 88000.
        if (markOffset && playbackSrc.timeSamples > 0)
        {
            recordingStartPosition = Microphone.GetPosition(micName) - playbackSrc.timeSamples;
            markOffset = false;
        }
    }

    public void DeleteRecordedClip()
    {
        if (recordedClip != null)
        {
            Destroy(recordedClip);
        }

        // Only a clip named "mixtrack" is destroyed, so a beat clip assigned by
        // PrepareToPlayBackgroundTrack is left alone unless it carries that name.
        if (playbackSrc.clip != null && playbackSrc.clip.name == "mixtrack")
        {
            Destroy(playbackSrc.clip);
        }
    }

    public void PlayIntroLoop()
    {
        playbackSrc.Stop();
        introSrc.Stop();
        introSrc.loop = true;
        introSrc.clip = SelectBeatScreen.selectedIntro;
        introSrc.Play();
    }

    public void PrepareToPlayBackgroundTrack()
    {
        playbackSrc.Stop();
        playbackSrc.loop = false;
        playbackSrc.clip = SelectBeatScreen.selectedBeat;
        // Schedules the beat on the DSP clock for the moment the intro finishes its current pass,
        // e.g. an 8 s intro at 3 s starts the beat 5 s from now.
        playbackSrc.PlayScheduled(AudioSettings.dspTime + (introSrc.clip.length - introSrc.time));
        markOffset = true;
    }

    public void StartRecording()
    {
        // MicSettings is a class, so the writes below change the static settings shared with
        // MicrophoneSettingsUI.
        MicrophoneSettingsUI.MicSettings settings = MicrophoneSettingsUI.micSettings;

        if (string.IsNullOrEmpty(micName) || !Microphone.IsRecording(micName))
        {
            micName = settings.deviceName;
        }
        settings.sampleRate = SelectBeatScreen.selectedBeat.frequency;
        // The buffer covers the beat plus the intro, truncated, e.g. 120.5 + 8.2 gives 128 s. At
        // 44100 Hz, maxSamples is then 5644800.
        settings.length_sec = (int) (SelectBeatScreen.selectedBeat.length + SelectBeatScreen.selectedIntro.length);
            
        if (!Microphone.IsRecording(micName))
        {
            maxSamples = settings.length_sec * settings.sampleRate;

            recordedClip = Microphone.Start(settings.deviceName, false, settings.length_sec, settings.sampleRate);
        }
        
        Debug.Log("Microphone Recording has Started");
    }

    public void StopRecording()
    {
        playbackSrc.Stop();
        if (Microphone.IsRecording(micName))
        {
            // Measures from the aligned start plus the stored offset, e.g. position 500000, start
            // 88000 and offset 2000 give 410000.
            stopPosition = Microphone.GetPosition(micName) - (recordingStartPosition + sampleOffset);
            Microphone.End(micName);

            MergeBackgroundTrackWithRecording();
            Debug.Log("Microphone Recording has Stopped");
        }
        else
        {
            Debug.LogError("No active microphone to stop");
        }
    }

    public void PlayBackRecording()
    {
        if (playbackSrc != null)
        {
            playbackSrc.Play();
        }
        else
        {
            Debug.LogError("No recorded clip to play back");
        }
    }

    public void StopPlayback()
    {
        if (introSrc != null)
        {
            introSrc.Stop();
        }
        if (playbackSrc != null)
        {
            playbackSrc.Stop();
        }
        else
        {
            Debug.LogError("No recorded clip to stop playback");
        }
    }

    public void SaveLastRecording()
    {
        StarAnalyticsEvents.RapsRecordedEvent((int) playbackSrc.clip.length);
        SavWav.Save(saveFilename, playbackSrc.clip);
    }
    
    public void MergeBackgroundTrackWithRecording()
    {
        sampleOffset = gtVariableTable.GetValue("offset");
        // Combines the beat and the vocal. The vocal starts at its aligned position shifted by the
        // stored offset and runs for stopPosition samples.
        AudioClip mergedTrack = AudioTools.CombineAudioClips(SelectBeatScreen.selectedBeat, recordedClip, mergeType, recordingStartPosition + sampleOffset, stopPosition);
        playbackSrc.clip = mergedTrack;
        recordedLength = (long)(mergedTrack.length);
        StarAnalyticsEvents.RapsRecordedEvent((int) recordedLength);
    }

    public void UploadTrack(string rapTitle, Sprite rapSprite)
    {
        long beatLength = (long)(SelectBeatScreen.selectedBeat.length);
        string beatName = SelectBeatScreen.selectedBeat.name;
        // The coroutine runs on the game manager's object, so it keeps going if this object is
        // deactivated.
        StarGameManager.Instance.StartCoroutine (UploadTrackToS3 (saveFilename, rapTitle, rapSprite, beatName, recordedLength));
    }

    public IEnumerator UploadTrackToS3(string filename, string rapTitle, Sprite rapThumbnail, string beatName, long rapLength)
    {
        StarUploadRealRapProcess.InProgress = true;
        string fileExt = ".wav";
        // Reads the file named by saveFilename from persistentDataPath. SaveLastRecording passes
        // that same name to SavWav.Save.
        WWW loadAudio = new WWW ("file://" + StarGameManager.Instance.persistentDataPath + "/" + filename + fileExt);
        yield return loadAudio;

        StarUploadRealRapProcess.UploadRealRap (rapTitle, loadAudio, rapThumbnail, beatName, rapLength);
    }

    private float MicrophoneLevelMax()
    {
        float levelMax = 0;
        float[] waveData = new float[sampleWindowSize];
        // Ends the window one sample before the write position. For example, with a window of 128
        // and the position at 100, the result is -29, so the method returns 0.
        int micPosition = Microphone.GetPosition(null) - (sampleWindowSize + 1); // null means the first microphone
        if (micPosition < 0) { return 0; }
        recordedClip.GetData(waveData, micPosition);
        for (int i = 0; i < sampleWindowSize; ++i)
        {
            float wavePeak = Mathf.Abs(waveData[i]);
            if (levelMax < wavePeak)
            {
                levelMax = wavePeak;
            }
        }
        return levelMax;
    }

    /// <summary>
    /// Works the same way as MicrophoneLevelMax, but reads the window that ends just before the
    /// playback position of the current clip.
    /// </summary>
    private float AudioSourceLevelMax()
    {
        if (playbackSrc == null || playbackSrc.clip == null)
        {
            return 0;
        }

        float levelMax = 0;
        float[] waveData = new float[sampleWindowSize];
        int tPos = playbackSrc.timeSamples - (sampleWindowSize + 1);
        if (tPos < 0) { return 0; }
        playbackSrc.clip.GetData(waveData, tPos);
        for (int i = 0; i < sampleWindowSize; ++i)
        {
            float wavePeak = Mathf.Abs(waveData[i]);
            if (levelMax < wavePeak)
            {
                levelMax = wavePeak;
            }
        }
        return levelMax;
    }
}
