// Stands in for the Unity engine's audio: AudioClip holds its samples (Create/GetData/SetData, and
// WAV files read from bytes); AudioSource keeps play state and time against AudioSettings.dspTime
// (the real clock) but sends nothing to a device; Microphone records silence on the same clock.
using System;
using System.IO;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        float[] data = new float[0];
        int sampleCount;
        int channelCount = 1;
        int sampleRate = 44100;

        AudioClip()
        {
        }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            AudioClip clip = new AudioClip();
            clip.name = name;
            clip.sampleCount = Math.Max(0, lengthSamples);
            clip.channelCount = Math.Max(1, channels);
            clip.sampleRate = frequency;
            clip.data = new float[clip.sampleCount * clip.channelCount];
            return clip;
        }

        public float length { get { return sampleRate == 0 ? 0f : (float)sampleCount / sampleRate; } }
        public int samples { get { return sampleCount; } }
        public int channels { get { return channelCount; } }
        public int frequency { get { return sampleRate; } }

        // Fills the array with interleaved samples from the given sample frame on, wrapping at the end.
        public bool GetData(float[] target, int offsetSamples)
        {
            if (data.Length == 0)
                return false;
            int start = ((offsetSamples * channelCount) % data.Length + data.Length) % data.Length;
            for (int i = 0; i < target.Length; i++)
                target[i] = data[(start + i) % data.Length];
            return true;
        }

        // Writes interleaved samples from the given sample frame on, wrapping at the end.
        public bool SetData(float[] source, int offsetSamples)
        {
            if (data.Length == 0)
                return false;
            int start = ((offsetSamples * channelCount) % data.Length + data.Length) % data.Length;
            for (int i = 0; i < source.Length; i++)
                data[(start + i) % data.Length] = source[i];
            return true;
        }

        // A clip from the bytes of a file: PCM (8/16/24/32-bit) or float WAV; others give an empty clip.
        internal static AudioClip FromFileBytes(string name, byte[] bytes, AudioType type)
        {
            AudioClip clip = new AudioClip();
            clip.name = name ?? "";
            if (bytes == null || bytes.Length < 44 || bytes[0] != 'R' || bytes[1] != 'I' || bytes[2] != 'F' || bytes[3] != 'F')
                return clip;
            int pos = 12, format = 1, bits = 16;
            while (pos + 8 <= bytes.Length)
            {
                string id = System.Text.Encoding.ASCII.GetString(bytes, pos, 4);
                int len = BitConverter.ToInt32(bytes, pos + 4);
                int body = pos + 8;
                if (id == "fmt ")
                {
                    format = BitConverter.ToInt16(bytes, body);
                    clip.channelCount = Math.Max(1, (int)BitConverter.ToInt16(bytes, body + 2));
                    clip.sampleRate = BitConverter.ToInt32(bytes, body + 4);
                    bits = BitConverter.ToInt16(bytes, body + 14);
                }
                else if (id == "data")
                {
                    len = Math.Min(len, bytes.Length - body);
                    int bytesPer = bits / 8;
                    int count = len / bytesPer;
                    float[] samples = new float[count];
                    for (int i = 0; i < count; i++)
                    {
                        int o = body + i * bytesPer;
                        if (format == 3 && bits == 32)
                            samples[i] = BitConverter.ToSingle(bytes, o);
                        else if (bits == 8)
                            samples[i] = (bytes[o] - 128) / 128f;
                        else if (bits == 16)
                            samples[i] = BitConverter.ToInt16(bytes, o) / 32768f;
                        else if (bits == 24)
                            samples[i] = ((bytes[o] | (bytes[o + 1] << 8) | ((sbyte)bytes[o + 2] << 16))) / 8388608f;
                        else if (bits == 32)
                            samples[i] = BitConverter.ToInt32(bytes, o) / 2147483648f;
                    }
                    clip.data = samples;
                    clip.sampleCount = count / clip.channelCount;
                }
                pos = body + len + (len & 1);
            }
            return clip;
        }
    }

    public enum AudioType
    {
        UNKNOWN = 0,
        MPEG = 13,
        OGGVORBIS = 14,
        WAV = 20
    }

    public enum FFTWindow
    {
        Rectangular,
        Triangle,
        Hamming,
        Hanning,
        Blackman,
        BlackmanHarris
    }

    public sealed class AudioSettings
    {
        /// <summary>
        /// The DSP clock here is Time.realtimeSinceStartup, whereas Unity's dspTime is driven by
        /// the samples the audio system has processed.
        /// </summary>
        public static double dspTime { get { return Time.realtimeSinceStartup; } }
        public static int outputSampleRate { get; set; } = 44100;
    }

    public sealed class AudioSource : Behaviour
    {
        AudioClip audioClip;
        bool playing;
        bool paused;
        double startDsp;
        float startOffset;
        float pausedAt;

        public AudioClip clip
        {
            get { return audioClip; }
            set
            {
                audioClip = value;
                playing = false;
            }
        }

        public bool loop { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool mute { get; set; }
        public UnityEngine.Audio.AudioMixerGroup outputAudioMixerGroup { get; set; }

        float Elapsed
        {
            get
            {
                if (paused)
                    return pausedAt;
                double now = AudioSettings.dspTime;
                // The absolute value of pitch is used, so a negative pitch still moves time
                // forward here; in Unity a negative pitch plays the clip in reverse.
                return now < startDsp ? startOffset : (float)(now - startDsp) * Math.Abs(pitch) + startOffset;
            }
        }

        public bool isPlaying
        {
            get
            {
                if (!playing || paused || audioClip == null)
                    return false;
                if (AudioSettings.dspTime < startDsp)
                    return true;
                return loop || Elapsed < audioClip.length;
            }
        }

        public float time
        {
            get
            {
                if (audioClip == null || audioClip.length <= 0f || !playing)
                    return 0f;
                float e = Elapsed;
                return loop ? e % audioClip.length : Math.Min(e, audioClip.length);
            }
            set
            {
                startOffset = value;
                pausedAt = value;
                startDsp = AudioSettings.dspTime;
            }
        }

        public int timeSamples
        {
            get { return audioClip == null ? 0 : (int)(time * audioClip.frequency); }
            set { time = audioClip == null ? 0f : (float)value / audioClip.frequency; }
        }

        public void Play()
        {
            PlayScheduled(AudioSettings.dspTime);
        }

        public void PlayScheduled(double dspTime)
        {
            playing = true;
            paused = false;
            startDsp = dspTime;
            startOffset = 0f;
        }

        public void Stop()
        {
            playing = false;
            paused = false;
        }

        public void Pause()
        {
            if (!playing || paused)
                return;
            pausedAt = Elapsed;
            paused = true;
        }

        public void UnPause()
        {
            if (!paused)
                return;
            paused = false;
            startOffset = pausedAt;
            startDsp = AudioSettings.dspTime;
        }

        // Nothing is played, so the spectrum is silent.
        public void GetSpectrumData(float[] samples, int channel, FFTWindow window)
        {
            // The array length is not checked here; Unity requires a power of two from 64 to 8192.
            Array.Clear(samples, 0, samples.Length);
        }
    }

    // One microphone is attached; it hears silence. A recording is a clip of the asked length whose
    // write position follows the real clock (as AudioSource's playback does) from Start on, up to the
    // clip's end (round and round when looping), until End.
    public sealed class Microphone
    {
        const string DeviceName = "Microphone";
        static AudioClip recording;
        static bool looping;
        static double startedAt;

        public static string[] devices { get { return new string[] { DeviceName }; } }

        public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
        {
            if (lengthSec <= 0 || frequency <= 0)
            {
                Debug.LogError("Microphone: a recording needs a length and a frequency");
                return null;
            }
            recording = AudioClip.Create("Microphone", lengthSec * frequency, 1, frequency, false);
            looping = loop;
            startedAt = AudioSettings.dspTime;
            return recording;
        }

        public static void End(string deviceName)
        {
            recording = null;
        }

        public static bool IsRecording(string deviceName)
        {
            return recording != null && (looping || Elapsed() < recording.samples);
        }

        public static int GetPosition(string deviceName)
        {
            if (recording == null)
                return 0;
            long elapsed = Elapsed();
            return (int)(looping ? elapsed % recording.samples : Math.Min(elapsed, recording.samples));
        }

        static long Elapsed()
        {
            return (long)((AudioSettings.dspTime - startedAt) * recording.frequency);
        }

        public static void GetDeviceCaps(string deviceName, out int minFreq, out int maxFreq)
        {
            // Any frequency.
            minFreq = 0;
            maxFreq = 0;
        }
    }
}
