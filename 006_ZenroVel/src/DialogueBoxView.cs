/*
 * Spawns the speech box for a line of dialogue, choosing one of four skin prefabs. Each Initialize
 * overload stores its parameters in a DialogBoxRequest and records the skin type. It then measures
 * how many lines the body text wraps to and spawns the small or large prefab of that skin. Finally
 * it passes the request to the skin's matching Initialize and hands it the dialogRanks prefab. The
 * skin type must be stored before measuring and spawning, because both GetDialogBoxSkin and
 * SpawnDialogBoxSkin read currentSkinType.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

[RequireComponent(typeof(CanvasGroup))]
public class DialogueBoxView : MonoBehaviour
{
    /// <summary>
    /// Passed unchanged to each spawned skin through SetDialogRanksPrefab.
    /// </summary>
    [SerializeField] private GameObject dialogRanks;

    #region Dialogue Skin Prefabs

    [Tooltip("This text box is used to check the line count and spawn either the small or large versions of the dialog box skin")]
    [SerializeField] private Text lineCountCheckerTxt;

    /// <summary>
    /// This is used to determine which Skin should be used, Large (New Design) or Small (Old Design)
    /// If LineCount is <= value, spawn Small
    /// else spawn Large
    /// </summary>
    [SerializeField] private int lineCount;

    [SerializeField] private GameObject smallNormal;
    [SerializeField] private GameObject largeNormal;

    [SerializeField] private GameObject smallShout;
    [SerializeField] private GameObject largeShout;

    #endregion

    /// <summary>
    /// The last spawned skin. It is set even when the spawned prefab has no DialogBoxSkinView, in
    /// which case it is null.
    /// </summary>
    public DialogBoxSkinView CurrentDialogBoxSkinView { get; private set; }

    /// <summary>
    /// Overwritten by every Initialize call. Each overload fills only the fields it uses and leaves
    /// the rest at their defaults.
    /// </summary>
    private DialogBoxRequest request;
	
    private dialogBoxSkinType currentSkinType;

    /// <summary>
    /// Overload for a box with a talker name and optional response options; the box type defaults
    /// to Floating.
    /// </summary>
    public void Initialize(string bodyText, bool hasDialgueOptions, dialogBoxSkinType skinType = dialogBoxSkinType.Normal, string talkerName = "", dialogBoxType boxType = dialogBoxType.Floating)
    {
        request = new DialogBoxRequest() { bodyText = bodyText, hasDialogOptions = hasDialgueOptions, talkerName = talkerName, boxType = boxType };

		currentSkinType = skinType;

        DialogBoxSkinView dbView = GetDialogBoxSkin(CheckIfGreaterThanLineCount(bodyText));

        dbView.Initialize(request.bodyText, request.hasDialogOptions, request.talkerName, request.boxType);
		dbView.SetDialogRanksPrefab(dialogRanks);
    }

    /// <summary>
    /// Overload that ties the box to a character object on a canvas, placed on the left or right
    /// side, and carries onClickAction.
    /// </summary>
    public void Initialize(string bodyText, string characterName, GameObject character, Canvas canvas, bool isOnLeft, UnityAction onClickAction, dialogBoxSkinType skinType = dialogBoxSkinType.Normal)
    {
        request = new DialogBoxRequest() { bodyText = bodyText, characterName = characterName, character = character, canvas = canvas, isOnLeft = isOnLeft, onClickAction = onClickAction };

        currentSkinType = skinType;

        DialogBoxSkinView dbView = GetDialogBoxSkin(CheckIfGreaterThanLineCount(bodyText));

        dbView.Initialize(request.bodyText, request.characterName, request.character, request.canvas, request.isOnLeft, request.onClickAction);
		dbView.SetDialogRanksPrefab(dialogRanks);
    }

    /// <summary>
    /// Overload that places the box at a viewport position with the given pivot.
    /// </summary>
    public void Initialize(string bodyText, string characterName, Vector3 viewportPos, DialogPivot pivotType, Canvas canvas, UnityAction onClickAction, dialogBoxSkinType skinType = dialogBoxSkinType.Normal)
    {
        request = new DialogBoxRequest() { bodyText = bodyText, characterName = characterName, viewportPos = viewportPos, pivotType = pivotType, canvas = canvas, onClickAction = onClickAction };
        
        currentSkinType = skinType;

        DialogBoxSkinView dbView = GetDialogBoxSkin(CheckIfGreaterThanLineCount(bodyText));

        dbView.Initialize(request.bodyText, request.characterName, request.viewportPos, request.pivotType, request.canvas, request.onClickAction);
		dbView.SetDialogRanksPrefab(dialogRanks);
    }

    /// <summary>
	/// To be used when spawning dialog on non-canvas objects
    /// </summary>
	public void Initialize(string bodyText, string characterName, GameObject gameObject, Canvas canvas, Vector2 offset, DialogPivot pivotType, UnityAction onClickAction, dialogBoxSkinType skinType = dialogBoxSkinType.Normal)
    {
        request = new DialogBoxRequest() { bodyText = bodyText, characterName = characterName, gameObject = gameObject, canvas = canvas, offset = offset, pivotType = pivotType, onClickAction = onClickAction };
        
        currentSkinType = skinType;

        DialogBoxSkinView dbView = GetDialogBoxSkin(CheckIfGreaterThanLineCount(bodyText));

        dbView.Initialize(request.bodyText, request.characterName, request.gameObject, request.canvas, request.offset, request.pivotType, request.onClickAction);
		dbView.SetDialogRanksPrefab(dialogRanks);
    }

    /// <summary>
    /// Checks if the passed string has lines more than the lineCount value
    /// returns true if > lineCount
    /// returns false if <= lineCount
    /// </summary>
    /// <param name="text"></param>
    /// <returns></returns>
    private bool CheckIfGreaterThanLineCount(string text)
    {
        lineCountCheckerTxt.text = text;

        // The checker Text is laid out at this object's rect size, so wrapping matches the box
        // width; this transform must be a RectTransform or the cast throws. With lineCount set to
        // 3, text that wraps to 4 lines returns true (large skin), while text that wraps to 3
        // lines returns false (small skin).
        lineCountCheckerTxt.cachedTextGenerator.Populate(text, lineCountCheckerTxt.GetGenerationSettings(((RectTransform)transform).rect.size));

        return (lineCountCheckerTxt.cachedTextGenerator.lineCount > lineCount);
    }

    /// <summary>
    /// Returns the the DialogBoxSkinView from either Large or Small version 
    /// of the passed prefab based on the isLarge boolean
    /// </summary>
    /// <param name="isLarge"></param>
    /// <returns></returns>
    private DialogBoxSkinView GetDialogBoxSkin(bool isLarge)
    {
        // Chooses from a two-by-two table of size and skin type; any skin type other than Normal
        // or Shout yields null.
        if (isLarge)
        {
            switch (currentSkinType)
            {
                case dialogBoxSkinType.Normal:
                    return SpawnDialogBoxSkin(largeNormal);
                    
                case dialogBoxSkinType.Shout:
                    return SpawnDialogBoxSkin(largeShout);
                    
                default:
                    return null;
            }
        }
        else
        {
            switch (currentSkinType)
            {
                case dialogBoxSkinType.Normal:
                    return SpawnDialogBoxSkin(smallNormal);
                    
                case dialogBoxSkinType.Shout:
                    return SpawnDialogBoxSkin(smallShout);
                    
                default:
                    return null;
            }
        }
    }

    /// <summary>
    /// If the passed prefab has DialogBoxSkinView component attached
    /// it spawns the prefab and returns the DialogBoxSkinView component
    /// </summary>
    /// <param name="prefab"></param>
    /// <returns></returns>
    private DialogBoxSkinView SpawnDialogBoxSkin(GameObject prefab)
    {
        // An unassigned prefab returns null before anything is spawned or any sound plays.
        if (prefab == null)
            return null;

        // Instantiated without a parent at this object's world position. The copy takes this
        // object's name, and this object is renamed to spawner.
        GameObject go = Instantiate(prefab);
        go.transform.position = transform.position;
        go.name = name;
        name = "spawner";

        DialogBoxSkinView dbView = go.GetComponent<DialogBoxSkinView>();

        CurrentDialogBoxSkinView = dbView;

        // Shout skins play their own spawn sound; every other skin plays the conversation-appear
        // sound.
        if (currentSkinType == dialogBoxSkinType.Shout)
        {
            StarSFXManager.TriggerSFX(sfxTriggerEvent.OnDialogueShoutSpawn);
        }
        else
        {
            StarSFXManager.TriggerSFX(sfxTriggerEvent.OnConvoAppear);
        }

        if (dbView == null)
            return null;

        return dbView;
    }

    #region Testing

    /// <summary>
    /// Inspector values for the Test Dialog context menu, which runs the talker-name overload with
    /// them.
    /// </summary>
    [System.Serializable]
    public class TestDialog
    {
        public string bodyText;
        public bool hasDialogOptions;
        public string talkerName;
        public dialogBoxType boxType;
        public dialogBoxSkinType skinType;
    }

    [SerializeField] private TestDialog testDialog;
    [ContextMenu("Test Dialog")]
    private void TestSetDialog()
    {
        Initialize(testDialog.bodyText, testDialog.hasDialogOptions, testDialog.skinType, testDialog.talkerName, testDialog.boxType);
    }

    #endregion

    #region Local Classes

    /// <summary>
    /// Collects the arguments of whichever Initialize overload ran, then supplies them to the skin.
    /// </summary>
    private class DialogBoxRequest
    {
        public bool isOnLeft;
        public bool hasDialogOptions;
        public string bodyText;
        public string talkerName;
        public string characterName;
        public Vector2 offset;
        public Vector3 viewportPos;
        public DialogPivot pivotType;
        public dialogBoxType boxType;
        public GameObject character;
        public GameObject gameObject;
        public Canvas canvas;
        public UnityAction onClickAction;
    }

    #endregion
}
