/*
 * Keeps one debug menu canvas alive across scenes and opens or closes it from the backquote key,
 * from laying the device face-up, or through the static Enable and Disable calls. Opening selects
 * panel 0 in the DebugMenuListPopulator and enables the Canvas; closing passes -1 to clear the
 * active panel and disables the Canvas. The static instance is set in Start and cleared in
 * OnDestroy, so the static calls do nothing before Start or after that instance is gone.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using pellaNo;
using pellaNo.Manager;

public class DebugCanvasController : MonoBehaviour
{
    #region Variables

    [SerializeField]
    private DebugMenuListPopulator MenuSelector = null;
    #endregion

    #region Unity API

    private static DebugCanvasController instance = null;

    private bool wasFlat = false;

    void Start()
    {
        // The latest instance to start becomes the target of the static calls.
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    void OnDestroy()
    {
        // Clears the static reference only if it still points here, so destroying an older
        // duplicate does not disconnect the current one.
        if (instance == this)
        {
            instance = null;
        }
	}

    void Update()
    {
        // Gravity z of 0.9 or more means the device is lying roughly face-up. Laying it down opens
        // the menu once; it opens again only after the device has been lifted.
        var rot = Input.gyro.gravity;
		bool isFlat = rot.z >= 0.9f;
		if(isFlat && !wasFlat)
		{
			EnableDebugMenu();
		}
		wasFlat = isFlat;
		
        if (Input.GetKeyDown(KeyCode.BackQuote))
        {
            // The Canvas enabled flag serves as the open or closed state, so the key toggles
            // between the two.
            if (!GetComponent<Canvas>().enabled)
            {
                EnableDebugMenu();
            }
            else
            {
                DisableDebugMenu();
            }
        }
    }

    #endregion


    #region Methods
    
    //------------------------------------------------------------
    // Static Interface
    //------------------------------------------------------------
    
    public static void Enable()
    {
        if( instance != null )
            instance.EnableDebugMenu();
    }
    
    public static void Disable()
    {
        if( instance != null )
            instance.DisableDebugMenu();
    }
    
    public void EnableDebugMenu()
    {
        if (MenuSelector != null)
        {
            MenuSelector.ActivatePanel(0);
        }

        GetComponent<Canvas>().enabled = true;
    }

    public void DisableDebugMenu()
    {
        if (MenuSelector != null)
        {
            MenuSelector.ActivatePanel(-1);
        }

        GetComponent<Canvas>().enabled = false;
    }

    //------------------------------------------------------------
    // Debug Buttons
    //------------------------------------------------------------

    public void ReloadCurrentScene()
    {
        DisableDebugMenu();
        // Application.loadedLevelName is the active scene, so this reloads the scene that is
        // currently open.
        TransitionSceneLoader.LoadScene(Application.loadedLevelName);
    }

    public void DebugWipeSave()
    {
        // The menu stays closed while the dialog shows. No reopens it; Yes leaves it closed and
        // wipes the save only if a StarGameManager exists.
        DisableDebugMenu();

        DialogPopupsController.GenericDialogData wipeData = new DialogPopupsController.GenericDialogData()
        {
            messageHeader = "Wipe Save",

            messageBody = "Are you sure you want to wipe your save?",

            buttons = new GenericDialogView.GenericDialogButtonAction[] {
                new GenericDialogView.GenericDialogButtonAction()
                {
                    action = () =>
                    {
                        EnableDebugMenu();
                    },

                    text = "No"
                },

                new GenericDialogView.GenericDialogButtonAction()
                {
                    action = () =>
                    {
                        if(StarGameManager.Instance)
                        {
                            StarGameManager.Instance.WipeSave(false);
                        }
                    },

                    text = "Yes"
                }
            }
        };

        gtGameManager.instance.EventHandler.Raise(new gtEvent(EDialogPopups.Generic, wipeData));
    }
    #endregion
}
