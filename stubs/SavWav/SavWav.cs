// Stands in for SavWav (the community script that saves an AudioClip to disk): writes the clip's
// samples as a 16-bit PCM WAV file under Application.persistentDataPath.
using System;
using System.IO;
using System.Text;
using UnityEngine;

public static class SavWav
{
    /// <summary>
    /// Writes filename (".wav" added when missing) under Application.persistentDataPath, making
    /// the folders it needs. Samples are clamped to -1..1.
    /// </summary>
    public static bool Save(string filename, AudioClip clip)
    {
        if (!filename.ToLower().EndsWith(".wav"))
            filename += ".wav";
        string filepath = Path.Combine(Application.persistentDataPath, filename);
        Directory.CreateDirectory(Path.GetDirectoryName(filepath));

        float[] samples = new float[clip.samples * clip.channels];
        clip.GetData(samples, 0);
        int dataSize = samples.Length * 2;

        using (BinaryWriter writer = new BinaryWriter(File.Create(filepath)))
        {
            writer.Write(Encoding.ASCII.GetBytes("RIFF"));
            writer.Write(36 + dataSize);
            writer.Write(Encoding.ASCII.GetBytes("WAVE"));
            writer.Write(Encoding.ASCII.GetBytes("fmt "));
            writer.Write(16);
            writer.Write((short)1);
            writer.Write((short)clip.channels);
            writer.Write(clip.frequency);
            writer.Write(clip.frequency * clip.channels * 2);
            writer.Write((short)(clip.channels * 2));
            writer.Write((short)16);
            writer.Write(Encoding.ASCII.GetBytes("data"));
            writer.Write(dataSize);
            foreach (float sample in samples)
                writer.Write((short)(Math.Max(-1f, Math.Min(1f, sample)) * short.MaxValue));
        }
        return true;
    }
}
