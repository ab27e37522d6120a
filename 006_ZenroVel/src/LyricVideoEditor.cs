/*
 * Runs the lyric video editing screen. On start it pauses the music, loads the saved video
 * (falling back to defaults), opens the current line for editing and fills the font list. Editing
 * a line fetches that line's settings, pushes them into the sliders, loops the line in the player
 * and rebuilds one draggable handle per sticker over the preview. While a line is being edited,
 * Update copies the slider values back into the settings every frame and saves the data about once
 * a second. Style and font actions write to the fetched settings and then ask the word script to
 * refresh.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;
using pellaNo;
using pellaNo.Manager;

public class LyricVideoEditor : MonoBehaviour
{
    public LyricVideo player;
    public LyricVideoPreviewInteractable previewArea;
    public Button backgroundTabButton;
    public Slider backgroundHueSlider;
    public Slider backgroundIntensitySlider;
    public ScrollRect fontScrollRect;
    public GameObject fontScrollItemPrefab;
    public GameObject stickerInteractablePrefab;

    /// <summary>
    /// Seconds until the next autosave. It only counts down while a line is being edited.
    /// </summary>
    private float saveTimer = 1f;
    private int activeLine;
    private bool editingLine;
    /// <summary>
    /// Settings of the active line, fetched in EditLine. The style, font, animation and slider code
    /// write into this object.
    /// </summary>
    private LyricVideoData.LineSettings lineSettings;
    /// <summary>
    /// One handle per sticker that is currently shown over the preview area.
    /// DestroyAllInteractables empties it, and CreateInteractable and the remove paths add and
    /// remove single entries.
    /// </summary>
    private List<LyricVideoStickerInteractable> interactables = new List<LyricVideoStickerInteractable>();

    void Start()
    {
        if (gtGameManager.instance != null)
        {
            StarMusicManager starMusicManager = gtGameManager.instance.GetComponent<StarMusicManager>();
            if (starMusicManager != null)
            {
                starMusicManager.isPaused = true;
            }
        }
        // Subscribed before anything loads, so that a press on empty preview space deselects every
        // sticker handle.
        previewArea.onPointerDown += OnPointerDownPreviewArea;

        // The saved data is tried first. Defaults are used only when Load reports failure.
        if (!player.Load(LyricVideoData.TestPath))
        {
            player.LoadDefault();
        }

        // The line must be opened before the font list is built. EditLine also sets editingLine,
        // which starts the slider sync and autosave in Update.
        EditLine(activeLine);

        // Adds one list entry per font the word script offers. SetFont runs before SetUseCallback
        // because the callback captures the font name that the preview text holds at that moment.
        foreach (var font in player.wordScript.fonts)
        {
            var fontItem = AddItemToScrollRect(fontScrollRect, fontScrollItemPrefab);
            StarFontListEntry entry = fontItem.GetComponent<StarFontListEntry>();
            if (entry != null)
            {
                entry.SetFont(font);
                entry.SetUseCallback(OnUseFontPressed);
            }
        }
    }

    void OnDestroy()
    {
        if (gtGameManager.instance != null)
        {
            StarMusicManager starMusicManager = gtGameManager.instance.GetComponent<StarMusicManager>();
            if (starMusicManager != null)
            {
                starMusicManager.isPaused = false;
            }
        }
    }

    public void Publish()
    {
        if (ScriptManager.Instance != null)
        {
            gtVariableTable.SetValue("t_ftue_video_complete", 1);
        }
    }

    public void EditLine(int line)
    {
        player.editing = true;

        if (!editingLine || activeLine != line)
        {
            editingLine = true;

            if (line >= 0 && line < 4)
            {
                activeLine = line;
            }
            lineSettings = player.data.LineSetting(activeLine);

            // Must come before any Update runs. Otherwise Update would copy the previous line's
            // slider positions into the new line's hue and intensity.
            ApplySettingsToUI();

            player.PlayLoopLine(activeLine);
            CreateAllInteractables();
        }
    }

    /// <summary>
    /// Toggle handlers. Only a toggle turning on opens a line, so the event sent when a toggle
    /// switches off is ignored.
    /// </summary>
    public void EditLine1(bool b) { if (b) { EditLine(0); } }
    public void EditLine2(bool b) { if (b) { EditLine(1); } }
    public void EditLine3(bool b) { if (b) { EditLine(2); } }
    public void EditLine4(bool b) { if (b) { EditLine(3); } }

    public void PlayVideoFullscreen()
    {
        // Clearing editingLine stops the slider sync and the autosave. It also makes the next
        // EditLine rebuild, whichever line it gets.
        editingLine = false;

        DestroyAllInteractables();
        player.editing = false;
        player.Stop();
        player.Play();
    }

    public void StopVideoFullscreen()
    {
        player.Stop();
        // editingLine is false after fullscreen play, so this passes EditLine's guard and rebuilds
        // the same line's handles.
        EditLine(activeLine);
    }

    /// <summary>
    /// The four text styles are the four combinations of background and cutout: 1 neither, 2 cutout
    /// only, 3 background only, 4 both.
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
        // Names that match no loaded font are ignored, and the line keeps its current font.
        if (player.wordScript.fonts.Exists(f => f.name == fontName))
        {
            lineSettings.fontName = fontName;
            player.wordScript.RefreshWordSettings();
        }
    }

    public void ApplyAnimation(string animationName)
    {
        lineSettings.textAnimation = animationName;
    }

    void OnTextSliderChanged(float value)
    {
        player.wordScript.RefreshWordSettings();
    }

    /// <summary>
    /// Null sliders are skipped here and in Update, so either slider may be left unassigned.
    /// </summary>
    void ApplySettingsToUI()
    {
        if (backgroundHueSlider != null)
        {       
            backgroundHueSlider.value = lineSettings.hueOffset;
        }

        if (backgroundIntensitySlider != null)
        {
            backgroundIntensitySlider.value = lineSettings.intensityOffset;
        }
    }

    /// <summary>
    /// Creates the data record tied to the active line, then its visual sticker, then its handle.
    /// Selecting the handle deselects all the others through OnInteractableSelected.
    /// </summary>
    public void AddNewSticker(string stickerName)
    {
        LyricVideoData.Sticker d = player.data.AddSticker(stickerName, activeLine);
        LyricVideoSticker s = player.CreateSticker(d);
        LyricVideoStickerInteractable intr = CreateInteractable(s);
        intr.Selected = true;
    }

    /// <summary>
    /// Removes the sticker from the data, from the player and from the handle list, then destroys
    /// the handle object.
    /// </summary>
    public void RemoveSticker(LyricVideoStickerInteractable interactable)
    {
        player.data.RemoveSticker(interactable.sticker.data);
        player.RemoveSticker(interactable.sticker);

        interactables.Remove(interactable);

        Destroy(interactable.gameObject);
    }

    void CreateAllInteractables()
    {
        // Clears the old handles first, so switching lines does not leave duplicate handles on
        // screen.
        DestroyAllInteractables();
        foreach(LyricVideoSticker s in player.AllStickers)
        {
            LyricVideoStickerInteractable intr = CreateInteractable(s);
        }
    }

    void DestroyAllInteractables()
    {
        // Destroy takes effect at the end of the frame. The list is cleared now so no later code
        // reaches the handles that are about to go.
        foreach(LyricVideoStickerInteractable interactable in interactables)
        {
            Destroy(interactable.gameObject);
        }

        interactables.Clear();
    }

    LyricVideoStickerInteractable CreateInteractable(LyricVideoSticker sticker)
    {
        GameObject obj = GameObject.Instantiate(stickerInteractablePrefab);
        LyricVideoStickerInteractable interactable = obj.GetComponent<LyricVideoStickerInteractable>();

        // Placed at the preview centre for now. The handle's own Start moves it to the sticker's
        // saved position.
        obj.transform.SetParent(previewArea.transform);
        obj.transform.localPosition = Vector3.zero;

        interactable.sticker = sticker;

        interactable.OnSelected += OnInteractableSelected;
        interactable.OnRemoved += OnInteractableRemoved;
        interactable.OnDestroyed += OnInteractableDestroyed;

        interactables.Add(interactable);
        // Setting false only updates the selection visuals and does not raise OnSelected.
        interactable.Selected = false;
        return interactable;
    }

    /// <summary>
    /// Deselects every handle except the one given. Passing null, as the preview press does,
    /// deselects all of them.
    /// </summary>
    void OnInteractableSelected(LyricVideoStickerInteractable interactable)
    {
        foreach (LyricVideoStickerInteractable o in interactables)
        {
            if (o != interactable)
            {
                o.Selected = false;
            }
        }
    }

    /// <summary>
    /// Called from the handle's Remove. The handle destroys its own object after this returns, so
    /// only the data, player and list entries are dropped here.
    /// </summary>
    void OnInteractableRemoved(LyricVideoStickerInteractable interactable)
    {
        if (interactable.sticker != null)
        {
            player.data.RemoveSticker(interactable.sticker.data);
        }

        player.RemoveSticker(interactable.sticker);
        interactables.Remove(interactable);
    }

    void OnInteractableDestroyed(LyricVideoStickerInteractable interactable)
    {
        
    }

    void OnPointerDownPreviewArea(PointerEventData data)
    {
        OnInteractableSelected(null);
    }

    void OnUseFontPressed(string fontName)
    {
        ApplyFont(fontName);
    }

    /// <summary>
    /// Scale is reset after parenting because SetParent keeps world scale by default, which can
    /// leave a scaled local size under a scaled canvas.
    /// </summary>
    GameObject AddItemToScrollRect(ScrollRect scroll, GameObject itemPrefab)
    {
        GameObject item = GameObject.Instantiate(itemPrefab);
        item.transform.SetParent(scroll.content);
        item.transform.localScale = Vector3.one;
        return item;
    }

    void Update()
    {
        if (editingLine)
        {
            if (backgroundHueSlider != null)
            {
                lineSettings.hueOffset = backgroundHueSlider.value;
            }

            if (backgroundIntensitySlider != null)
            {
                lineSettings.intensityOffset = backgroundIntensitySlider.value;
            }

            // At 60 frames per second, the timer drops below zero after about 61 frames, then
            // resets to 1 and writes the file.
            saveTimer -= Time.deltaTime;
            if (saveTimer < 0f)
            {
                saveTimer = 1f;
                player.data.Save(LyricVideoData.TestPath);
            }
        }
    }
}
