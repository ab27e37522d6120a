/*
 * Places a speech-bubble dialog on a UI canvas. Each positioning Initialize overload registers
 * click listeners when an action is given, parents the box to the canvas, snaps it to a character,
 * a viewport point or an object, and then calls the text overload. That overload fills the text,
 * toggles the name visuals and picks the tails and arrow. A null click action means the box has
 * dialogue options: the container is not clickable and the arrow is hidden. The box subscribes to
 * style updates in Awake and unsubscribes in OnDestroy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public abstract class BaseDialogBoxSkinView : MonoBehaviour
{
    public abstract void Initialize(string bodyText, bool hasDialgueOptions, string talkerName = "",
        dialogBoxType boxType = dialogBoxType.Floating);

    public abstract void Initialize(string bodyText, string characterName, GameObject character, Canvas canvas,
        bool isOnLeft, UnityAction onClickAction);

    public abstract void Initialize(string bodyText, string characterName, Vector3 viewportPos, DialogPivot pivotType, Canvas canvas,
        UnityAction onClickAction);

    public abstract void Initialize(string bodyText, string characterName, GameObject gameObject, Canvas canvas, Vector2 offset, DialogPivot pivotType,
        UnityEngine.Events.UnityAction onClickAction);

}

public class DialogBoxSkinView : BaseDialogBoxSkinView
{
    [System.Serializable]
    public class DialogueSprites
    {
        public Sprite leftTail;
        public Sprite rightTail;
        public Sprite defaultBox;
        public Sprite nameContainerBox;
        public Sprite arrowSprite;
    }

    [System.Serializable]
    public class TestDialog
    {
        public string bodyText;
        public bool hasDialogOptions;
        public string talkerName;
        public dialogBoxType boxType;
    }

    [SerializeField]
    private Image[] nameAssets;
    [SerializeField]
    private Text nameTxt;
    [SerializeField]
    private float continueArrowBlinkTime;
    [SerializeField]
    private Image arrow;
    [SerializeField]
    private GameObject leftTail;
    [SerializeField]
    private GameObject rightTail;
    [SerializeField]
    private Text bodyTxt;
    [SerializeField]
    private Button dialogueBoxContainer;
    [SerializeField]
    private Vector3 characterOffset = new Vector3(2.7f, 11f, 3.5f);
    [SerializeField]
    public RectTransform dialogOptionOffset;
    [SerializeField]
    private float noHeaderYOffset;
    [SerializeField]
    private float destroyTimer;
    [SerializeField]
    private GameObject dialogRanksAnchor;
    /// <summary>
    /// When set, Awake copies this box's characterOffset into the shared static.
    /// </summary>
    [SerializeField]
    private bool overrideGlobal;
    /// <summary>
    /// When set, Awake takes the shared static offset. Override runs first, so a box with both
    /// flags keeps its own value.
    /// </summary>
    [SerializeField]
    private bool inheritGlobal;

    public UnityEvent OnClose;

    private float currentContinueArrowTimer;
    private dialogBoxSizeType currentDialogBoxSizeType;
    private GameObject dialogRanks;

    public bool ShowingStyleGoal { get; private set; }
    public string TalkerNpcKey { get; private set; }
    public string TalkerNpcFame { get; private set; }

    public HudCurrencyView.StringEvent OnStyleTextUpdated;
    public UnityEvent OnStyleGoalAchived;

    /// <summary>
    /// Shared by all dialog boxes. It stays zero until a box with overrideGlobal has woken.
    /// </summary>
    public static Vector3 GlobalCharacterOffset;

    [SerializeField]
    private TestDialog testDialog;

    private void OnDestroy()
    {
        // Removes the style callback added in Awake, so the game manager no longer calls into a
        // destroyed box.
        pellaNo.Manager.gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.ECurrencyUpdate_Type.Style, OnStyleUpdate);
    }

    private void Awake()
    {
        // The arrow starts opaque. Update toggles it between white and clear.
        this.arrow.color = Color.white;

        if (overrideGlobal)
        {
            GlobalCharacterOffset = characterOffset;
        }

        if (inheritGlobal)
        {
            characterOffset = GlobalCharacterOffset;
        }

        pellaNo.Manager.gtGameManager.instance.EventHandler.AddCallback(pellaNo.ECurrencyUpdate_Type.Style, OnStyleUpdate, null, true);
    }

    /// <summary>
    /// The event argument is not read, which lets ShowStyleGoalUI call this with null.
    /// </summary>
    private void OnStyleUpdate(pellaNo.gtEvent pEvent)
    {
        int targetStyle = pellaNo.gtVariableTable.GetValue(gtHelpers.Hash("p_style_check"));
        // Example: with current style 40 and target 50, the text becomes "40/50" and the goal
        // event does not fire. With current style 60, the text becomes "60/50" and the goal event
        // fires.
        if (targetStyle > 0)
        {
            OnStyleTextUpdated.Invoke(StarPlayerInfo.Instance.m_CurStyle + "/" + targetStyle);
        }

        // When the target is 0 or below, no text is sent, but the goal event still fires for any
        // current style of at least that target.
        if (StarPlayerInfo.Instance.m_CurStyle >= targetStyle)
        {
            OnStyleGoalAchived.Invoke();
        }
    }

    private void Update()
    {
        // The timer is compared before deltaTime is added. With a blink time of 0.5, the arrow
        // flips on the first frame after the timer passes 0.5, then counting restarts from 0.
        if (this.currentContinueArrowTimer > continueArrowBlinkTime)
        {
            this.arrow.color = this.arrow.color == Color.white ? Color.clear : Color.white;
            this.currentContinueArrowTimer = 0f;
        }
        this.currentContinueArrowTimer += Time.deltaTime;
    }

    public override void Initialize(string bodyText, bool hasDialgueOptions, string talkerName = "", dialogBoxType boxType = dialogBoxType.Floating)
    {
        this.bodyTxt.text = bodyText;
        if (nameAssets != null)
        {
            for (int i = 0; i < nameAssets.Length; i++)
            {
                if (nameAssets[i] != null)
                {
                    // A null talkerName is not equal to string.Empty, so the name visuals are
                    // enabled for null as well as for real names.
                    nameAssets[i].enabled = talkerName != string.Empty;
                }
            }
        }
        if (talkerName == string.Empty)
        {
            // With no name, the body text's parent is moved by noHeaderYOffset from its current
            // anchored position.
            RectTransform bodyRectTransform = this.bodyTxt.transform.parent as RectTransform;
            var xVal = bodyRectTransform.anchoredPosition.x;
            var yVal = bodyRectTransform.anchoredPosition.y + noHeaderYOffset;
            bodyRectTransform.anchoredPosition = new Vector2(xVal, yVal);
        }

        // Skipped for null, leaving the previous name text in place.
        if (talkerName != null)
            this.nameTxt.text = talkerName.ToUpper();

        // The whole box is clickable only when there are no dialogue options.
        this.dialogueBoxContainer.interactable = !hasDialgueOptions;
        SetupDialgueBoxType(boxType, hasDialgueOptions);
    }

    public override void Initialize(string bodyText, string characterName, GameObject character, Canvas canvas,
        bool isOnLeft, UnityAction onClickAction)
    {
        // A null action is read as "has dialogue options", so no click listener is added.
        bool hasDialogueOptions = onClickAction == null;
        if (!hasDialogueOptions)
        {
            this.dialogueBoxContainer.onClick.AddListener(onClickAction);
            // Only this overload also destroys the box on click. Listeners run in the order added,
            // so the caller's action runs before DestroyDialogBox.
            this.dialogueBoxContainer.onClick.AddListener(DestroyDialogBox);
        }

        // Parenting comes before snapping, because snapping converts the point onto this box's
        // rect plane on the canvas.
        SetParentCanvas(canvas);

        SnapToCharacter(isOnLeft, character, canvas);

        // The tail is placed on the same side as the character.
        dialogBoxType boxType = isOnLeft ? dialogBoxType.CharacterOnLeft : dialogBoxType.CharacterOnRight;
        Initialize(bodyText, hasDialogueOptions, characterName, boxType);
    }

    public override void Initialize(string bodyText, string characterName, Vector3 viewportPos, DialogPivot pivotType, Canvas canvas, UnityAction onClickAction)
    {
        bool hasDialogueOptions = onClickAction == null;
        if (!hasDialogueOptions)
        {
            this.dialogueBoxContainer.onClick.AddListener(onClickAction);
        }

        SetParentCanvas(canvas);
        SnapToViewportPos(canvas, viewportPos, pivotType);

        // The viewport overload always uses the right-side tail.
        dialogBoxType boxType = dialogBoxType.CharacterOnRight;
        Initialize(bodyText, hasDialogueOptions, characterName, boxType);
    }

    public override void Initialize(string bodyText, string characterName, GameObject gameObject, Canvas canvas, Vector2 offset, DialogPivot pivotType, UnityAction onClickAction)
    {
        bool hasDialogueOptions = onClickAction == null;
        if (!hasDialogueOptions)
        {
            this.dialogueBoxContainer.onClick.AddListener(onClickAction);
        }

        SetParentCanvas(canvas);
        SnapToGameObject(gameObject, canvas, pivotType, offset);

        // Boxes anchored to an object get no tail.
        dialogBoxType boxType = dialogBoxType.Floating;
        Initialize(bodyText, hasDialogueOptions, characterName, boxType);
    }

    public void DestroyDialogBox()
    {
        // OnClose fires at once. The object is destroyed only after destroyTimer seconds of scaled
        // game time.
        OnClose.Invoke();
        StartCoroutine(DestroyRoutine());
    }

    IEnumerator DestroyRoutine()
    {
        yield return new WaitForSeconds(destroyTimer);
        Destroy(this.gameObject);
    }

    public RectTransform GetRectTransformForDialogOptions()
    {
        // When an options anchor exists, it copies this box's pivot and position so the options
        // line up with the box.
        if (dialogOptionOffset != null)
        {
            dialogOptionOffset.pivot = ((RectTransform)transform).pivot;
            dialogOptionOffset.anchoredPosition = ((RectTransform)transform).anchoredPosition;
            return dialogOptionOffset;
        }
        else
        {
            return (RectTransform)transform;
        }
    }

    void SetParentCanvas(Canvas canvas)
    {
        this.transform.SetParent(canvas.transform);
        // SetParent keeps the world transform by default, so the local scale and rotation are
        // reset under the canvas.
        this.transform.localScale = new Vector3(1f, 1f, 1f);
        this.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
    }

    void SnapToCharacter(bool onLeft, GameObject character, Canvas canvas)
    {
        // Example: with the default offset (2.7, 11, 3.5) and onLeft true, relativePos is (-2.7,
        // 11, 3.5).
        Vector3 relativePos = new Vector3(onLeft ? -characterOffset.x : characterOffset.x, characterOffset.y, characterOffset.z);//the relative position from the character where we are trying to place this dialog box
        //convert from world position to screen coordinates
        Vector3 pos = character.transform.position + relativePos;
        Vector2 position = RectTransformUtility.WorldToScreenPoint(Camera.main, pos);
        //now convert/clamp of these screen coordinates back to world space. This avoids it to be placed outside of the screen's viewport
        Vector3 pos2;
        if (RectTransformUtility.ScreenPointToWorldPointInRectangle(
            (RectTransform)this.transform,
            position,
            canvas.worldCamera,
            out pos2
        )) //pos2 is now in world pos but clamped inside the screen
        {
            // The x pivot is 1 for a left-side character and 0 for a right-side one, and the y
            // pivot is kept.
            this.transform.position = pos2;
            ((RectTransform)transform).pivot = new Vector2(onLeft ? 1 : 0, ((RectTransform)transform).pivot.y);
        }

        // Requires a TestFollowCharacterScreenPos component on this object and at least one child
        // on the character. The follow target is that first child, not the character root.
        GetComponent<TestFollowCharacterScreenPos>().SetTargetAndCanvas(character.transform.GetChild(0).gameObject, canvas, relativePos);
    }

    public void SnapToViewportPos(Canvas canvas, Vector3 viewportPos, DialogPivot pivotType = DialogPivot.MiddleRight)
    {
        Vector3 pos2;
        // Converts the normalized viewport point to screen pixels. For example, (0.5, 0.5) maps to
        // the centre of the screen.
        Vector2 position = (Vector2)Camera.main.ViewportToScreenPoint(new Vector3(viewportPos.x, viewportPos.y, Camera.main.transform.position.z));
        // The success result is not checked here, unlike in SnapToCharacter.
        RectTransformUtility.ScreenPointToWorldPointInRectangle(
          (RectTransform)this.transform,
          position,
          canvas.worldCamera,
          out pos2
        );
        this.transform.position = pos2;

        ((RectTransform)transform).pivot = GetPivot(pivotType);

        if (dialogOptionOffset != null)
        {
            // The options anchor gets the same pivot, so options open in the same direction as the
            // box.
            dialogOptionOffset.pivot = GetPivot(pivotType);
        }	
    }

    public void SetDialogRanksPrefab(GameObject dialogRanks)
    {
        this.dialogRanks = dialogRanks;
    }

    public void SetTalkerInfo(string npcKey, string npcFameLetter)
    {
        TalkerNpcKey = npcKey;
        TalkerNpcFame = npcFameLetter;

        // Ranks are spawned only when an anchor exists and a fame letter is given.
        // SetDialogRanksPrefab must be called first so there is a prefab to instantiate.
        if (dialogRanksAnchor != null && !string.IsNullOrEmpty(TalkerNpcFame))
        {
            var newRanks = GameObject.Instantiate(dialogRanks);
            newRanks.transform.SetParent(dialogRanksAnchor.transform);
            // Set after parenting so the instance sits exactly on the anchor at unit scale.
            newRanks.transform.localPosition = Vector3.zero;
            newRanks.transform.localScale = Vector3.one;

            var ranks = newRanks.GetComponent<DialogRanksView>();
            if (ranks != null)
            {
                ranks.SetFameRank(npcFameLetter);
            }
        }
    }

    public void ShowStyleGoalUI()
    {
        ShowingStyleGoal = true;
        // Pushes the current style values at once instead of waiting for the next style update
        // event.
        OnStyleUpdate(null);
    }

    void SnapToGameObject(GameObject gObject, Canvas canvas, DialogPivot pivotType, Vector2 offset)
    {
        Vector3 pos2;
        Vector2 position = RectTransformUtility.WorldToScreenPoint(Camera.main, gObject.transform.position);
        RectTransformUtility.ScreenPointToWorldPointInRectangle(
          (RectTransform)this.transform,
          position,
          canvas.worldCamera,
          out pos2
        );
        this.transform.position = pos2;

        ((RectTransform)transform).pivot = GetPivot(pivotType);

        if (dialogOptionOffset != null)
        {
            dialogOptionOffset.pivot = GetPivot(pivotType);
        }

        // Unlike SnapToCharacter, the follow target here is the object itself, and the caller's
        // offset is used.
        GetComponent<TestFollowCharacterScreenPos>().SetTargetAndCanvas(gObject, canvas, offset);
    }

    private void SetupDialgueBoxType(dialogBoxType boxType, bool hasDialgueOptions)
    {
        switch (boxType)
        {
            case dialogBoxType.Floating:
                arrow.enabled = !hasDialgueOptions;
                leftTail.SetActive(false);
                rightTail.SetActive(false);
                break;
            case dialogBoxType.CharacterOnLeft:
                arrow.enabled = !hasDialgueOptions;
                leftTail.SetActive(true);
                rightTail.SetActive(false);
                break;
            case dialogBoxType.CharacterOnRight:
                arrow.enabled = !hasDialgueOptions;
                leftTail.SetActive(false);
                rightTail.SetActive(true);
                break;
            default:
                // Any value other than the three handled box types throws.
                throw new System.ArgumentOutOfRangeException("boxType", boxType, null);
        }
    }

    /// <summary>
    /// Lets the box be filled from the testDialog fields through the component's context menu in
    /// the editor.
    /// </summary>
    [ContextMenu("Test Dialog")]
    private void TestSetDialog()
    {
        Initialize(testDialog.bodyText, testDialog.hasDialogOptions, testDialog.talkerName, testDialog.boxType);
    }

    /// <summary>
    /// Maps a pivot name to normalized coordinates, from (0,0) at bottom left to (1,1) at top
    /// right. An unmatched value falls back to bottom left.
    /// </summary>
    private Vector2 GetPivot(DialogPivot pivotType)
    {
        switch (pivotType)
        {
            case DialogPivot.TopLeft:
                return new Vector2(0, 1);
            case DialogPivot.TopCenter:
                return new Vector2(0.5f, 1);
            case DialogPivot.TopRight:
                return new Vector2(1, 1);
            case DialogPivot.MiddleLeft:
                return new Vector2(0, 0.5f);
            case DialogPivot.Center:
                return new Vector2(0.5f, 0.5f);
            case DialogPivot.MiddleRight:
                return new Vector2(1, 0.5f);
            case DialogPivot.BottomLeft:
                return new Vector2(0, 0);
            case DialogPivot.BottomMiddle:
                return new Vector2(0.5f, 0);
            case DialogPivot.BottomRight:
                return new Vector2(1, 0);
        }

        return Vector2.zero;
    }
}
