using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;

public class LyricVideo : MonoBehaviour
{
    #region properties

    public LyricVideoTheme theme;
    public AudioSampler audioSampler;
    public LyricVideoMusicSettings musicSettings;
    public WordScript wordScript;
    public LyricVideoWord wordObject;
    public Camera backgroundCamera;
    public Camera foregroundCamera;
    public GameObject foreground;
    public Transform stickerParent;
    public bool editing;
    public List<GameObject> stickerPrefabs = new List<GameObject>();

    public LyricVideoData data { get; private set; }
    public IEnumerable<LyricVideoSticker> AllStickers
    {
        // Yields the live stickers one at a time, so callers can walk them but cannot add to or
        // remove from the list.
        get
        {
            foreach (LyricVideoSticker s in stickers) yield return s;
        }
    }
    private bool running;
    private bool looping;
    private float startTime;
    private float endTime;
    private List<LyricVideoSticker> stickers = new List<LyricVideoSticker>();
    #endregion

    #region public methods

    public bool Load(string path)
    {
        if (File.Exists(path))
        {
            data = LyricVideoData.Load(path);
            return data != null;
        }
        return false;
    }

    public void LoadDefault()
    {
        // The bundled default is loaded and then written to the test path, so a later Load of that
        // path finds a file.
        TextAsset defaultData = StarResources.Load<TextAsset>("LyricVideo/defaultRap", string.Empty);
        data = LyricVideoData.LoadFromString(defaultData.text);
        if(data != null)
            data.Save(LyricVideoData.TestPath);
    }

    public void Play()
    {
        Play(0f, data.LineSetting(3).endTime, false);
    }

    public void PlayLoopLine(int lineIndex)
    {
        LyricVideoData.LineSettings settings = data.LineSetting(lineIndex);
        Play(settings.startTime, settings.endTime, true);
    }

    private void Play(float start, float end, bool loop)
    {
        startTime = start;
        // Keeps the range at least 0.1 s long, so a line whose end time is not after its start,
        // such as the defaults of 0 and 0, still plays a 0.1 s span.
        endTime = Mathf.Max(start + 0.1f, end);
        looping = loop;
        running = true;
        backgroundCamera.enabled = true;
        foreground.SetActive(true);
        audioSampler.Play(startTime);
        if (data != null)
        {
            wordScript.LoadAndStart(data);
            wordScript.AdvanceToTime(startTime);
        }
        else if (wordObject != null)
        {
            wordObject.SetBackground(backgroundCamera.targetTexture);
        }
        UpdateStickers();
    }

    public void Stop()
    {
        backgroundCamera.enabled = false;
        foreground.SetActive(false);
        audioSampler.Stop();
        running = false;
        looping = false;
    }

    public LyricVideoSticker CreateSticker(string stickerName)
    {
        GameObject stickerPrefab = stickerPrefabs.Find((GameObject s) =>
        {
            return s.name == stickerName;
        });

        if (stickerPrefab != null)
        {
            GameObject sticker = GameObject.Instantiate(stickerPrefab);
            sticker.transform.SetParent(this.stickerParent);

            LyricVideoSticker lvs = sticker.GetComponent<LyricVideoSticker>();
            this.stickers.Add(lvs);

            return lvs;
        }

        return null;
    }

    public LyricVideoSticker CreateSticker(LyricVideoData.Sticker stickerData)
    {
        LyricVideoSticker lvs = CreateSticker(stickerData.stickerName);
        lvs.data = stickerData;
        lvs.SetNormalizedPosition(stickerData.position);
        lvs.SetRotation(stickerData.degrees);
        lvs.SetScale(stickerData.scale);

        return lvs;
    }

    public void RemoveSticker(LyricVideoSticker sticker)
    {
        this.stickers.Remove(sticker);
        UnityEngine.Object.Destroy(sticker.gameObject);
    }

    void Awake()
    {
    }

    void Update()
    {
        if (!running) return;

        float time = wordScript.CurrentTime + Time.deltaTime;
        // Looping restarts audio and words together at startTime once the next frame would reach
        // endTime; without looping this check never fires and the words keep advancing.
        if (time >= endTime && looping)
        {
            Play(startTime, endTime, looping);
        }
        else
        {
            wordScript.Advance(Time.deltaTime);
        }

        UpdateStickers();

        LyricVideoInputs inputs = CollectInputs();

        if (musicSettings != null)
            musicSettings.ApplySettings(inputs);
        if (theme != null)
        {
            int currLine = wordScript.CurrentLine;
            if (currLine >= 0)
            {
                LyricVideoData.LineSettings settings = data.LineSetting(currLine);
                theme.SetHueOffset(settings.hueOffset);
                theme.SetIntensityOffset(settings.intensityOffset);
            }

            theme.SyncInputs(inputs);
        }
    }

    private void UpdateStickers()
    {
        int line = wordScript.CurrentLine;
        LyricVideoData.LineSettings lineSettings = data.LineSetting(line);
        float time = wordScript.CurrentTime;
        // Seconds since the current line began and seconds left until it ends, used to time the
        // half-second in and out animations.
        float inTime = time - lineSettings.startTime;
        float outTime = lineSettings.endTime - wordScript.CurrentTime;

        // remove inactive stickers
        int si = 0;
        // The index advances only when a sticker is kept, because RemoveSticker shrinks the list
        // and shifts the next sticker into the same slot.
        while (si < stickers.Count)
        {
            LyricVideoSticker s = stickers[si];
            if (s.data.lineIndex != line) RemoveSticker(s);
            else si++;
        }

        // create any that should be present in this line
        foreach (LyricVideoData.Sticker stickerData in data.stickers)
        {
            if (stickerData.lineIndex != line) continue;
            // Stickers appear only from the line's start time until the playback end time.
            if (time < lineSettings.startTime || time >= endTime) continue;

            LyricVideoSticker s = stickers.Find((LyricVideoSticker s_temp) =>
            {
                return s_temp.data.id == stickerData.id;
            });
            if (s == null)
            {
                s = CreateSticker(stickerData);
                if (running && !editing)
                {
                    s.AnimateIn(-1f);
                }
            }

            if (running && !editing && !s.animating)
            {
                // Example: 0.2 s into a line calls AnimateIn(0.3), and 0.4 s before its end calls
                // AnimateOut(0.4); nothing new is started while a sticker is already animating.
                if (inTime < .5f) s.AnimateIn(.5f - inTime);
                else if (outTime <= .5f) s.AnimateOut(outTime);
            }
        }
    }

    private LyricVideoInputs CollectInputs()
    {
        LyricVideoInputs inputs = new LyricVideoInputs();

        if (audioSampler != null)
        {
            inputs.strengthLow = audioSampler.rawMaxLow;
            inputs.strengthMid = audioSampler.rawMaxMid;
            inputs.strengthHigh = audioSampler.rawMaxHigh;
        }

        return inputs;
    }

    #endregion
}
