/*
 * Runs a line-by-line editor for the lyric video: it pauses game music, loads the saved test data
 * into the player, loops the chosen line, and lets UI controls change that line's settings and
 * stickers. lineSettings refers to the same LineSettings object held in the player's data, so
 * every edit goes straight into what the autosave in Update writes each second. Each sticker on
 * screen gets an interactable overlay in the preview area, and this class keeps stickers and
 * overlays in step when they are added, selected or removed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using pellaNo;
using pellaNo.Manager;

public class LyricVideoCreatorMock : MonoBehaviour
{
    public LyricVideo player;
    public LyricVideoPreviewInteractable previewArea;
    public Button backgroundTabButton;
    public Slider backgroundHueSlider;
    public Slider backgroundIntensitySlider;
    public Slider fontHueSlider;
    public Slider fontSaturationSlider;
    public GameObject stickerInteractablePrefab;

    private int activeLine;
    private bool editingLine;
    private float saveTimer = 1f;
    private LyricVideoData.LineSettings lineSettings;
    private List<LyricVideoStickerInteractable> interactables = new List<LyricVideoStickerInteractable>();

    void Start()
    {
        if (gtGameManager.instance != null)
        {
            StarMusicManager musicManager = gtGameManager.instance.GetComponent<StarMusicManager>();
            if (musicManager != null) musicManager.isPaused = true;   //Pause the game music while we are in the lyric video editor
        }

        // A press on empty preview space deselects every sticker; only the font hue slider uses a
        // change event, while the background sliders are read in Update.
        previewArea.onPointerDown += OnPointerDownPreviewArea;
        fontHueSlider.onValueChanged.AddListener(OnTextSliderChanged);
        backgroundTabButton.onClick.Invoke();
        player.Load(LyricVideoData.TestPath);
        // activeLine starts at 0, so the editor opens on the first line.
        EditLine(activeLine);
    }

    void OnDestroy()
    {
        if (gtGameManager.instance != null)
        {
            StarMusicManager musicManager = gtGameManager.instance.GetComponent<StarMusicManager>();
            if (musicManager != null) musicManager.isPaused = false;
        }
    }

    public void Publish()
    {
        // The user's video is complete or published
        if (ScriptManager.Instance != null)
            gtVariableTable.SetValue("t_ftue_video_complete", 1);
    }

    public void EditLine(int line)
    {
        if (!editingLine || activeLine != line)
        {
            editingLine = true;
            if (line >= 0 && line < 4)
                activeLine = line;
            lineSettings = player.data.LineSetting(activeLine);
            ApplySettingsToUI();
            player.PlayLoopLine(activeLine);
            CreateAllInteractables();
        }
    }

    public void PlayVideoFullscreen()
    {
        // Clearing editingLine stops slider polling and autosave in Update, and the overlays are
        // removed before the whole video plays from the start.
        editingLine = false;
        DestroyAllInteractables();
        player.Stop();
        player.Play();
    }

    public void StopVideoFullscreen()
    {
        player.Stop();
    }

    /// <summary>
    /// The four text styles set the two flags to each combination: 1 neither, 2 cutout only, 3
    /// background only, 4 both.
    /// </summary>
    public void ApplyTextStyle1()
    {
        lineSettings.background = false;
        lineSettings.textCutout = false;
        player.wordScript.RefreshWordSettings();
    }

    public void ApplyTextStyle2()
    {
        lineSettings.background = false;
        lineSettings.textCutout = true;
        player.wordScript.RefreshWordSettings();
    }

    public void ApplyTextStyle3()
    {
        lineSettings.background = true;
        lineSettings.textCutout = false;
        player.wordScript.RefreshWordSettings();
    }

    public void ApplyTextStyle4()
    {
        lineSettings.background = true;
        lineSettings.textCutout = true;
        player.wordScript.RefreshWordSettings();
    }

    public void ApplyFont(string fontName)
    {
        // Only a font name found in the word script's font list is stored; any other name is
        // ignored.
        bool fontExists = player.wordScript.fonts.Exists((Font f) =>
        {
            return f.name == fontName;
        });
        if (fontExists)
        {
            lineSettings.fontName = fontName;
            player.wordScript.RefreshWordSettings();
        }
    }

    public void ApplyAnimation(string animationName)
    {
        // Only stores the name; unlike the style and font setters it does not refresh the words.
        lineSettings.textAnimation = animationName;
    }

    private void OnTextSliderChanged(float value)
    {
        if (fontHueSlider != null) lineSettings.fontHueOffset = fontHueSlider.value;
        player.wordScript.RefreshWordSettings();
    }

    private void ApplySettingsToUI()
    {
        if (backgroundHueSlider != null) backgroundHueSlider.value = lineSettings.hueOffset;
        if (backgroundIntensitySlider != null) backgroundIntensitySlider.value = lineSettings.intensityOffset;
        if (fontHueSlider != null) fontHueSlider.value = lineSettings.fontHueOffset;
    }

    public void AddNewSticker(string stickerName)
    {
        // The data record is created first so the player's sticker has data to position itself
        // from, then an overlay is made for it and selected.
        LyricVideoData.Sticker stickerData = player.data.AddSticker(stickerName, this.activeLine);
        LyricVideoSticker lvs = player.CreateSticker(stickerData);
        LyricVideoStickerInteractable lvsi = CreateInteractable(lvs);
        lvsi.Selected = true;
    }

    public void RemoveSticker(LyricVideoStickerInteractable interactable)
    {
        this.interactables.Remove(interactable);
        UnityEngine.Object.Destroy(interactable.gameObject);
    }

    private void CreateAllInteractables()
    {
        DestroyAllInteractables();
        foreach (LyricVideoSticker sticker in player.AllStickers)
        {
            LyricVideoStickerInteractable lvsi = CreateInteractable(sticker);
        }
    }

    private void DestroyAllInteractables()
    {
        foreach (LyricVideoStickerInteractable lvsi in interactables)
        {
            UnityEngine.Object.Destroy(lvsi.gameObject);
        }
        interactables.Clear();
    }

    private LyricVideoStickerInteractable CreateInteractable(LyricVideoSticker sticker)
    {
        GameObject interactable = Instantiate(this.stickerInteractablePrefab);
        LyricVideoStickerInteractable lvsi = interactable.GetComponent<LyricVideoStickerInteractable>();
        interactable.transform.SetParent(previewArea.transform);
        interactable.transform.localPosition = Vector3.zero;
        lvsi.sticker = sticker;
        lvsi.OnSelected += OnInteractableSelected;
        lvsi.OnRemoved += OnInteractableRemoved;
        lvsi.OnDestroyed += OnInteractableDestroyed;
        this.interactables.Add(lvsi);
        // New overlays start unselected; AddNewSticker selects its own overlay after this returns.
        lvsi.Selected = false;

        return lvsi;
    }

    private void OnInteractableSelected(LyricVideoStickerInteractable interactable)
    {
        // Deselects every other overlay; passing null deselects all of them.
        foreach (LyricVideoStickerInteractable lvsi in interactables)
        {
            if (lvsi != interactable)
                lvsi.Selected = false;
        }
    }

    private void OnInteractableRemoved(LyricVideoStickerInteractable interactable)
    {
        // Removes the sticker from the data, then from the player, then drops the overlay from the
        // list; the overlay's GameObject is not destroyed here.
        if(interactable.sticker != null)
        {
            player.data.RemoveSticker(interactable.sticker.data);
        }
        player.RemoveSticker(interactable.sticker);
        this.interactables.Remove(interactable);
    }

    private void OnInteractableDestroyed(LyricVideoStickerInteractable interactable)
    {
    }

    private void OnPointerDownPreviewArea(PointerEventData data)
    {
        OnInteractableSelected(null);
    }

    void Update()
    {
        if (editingLine)
        {
            if (lineSettings != null)
            {
                if (backgroundHueSlider != null)
                {
                    // The background sliders are copied into the line settings every frame while a
                    // line is being edited.
                    lineSettings.hueOffset = backgroundHueSlider.value;
                }
                if (backgroundIntensitySlider != null)
                {
                    lineSettings.intensityOffset = backgroundIntensitySlider.value;
                }
            }
            saveTimer -= Time.deltaTime;
            // Saves the data to the test path about once a second while a line is being edited.
            if (saveTimer < 0f)
            {
                saveTimer = 1f;
                player.data.Save(LyricVideoData.TestPath);
            }
        }
    }
}
