/*
 * Wires the audio sampler, music settings and theme into the player in Awake, before any Start
 * runs. In Start it shows the foreground camera's render texture in every listed RawImage and can
 * load and play the saved video right away.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LyricVideoSceneConfig : MonoBehaviour
{
    public LyricVideo player;
    public AudioSampler audioSampler;
    public LyricVideoMusicSettings musicSettings;
    public LyricVideoTheme theme;
    public bool playOnStart;
    public List<RawImage> videoDestination = new List<RawImage>();

    void Awake()
    {
        player.audioSampler = audioSampler;
        player.musicSettings = musicSettings;
        player.theme = theme;
    }

    void Start()
    {
        foreach (RawImage i in videoDestination)
        {
            // Null list entries are skipped.
            if (i != null)
            {
                i.texture = player.foregroundCamera.targetTexture;
            }
        }

        if (playOnStart)
        {
            player.Load(LyricVideoData.TestPath);
            player.Play();
        }
    }
}
