/*
 * Holds the dialog and popup objects assigned in the Inspector and exposes each through a
 * read-only property, so other code can read them but not reassign them.
 */
using UnityEngine;

public class DialogPopupsView : MonoBehaviour 
{
    [SerializeField] private GameObject genericDialogLarge;
    [SerializeField] private GameObject genericDialogSmall;
    [SerializeField] private GameObject projectCompleteDialog;
    [SerializeField] private GameObject levelupDialog;
    [SerializeField] private GameObject offerDialog;
    [SerializeField] private GameObject brandPopup;
    [SerializeField] private GameObject royaltyCheckPopup;
    [SerializeField] private GameObject quickNoticeDialog;
    
    /// <summary>
    /// Each getter returns its serialized field directly, so an unassigned slot yields null.
    /// </summary>
    public GameObject GenericDialogLarge
    {
        get { return genericDialogLarge; }
    }

    public GameObject GenericDialogSmall
    {
        get { return genericDialogSmall; }
    }

    public GameObject ProjectCompleteDialog
    {
        get { return projectCompleteDialog; }
    }

    /// <summary>
    /// LevelUpDialog reads levelupDialog and RoyaltyCheck reads royaltyCheckPopup, so these
    /// property names differ from their fields.
    /// </summary>
    public GameObject LevelUpDialog
    {
        get { return levelupDialog; }
    }

    public GameObject OfferDialog
    {
        get { return offerDialog; }
    }

    public GameObject BrandPopup
    {
        get { return brandPopup; }
    }

    public GameObject RoyaltyCheck
    {
        get { return royaltyCheckPopup; }
    }

    public GameObject QuickNoticeDialog
    {
        get { return quickNoticeDialog; }
    }
}
