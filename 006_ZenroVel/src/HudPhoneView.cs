using System;
using System.Collections;
using System.Collections.Generic;
using static ZenroVel.Scripting.Actions.OpenPhone;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
///     The view presented to the player when interacting with a character via the phone.
/// </summary>
public class HudPhoneView : BaseView, IHudPhoneView
{
    /// <summary>
    ///     The current phone callback for the phone view.
    /// </summary>
    public event Action GiftButtonClicked;

    [SerializeField]
    private RectTransform PhonePanel;

    ///  <summary>
    ///  Phone transition animation curves.
    ///  </summary>  
    [SerializeField]
    private AnimationCurve SlideOpenAnimCurve = AnimationCurve.Linear(0, 0, 1, 1);

    [SerializeField] private AnimationCurve SlideCloseAnimCurve = AnimationCurve.Linear(0, 0, 1, 1);

    [SerializeField]
    private GameObject DialogueSpawnPos;

    [SerializeField]
    private Vector2 StartSlidePos;

    [SerializeField]
    private float SlideInTime;

    [SerializeField]
    private float SlideOutTime;

    [SerializeField]
    private Text PhoneTimeText;

    [SerializeField] private Text BatteryPercentText;

    [SerializeField]
    private NumbersText FansAmountText;

    [SerializeField]
    private NumbersText StyleAmountText;

    /// <summary>
    /// The Character Display Spine -- Used to display who, we are talking to.
    /// </summary>
    [SerializeField]
    private StarSpineComponent CharaterBase;

    /// <summary>
    /// The gift button to open up a phone store and request a phone purchease
    /// </summary>
    [SerializeField]
    private Button GiftBtn;

    [SerializeField]
    private UnityEvent OnSlidingIn;

    [SerializeField]
    private UnityEvent OnSlidingOut;

    /// <summary>
    ///     Event for callback.
    /// </summary>
    [SerializeField]
    private UnityEvent OnPhoneOut;

    [SerializeField]
    private UnityEvent OnPhoneHidden;

    /// <summary>
    /// The on fans updated.
    /// </summary>
    [SerializeField]
    private HudCurrencyView.IntEvent OnFansUpdated;

    /// <summary>
    /// The on style updated.
    /// </summary>
    [SerializeField]
    private HudCurrencyView.IntEvent OnStyleUpdated;

    /// <summary>
    /// The on Time updated.
    /// </summary>
    [SerializeField]
    private HudCurrencyView.StringEvent OnTimeUpdated;

    [SerializeField] private StarSpineRenderer SpineRenderer;

    [SerializeField] private RawImage CharacterDisplayImage;

    private Vector2 runtimeStartPos; // Spawn Location NOT Render Location

    private bool isSliding;

    private Vector3 dialogueSpawn;

    /// <summary>
    /// The current phone data so we can find out what identifier the phone is referencing when its hidden
    /// </summary>
    private OpenPhoneData currentPhoneData;

    /// <summary>
    /// Trigger for when the Phone has been Opened and is now visible
    /// </summary>
    public event Action PhoneVisible;

    /// <summary>
    /// Trigger for when the Phone has been hidden
    /// </summary>
    public event Action<OpenPhoneData> PhoneHidden;

    /// <summary>
    /// Trigger for when the menu has started to slide out
    /// </summary>
    public event Action SlidingOut;

    /// <summary>
    /// Is the Phone Currently Open
    /// </summary>
    public bool IsPhoneOut { get; private set; }

    /// <summary>
    /// Called on awake.
    /// </summary>
    private void Awake()
    {
        // The panel's authored position is captured before Start moves it off-screen, so it
        // becomes the slide-in target.
        runtimeStartPos = PhonePanel.anchoredPosition;
        // IsPhoneOut only becomes true once the slide-in has fully finished, not when it starts.
        OnPhoneOut.AddListener(() =>
        {
            IsPhoneOut = true;
            if (PhoneVisible != null)
            {
                PhoneVisible();
            }
        });

        // The identifier stored by SetPhoneData is passed along so listeners know which phone was
        // closed.
        OnPhoneHidden.AddListener(() =>
        {
            if (PhoneHidden != null)
            {
                PhoneHidden(currentPhoneData);
            }
        });

        // IsPhoneOut drops to false at the start of the slide-out, before the panel has moved.
        OnSlidingOut.AddListener(() =>
        {
            IsPhoneOut = false;
            if (SlidingOut != null)
            {
                SlidingOut();
            }
        });
    }

    private void Start()
    {
        // The dialogue spawn point is read in Start, after layout has placed it at its on-screen
        // position.
        dialogueSpawn = DialogueSpawnPos.transform.position;

        // The phone starts hidden at StartSlidePos; SlidePhoneIn later moves it to the position
        // captured in Awake.
        PhonePanel.anchoredPosition = StartSlidePos;
    }

    public void SetPhoneData(OpenPhoneData phoneData)
    {
        currentPhoneData = phoneData;
    }

    public string GetIdentifier()
    {
        if (currentPhoneData != null)
        {
            return currentPhoneData.identifier;
        }

        // With no phone data set, callers get an empty identifier rather than null.
        return string.Empty;
    }

    public RectTransform GetDialogueSpawnPoint()
    {
        // This cast throws if the spawn object carries a plain Transform instead of a
        // RectTransform.
        return (RectTransform) DialogueSpawnPos.transform;
    }

    /// <summary>
    /// Called upon when the Gift/Shop Button is clicked on the phone.
    /// Fires an event for the controller to react to
    /// </summary>
    public void OnGiftButtonClicked()
    {
        if (GiftButtonClicked != null)
        {
            GiftButtonClicked();
        }
    }

    /// <summary>
    /// Gets the character.
    /// </summary>
    /// <returns></returns>
    public StarSpineComponent GetCharacter()
    {
        return CharaterBase;
    }

    /// <summary>
    /// Sets the character.
    /// </summary>
    public void SetCharacter(NPCData npcdata)
    {
        StarDisplayCharacterSpawner characterSpawner = GetComponent<StarDisplayCharacterSpawner>();

        StarDisplayCharacterSpawner.SpawnableCharacters spawnType =
            StarDisplayCharacterSpawner.SpawnableCharacters.Girl;
        // The prefab name is matched exactly, so renaming one of these prefabs drops it to the
        // gender fallback.
        if (npcdata.GetCharacterPrefab().name == "Telrotec")
        {
            spawnType = StarDisplayCharacterSpawner.SpawnableCharacters.Telrotec;
        }
        else if (npcdata.GetCharacterPrefab().name == "NPC Big Guy Character")
        {
            spawnType = StarDisplayCharacterSpawner.SpawnableCharacters.Daris;
        }
        else if (npcdata.GetCharacterPrefab().name == "NPC Big Girl Character")
        {
            spawnType = StarDisplayCharacterSpawner.SpawnableCharacters.Woman;
        }
        else if (npcdata.GetCharacterPrefab().name == "CindiPope")
        {
            spawnType = StarDisplayCharacterSpawner.SpawnableCharacters.Cindi;
        }
        else if (npcdata.Gender == StarNPCManager.NPCDefinition.GenderType.Male)
        {
            spawnType = StarDisplayCharacterSpawner.SpawnableCharacters.Guy;
        }

        // Every branch ends in a spawn; anything unmatched that is not male uses Girl.
        TelrotecDisplayCharacterController telrotecSpawned = characterSpawner.Spawn(spawnType, string.Empty);
        telrotecSpawned.ShowFront();

        var telrotecSpawnedGO = telrotecSpawned.gameObject;
        CharaterBase = telrotecSpawned.GetFrontSpine();

        if (CharaterBase != null && SpineRenderer != null)
        {
            SpineRenderer.Reset();
            // Only the first customization entry is used, so CustomizationList must hold at least
            // one item.
            SpineRenderer.RenderNewSpineToImage(telrotecSpawned, string.Empty, npcdata.CustomizationList[0],
                CharacterDisplayImage, null);
        }
        else
        {
            // The spawned character is destroyed when it cannot be rendered, so failed spawns do
            // not pile up.
            Destroy(telrotecSpawnedGO);
        }
    }

    /// <summary>
    /// Sets the fans.
    /// </summary>
    public void SetFans(int fans)
    {
        FansAmountText.Number = fans;
    }

    /// <summary>
    /// Sets the style.
    /// </summary>
    public void SetStyle(int style)
    {
        StyleAmountText.Number = style;
    }

    public void SetTime(string time)
    {
        PhoneTimeText.text = time;
    }

    public void UpdateTime(string time)
    {
        OnTimeUpdated.Invoke(time);
    }

    /// <summary>
    /// Updates the fans.
    /// </summary>
    public void UpdateFans(int fans)
    {
        OnFansUpdated.Invoke(fans);
    }

    /// <summary>
    /// Updates the style.
    /// </summary>
    public void UpdateStyle(int style)
    {
        OnStyleUpdated.Invoke(style);
    }

    /// <summary>
    /// Slides the phone in.
    /// </summary>
    public void SlidePhoneIn()
    {
        // The sliding-in event fires at once, even if an earlier slide still has to finish first.
        OnSlidingIn.Invoke();
        StartCoroutine(PerformSlide(runtimeStartPos, SlideInTime, SlideOpenAnimCurve, OnPhoneOut));
    }

    /// <summary>
    /// Slides the phone out.
    /// </summary>
    public void SlidePhoneOut()
    {
        OnSlidingOut.Invoke();
        StartCoroutine(PerformSlide(StartSlidePos, SlideOutTime, SlideCloseAnimCurve, OnPhoneHidden));
    }

    /// <summary>
    /// Performs the animation of the Phone sliding in and out
    /// </summary>
    /// <param name="targetPosition"></param>
    /// <param name="animTime"></param>
    /// <param name="animationCurve"></param>
    /// <param name="finishAction"></param>
    /// <returns></returns>
    private IEnumerator PerformSlide(Vector2 targetPosition, float animTime, AnimationCurve animationCurve,
        UnityEvent finishAction)
    {
        // The start position is read now, before waiting; if another slide is running, the lerp
        // begins from wherever the panel was at this moment.
        float currentTime = 0;
        Vector2 startingPos = PhonePanel.anchoredPosition;

        // Slides run one after another: a second call waits here until the running slide clears
        // isSliding.
        while (isSliding)
        {
            yield return null;
        }

        isSliding = true;
        // With animTime zero or below the loop is skipped and the panel snaps straight to the
        // target.
        while (currentTime < animTime)
        {
            // The curve may overshoot 0..1, so the lerp is unclamped to allow bounce past the
            // target.
            PhonePanel.anchoredPosition = StarUtilities.UnclampedLerp(startingPos, targetPosition,
                animationCurve.Evaluate(currentTime / animTime));
            currentTime += Time.deltaTime;
            yield return new WaitForEndOfFrame();
        }

        // The final position is snapped because the last curve sample may stop short of time 1.
        PhonePanel.anchoredPosition = targetPosition;
        isSliding = false;

        // Completion events fire only after isSliding is cleared, so a listener can start the next
        // slide at once.
        finishAction.Invoke();
    }

    /// <summary>
    /// Validate this instance.
    /// </summary>
    /// <returns>ValidateInfo</returns>
    public override ValidationViewInfo Validate()
    {
        ValidationViewInfo returnInfo = new ValidationViewInfo();

        CheckForNull(PhonePanel, "Phone Panel", returnInfo, false);
        CheckForNull(PhoneTimeText, "Phone Timer Text", returnInfo, false);
        CheckForNull(BatteryPercentText, "Battery Percent Text", returnInfo, false);
        CheckForNull(FansAmountText, "Fans Amount Text", returnInfo, false);
        CheckForNull(StyleAmountText, "Style Amount Text", returnInfo, false);
        CheckForNull(GiftBtn, "Gift Button", returnInfo, false);
        // Only the character base is checked with the flag set to true, unlike the other fields.
        CheckForNull(CharaterBase, "Character Base", returnInfo, true);

        return returnInfo;
    }
}
