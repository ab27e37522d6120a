using System;
using UnityEngine;
using System.IO;


public static class OGGUtils
{
    private const int HEADER_SIZE = 44;

    private static void EncodeUnityClipToOGG(float[] unitySample, int unitySampleLength, string finalPath)
    {
        Debug.Log ("encoding");
    }

    public static bool SaveOGG(string filename, AudioClip clip)
    {

        // Appends ".ogg" unless it is already present, ignoring case. "rap" becomes "rap.ogg" and
        // "rap.OGG" is kept as is.
        if (!filename.ToLower().EndsWith(".ogg"))
        {
            filename += ".ogg";
        }

        // A filename containing folders produces a subdirectory, which is created below.
        string filepath = Path.Combine(StarGameManager.Instance.persistentDataPath, filename);

        // Make sure directory exists if user is saving to sub dir.
        Directory.CreateDirectory(Path.GetDirectoryName(filepath));
        float[] data = new float[clip.samples * clip.channels];
        
        // Get float data from clip
        clip.GetData(data, 0);

        EncodeUnityClipToOGG(data, data.Length, filepath);

        return true;
    }

    private static int DecodeFromOGG(float[] buffer, string oggFilePath)
    {
        return 0;
    }

    private static int GetUncompressedSampleSize(string oggFilePath)
    {
        return 0;
    }

    /// <summary>
    /// Loads the OGG File and convert it into a UnityEngine's AudioClip
    /// @see https://docs.unity3d.com/ScriptReference/AudioClip.Create.html
    /// </summary>
    /// <returns>The OGG.</returns>
    /// <param name="oggFilePath">Ogg file path.</param>
    public static AudioClip LoadOGG(string oggFilePath)
    {
        int bufferLengthInSamples = GetUncompressedSampleSize(oggFilePath);
        // Returns null when the size lookup reports -1.
        if (bufferLengthInSamples == -1)
            return null;

        float[] bufferArray = new float[bufferLengthInSamples];

        int sampleBytesDecompressed = DecodeFromOGG(bufferArray, oggFilePath);

        // Creates a stereo, 44100 Hz, non-streamed clip sized from the decode result. SetData then
        // fills it from the buffer start.
        AudioClip oggClip = AudioClip.Create("audioTrack", sampleBytesDecompressed, 2, 44100, false);

        oggClip.SetData(bufferArray, 0);

        return oggClip;
    }
}
