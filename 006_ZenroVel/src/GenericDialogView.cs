/*
 * Runs a generic popup with a header, a body, optional images and a button layout chosen by how
 * many actions are given. Awake hides every button and plays the popup sound. Setup fills the
 * texts, activates the matching buttons, wires each one to its action and then to OnClick, and
 * registers a back-key handler. OnClick removes that back-key entry, clears StarDialogManager's
 * current dialog when its texts match this popup, and destroys it.
 */
using pellaNo.Manager;
using System.Linq;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class GenericDialogView : MonoBehaviour 
{
    [SerializeField] private Text bodyTxt;
    [SerializeField] private Text headerTxt;
    [SerializeField] private GameObject header;
    [SerializeField] private Button outerHotSpot;
    [SerializeField] private Button innerHotspot;

    /// <summary>
    /// Index N-1 holds the image layout used when N sprites are passed.
    /// </summary>
    [HideInInspector]
    public GenericDialogImageSet[] imageSets; 

    /// <summary>
    /// Index N-1 holds the button layout used when N actions are passed; for example, two actions
    /// use buttonSets[1].
    /// </summary>
    [HideInInspector]
    public GenericDialogButtonSet[] buttonSets;

    /// <summary>
    /// By default outer clicks close the dialog and inner clicks do not; HotspotOnClick checks
    /// these flags.
    /// </summary>
    private bool outBoundsOnClickedEnabled;
    private bool innerBoundsOnClickEnabled;

    #region Local Classes

    public class GenericDialogButtonAction
    {
        public string text;
        public UnityAction action;
    }

    [System.Serializable]
    public class GenericDialogButtonSet
    {
        public Button[] buttons;

        public GenericDialogButtonSet()
        {
            buttons = new Button[1];
        }
    }

    [System.Serializable]
    public class GenericDialogImageSet
    {
        public Image[] Images;

        public GenericDialogImageSet()
        {
            Images = new Image[1];
        }
    }

    #endregion

    #region Test Variables

    [System.Serializable]
    public class TestGenericDialog
    {
        public string headerText;
        public string bodyText;
        public int numOfBtns;
        public TextAnchor textAlignment;
    }

    public TestGenericDialog test;

    #endregion

    /// <summary>
    /// buttonSets and every set's buttons array must be non-null, because SelectMany throws on
    /// null; null slots are skipped. Buttons are hidden here so that only those SetupButtons turns
    /// on will appear.
    /// </summary>
    void Awake()
    {
        outBoundsOnClickedEnabled = true;
        innerBoundsOnClickEnabled = false;

        // Deactivate all Buttons by default
        foreach (var btn in buttonSets.SelectMany(b => b.buttons))
        {
            if(btn != null)
            {
                btn.gameObject.SetActive(false);
            }
        }

		StarSFXManager.TriggerSFX(sfxTriggerEvent.OnPopupSpawn);
    }

    public void Setup(string headerText, string bodyText, GenericDialogButtonAction[] buttonActions)
    {
        bodyTxt.text = bodyText;
        headerTxt.text = headerText;
        header.SetActive(!string.IsNullOrEmpty(headerText));

        // A null action array leaves every button hidden and registers no back-key handler.
        if(buttonActions != null)
        {
            SetupButtons(buttonActions);
        }
    }

    public void Setup(string headerText, string bodyText, GenericDialogButtonAction[] buttonActions, TextAnchor bodyTextAnchor)
    {
        bodyTxt.text = bodyText;
        bodyTxt.alignment = bodyTextAnchor;
        headerTxt.text = headerText;
        header.SetActive(!string.IsNullOrEmpty(headerText));

        if (buttonActions != null)
        {
            SetupButtons(buttonActions);
        }
    }

    /// <summary>
    /// This overload also fills the image set chosen by the number of sprites.
    /// </summary>
    public void Setup(string headerText, string bodyText, Sprite[] images, GenericDialogButtonAction[] buttonActions)
    {
        bodyTxt.text = bodyText;
        headerTxt.text = headerText;
		header.SetActive(!string.IsNullOrEmpty(headerText));

        SetupButtons(buttonActions);
        SetupImages(images);
    }

    public void HotspotOnClick(int type)
    {
        // Type 0 is the outer hotspot and type 1 the inner; any other value is ignored.
        if (type == 0 && outBoundsOnClickedEnabled)
            Close();
        
        if (type == 1 && innerBoundsOnClickEnabled)
            Close();
    }

	public void Close()
    {
		if (this.gameObject)
		{
			Destroy(this.gameObject);
		}
    }

	public void Show(bool b) 
	{
		gameObject.SetActive(b);
	}

    public void SetOuterBoundsOnClickActiveState(bool state)
    {
        outBoundsOnClickedEnabled = state;
        // Disabling the Button component as well stops the hotspot itself from reacting, not just
        // the handler.
        outerHotSpot.enabled = state;
    }

    public void SetInnerBoundsOnClickActiveState(bool state)
    {
        innerBoundsOnClickEnabled = state;
        innerHotspot.enabled = state;
    }

    private void SetupImages(Sprite[] images)
    {
        // More sprites than image sets leaves every image untouched. With 2 sprites, imageSets[1]
        // is used: slots 0 and 1 get the sprites, and any further slot, or a slot whose sprite is
        // null, is hidden.
        if (imageSets.Length < images.Length)
            return;

        var imageSet = imageSets[images.Length - 1];

        for (int i = 0; i < imageSet.Images.Length; i++)
        {
            if (images.Length > i && imageSet.Images[i] != null && images[i] != null)
            {
                imageSet.Images[i].sprite = images[i];
            }
            else if (imageSet.Images[i] != null)
            {
                imageSet.Images[i].gameObject.SetActive(false);
            }
        }
    }

    private void SetupButtons(GenericDialogButtonAction[] buttonActions)
    {
        // More actions than button sets activates nothing and skips the back-key registration.
        if (buttonSets.Length < buttonActions.Length)
            return;
        
        var buttonSet = buttonSets[buttonActions.Length - 1];

        for (int i = 0; i < buttonSet.buttons.Length; i++)
        {
            // Slots beyond the action count, or slots left null, stay hidden from Awake.
            if (buttonActions.Length <= i || buttonSet.buttons[i] == null)
                continue;

			
            buttonSet.buttons[i].gameObject.SetActive(true);

            if (!string.IsNullOrEmpty(buttonActions[i].text))
                SetupButtonText(buttonActions[i].text, buttonSet.buttons[i]);

            // Added before OnClick, so the caller's action runs before the dialog closes.
            buttonSet.buttons[i].onClick.AddListener(buttonActions[i].action);
            buttonSet.buttons[i].onClick.AddListener(OnClick);
        }

        // The branch depends on the set's slot count, not the action count. With a one-slot set,
        // the back key presses that button, running its action and closing. With a larger set, the
        // back key calls the manager's callback, closes the dialog and plays OnCancel from the
        // first button's SfxUiTrigger.
        if (buttonSet.buttons.Length == 1)
        {
            BackKeyManager.Instance.AddToStack(gameObject, buttonSet.buttons[0].onClick.Invoke);
        }
        else if (buttonSet.buttons.Length > 1)
        {
            BackKeyManager.Instance.AddToStack(gameObject, delegate {
                // Call Dialog Manager Callback
                BackKeyManager.Instance.InvokeDialogCallback();
                
                // Close Dialog
                OnClick();

                // Audio Cue
                SfxUiTrigger sfx = buttonSet.buttons[0].GetComponent<SfxUiTrigger>();

                if (sfx != null)
                {
                    sfx.PlaySfxByEvent("OnCancel");
                }
                
            });
        }
    }

    private void OnClick()
    {
        BackKeyManager.Instance.RemoveFromStack(gameObject);

        // Clears the manager's dialog only when it describes this popup. If its header is empty,
        // only the body must match; if its body is empty, only the header must match; otherwise
        // both must match. For example, an empty header and a body of Saved match a popup whose
        // body reads Saved.
        if (StarDialogManager.Instance.isDialogOpened())
        {
            if((!string.IsNullOrEmpty(StarDialogManager.Instance.GetHeaderText()) || !string.IsNullOrEmpty(StarDialogManager.Instance.GetBodyText()) ))
            {
                if (string.IsNullOrEmpty(StarDialogManager.Instance.GetHeaderText()))
                {
                    if (bodyTxt != null && bodyTxt.text == StarDialogManager.Instance.GetBodyText())
                    {
                        StarDialogManager.Instance.ClearCurrentDialog();
                    }
                }
                else if(string.IsNullOrEmpty(StarDialogManager.Instance.GetBodyText()))
                {
                    if (headerTxt != null && headerTxt.text == StarDialogManager.Instance.GetHeaderText())
                    {
                        StarDialogManager.Instance.ClearCurrentDialog();
                    }
                }
                else
                {
                    if (bodyTxt != null && bodyTxt.text == StarDialogManager.Instance.GetBodyText() && headerTxt != null && headerTxt.text == StarDialogManager.Instance.GetHeaderText())
                    {
                        StarDialogManager.Instance.ClearCurrentDialog();
                    }
                }
            }
        }

        Close();
    }

    private void SetupButtonText(string txt, Button btn)
    {
        // Every Text under the button, including nested children, receives the label.
        Text [] btnText = btn.GetComponentsInChildren<Text>();

        for (int i = 0; i < btnText.Length; i++)
        {
            btnText[i].text = txt;
        }
    }

    [ContextMenu("Test Dialog")]
    public void Test()
    {
        // Listeners are removed and buttons hidden first, because AddListener accumulates and
        // repeated test runs would otherwise stack actions from earlier runs.
        foreach (var btn in buttonSets.SelectMany(b => b.buttons))
        {
            if (btn != null)
            {
                btn.onClick.RemoveAllListeners();
                btn.gameObject.SetActive(false);
            }
        }

        GenericDialogButtonAction [] buttonAction = new GenericDialogButtonAction[test.numOfBtns];

        for (int i = 0; i < buttonAction.Length; i++)
        {
            // Empty text keeps each button's existing label, and the empty delegate leaves only
            // the closing behaviour.
            buttonAction[i] = new GenericDialogButtonAction() { 
                text = string.Empty, 
                action = delegate {}
            };
        }

        this.Setup(test.headerText, test.bodyText, buttonAction, test.textAlignment);
    }
}
