using System.Collections;
using UnityEngine;
using pellaNo;
using pellaNo.Objects;

/// <summary>
/// The key press itself, the exit prompt (shown with the game's dialog) and quitting.
/// </summary>
public partial class BackKeyManager
{
    /// <summary>
    /// Called once a frame by the game manager.
    /// </summary>
    public void CheckBackKey()
    {
        if (!Input.GetKeyDown(KeyCode.Escape) || IsLoadingScreenActive)
        {
            return;
        }

        if (ForceExitPrompt)
        {
            PromptExit();
            return;
        }

        Entry top = TopShownEntry();
        if (top == null)
        {
            PromptExit();
        }
        else if (top.onBack != null)
        {
            top.onBack();
        }
    }

    /// <summary>
    /// Asks whether to leave the game; "yes" quits, "no" (or the back key) closes the prompt.
    /// </summary>
    public void PromptExit()
    {
        StarDialogManager dialogs = gtStaticComponent<StarDialogManager>.Instance;
        if (dialogs == null)
        {
            return;
        }
        // Nothing extra to run when the key closes the prompt: closing it is the "no".
        EditDialogCallBack(null);
        dialogs.SetupDialogDoubleButton("Exit Game?", "Are you sure you want to exit the game?",
                                        gtVariableTable.GetString("general_no"), gtVariableTable.GetString("general_yes"),
                                        dialogs.HideSelf, ExitGame, null);
    }

    /// <summary>
    /// The answer to the exit prompt (and a native quit request): quits the application.
    /// </summary>
    public void ExitGame(object data)
    {
        Application.Quit();
    }

    /// <summary>
    /// Quits at the end of the frame, after the dialog that asked for it has closed.
    /// </summary>
    public IEnumerator CoQuit()
    {
        yield return new WaitForEndOfFrame();
        Application.Quit();
    }
}
