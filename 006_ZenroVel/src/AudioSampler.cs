/*
 * Samples the stereo spectrum of the attached AudioSource each frame and keeps the peak magnitude
 * overall and in three frequency bands in public fields for other components to read. Play, Stop
 * and AdvanceToTime drive the same AudioSource that Awake looks up, so none of them may run before
 * Awake.
 */
using UnityEngine;

// Calculates power and peak metering
[RequireComponent(typeof(AudioSource))]
public class AudioSampler : MonoBehaviour
{
    /// <summary>
    /// Unity's GetSpectrumData expects this length to be a power of two from 64 to 8192.
    /// </summary>
    public int numSamples = 128;    // number of samples a single channel contains
    public FFTWindow fftwindow;
    public float maxBlendRate = 0.05f;
    public float decayBlendRate = 0.05f;

    private float[] numberleft;
    private float[] numberright;

    public float rawMax;
    public float rawMaxLow;
    public float rawMaxMid;
    public float rawMaxHigh;
    
    private AudioSource audioSource;
    public AudioClip clip
    {
        get
        {
            return audioSource != null ? audioSource.clip : null;
        }
    }

    /// <summary>
    /// Start times past the clip length are wrapped back into range, e.g. 25 s on a 10 s clip
    /// starts at 5 s; a time exactly equal to the length is kept as is.
    /// </summary>
    public void Play(float startTime = 0.0f)
    {
        while (startTime > audioSource.clip.length) startTime -= audioSource.clip.length; // looping
        audioSource.Stop();
        audioSource.time = startTime;
        audioSource.Play();
    }

    public void Stop()
    {
        audioSource.Stop();
    }

    public void AdvanceToTime(float time)
    {
        audioSource.time = time;
    }

    void Awake()
    {
        audioSource = GetComponent<AudioSource>();
    }

    void Update()
    {
        float[] left = new float[numSamples];
        audioSource.GetSpectrumData(left, 0, fftwindow);

        float[] right = new float[numSamples];
        audioSource.GetSpectrumData(right, 1, fftwindow);

        float max = 0f;
        float maxLow = 0f;
        float maxMid = 0f;
        float maxHigh = 0f;
        for (int i = 0; i < numSamples; i++)
        {
            if (float.IsInfinity(left[i] * 30f) || float.IsNaN(left[i] * 30f)) continue;

            int nyquistFrequency = AudioSettings.outputSampleRate / 2;
            float frequencyResolution = (float)nyquistFrequency / numSamples;
            float frequency = i * frequencyResolution;

            // Bins are spaced by half the output rate divided by numSamples: at 48000 Hz with 128
            // bins each is 187.5 Hz, so bin 1 is low, bin 32 (6000 Hz) is still mid and bin 33
            // (6187.5 Hz) is high.
            if (frequency > 6000f) maxHigh = Mathf.Max(maxHigh, Mathf.Abs(left[i]), Mathf.Abs(right[i]));
            else if (frequency > 260f) maxMid = Mathf.Max(maxMid, Mathf.Abs(left[i]), Mathf.Abs(right[i]));
            else maxLow = Mathf.Max(maxLow, Mathf.Abs(left[i]), Mathf.Abs(right[i]));

            max = Mathf.Max(max, Mathf.Abs(left[i]), Mathf.Abs(right[i]));
        }
        rawMax = max;
        rawMaxLow = maxLow;
        rawMaxMid = maxMid;
        rawMaxHigh = maxHigh;
    }
}
