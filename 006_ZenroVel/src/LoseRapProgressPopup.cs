/*
 * Confirmation popup shown before the rap flow discards work. Each of the three open methods
 * activates the popup, shows one of the go-back, quit or start-over buttons, loads a localized
 * warning from the variable table and disables the navigation bar's forward button. Each open also
 * pushes the popup onto the BackKeyManager stack with a handler that clicks the child at
 * "Popup/BackButton", so the back key dismisses it the same way as that button. ClosePopup hides
 * the popup and pops it again.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoseRapProgressPopup : MonoBehaviour
{
    #region Public Vars

    public GameObject goBackButton;
    public GameObject quitButton;
    public GameObject startOverButton;
    public Text warningText;
    public RealRapsNavigation navigationBar;

    #endregion

    #region MonoBehaviours

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Hides the popup and unregisters it from the back-key stack, so the stack keeps no handler
    /// for a hidden popup.
    /// </summary>
    public void ClosePopup()
    {
        gameObject.SetActive(false);
        BackKeyManager.Instance.RemoveFromStack(gameObject);
    }

    public void OpenLoseProgressOnBack()
    {
        gameObject.SetActive(true);
        goBackButton.SetActive(true);
        quitButton.SetActive(false);
        startOverButton.SetActive(false);
        warningText.text = pellaNo.gtVariableTable.GetString("raps_confirm_progress_loss_onback");
        navigationBar.forwardButton.interactable = false;
        navigationBar.forwardButton.interactable = false;
        // Requires a child at the path "Popup/BackButton" that has a Button; if Find returns null,
        // this line throws.
        BackKeyManager.Instance.AddToStack(gameObject, transform.Find("Popup/BackButton").GetComponent<Button>().onClick.Invoke);
    }

    public void OpenLoseProgressOnQuit()
    {
        gameObject.SetActive(true);
        goBackButton.SetActive(false);
        quitButton.SetActive(true);
        startOverButton.SetActive(false);
        warningText.text = pellaNo.gtVariableTable.GetString("raps_confirm_progress_loss_onquit");
        navigationBar.forwardButton.interactable = false;
        navigationBar.forwardButton.interactable = false;
        BackKeyManager.Instance.AddToStack(gameObject, transform.Find("Popup/BackButton").GetComponent<Button>().onClick.Invoke);
    }

    public void OnLoseProgressOnStartOver()
    {
        gameObject.SetActive(true);
        goBackButton.SetActive(false);
        quitButton.SetActive(false);
        startOverButton.SetActive(true);
        navigationBar.forwardButton.interactable = false;
        navigationBar.forwardButton.interactable = false;
        warningText.text = pellaNo.gtVariableTable.GetString("raps_confirm_progress_loss_startover");
        BackKeyManager.Instance.AddToStack(gameObject, transform.Find("Popup/BackButton").GetComponent<Button>().onClick.Invoke);
    }

    #endregion
}
