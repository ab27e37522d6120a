/*
 * Connects a PivotOffsetView to the CharacterTestStoreController on the same object. The view's
 * play-animation event plays the named animation on the front spine, and GetSelectedCustomization
 * finds the customization that matches the last selected store card. Both references are found in
 * Awake, and the view's events are subscribed in Start only if a view was found.
 */
using System.Linq;
using UnityEngine;

public class StorePivotCustomization : MonoBehaviour
{
    #region Fields

    public PivotOffsetView pView = null;
    public CharacterTestStoreController controller = null;

    public StarSpineCharacterInfo.SpineCharacterInfo.Customization selectedCus = null;

    #endregion

    #region Properties

    public bool CanEditPivots
    {
        get
        {
            // Editing requires CharacterSetup mode and a selected card.
            return controller.mode == CharacterTestEditorMode.CharacterSetup && controller.lastSelectedCard != null;
        }
    }

    #endregion

    #region Unity API

    private void Awake()
    {
        controller = GetComponent<CharacterTestStoreController>();
        pView = FindObjectOfType<PivotOffsetView>();

    }

    private void Start()
    {
        if (pView != null)
        {
            pView.ShortcutPivotsClicked += OnShortcutPivotsClicked;
            pView.ShortcutAnimationClicked += OnShortcutAnimationClicked;

            pView.PlayAnimClicked += OnPlayAnimClicked;
        }
        SelectPivotInspector();
    }

    #endregion

    #region Methods

    private void OnPlayAnimClicked(string s)
    {
        controller.charController.GetFrontSpine().PlayAnimationType(s);
    }

    private void SelectPivotInspector()
    {
    }

    public void GetSelectedCustomization()
    {
        var character = controller.charInfo;
        var card = controller.lastSelectedCard;

        // Without character info or a selected card, selectedCus keeps its previous value.
        if (character == null || card == null)
        {
            return;
        }

        if (controller.charController.IsShowingFront)
        {
            // Matches Name against the card's asset_name on whichever side is showing; selectedCus
            // becomes null when nothing matches.
            selectedCus = character.frontInfo.Customizations.FirstOrDefault(c => c.Name == card.cardData.asset_name);
        }
        else
        {
            selectedCus = character.backInfo.Customizations.FirstOrDefault(c => c.Name == card.cardData.asset_name);
        }
    }

    private void OnShortcutPivotsClicked()
    {
        SelectPivotInspector();
    }

    private void OnShortcutAnimationClicked()
    {
    }

    #endregion
}
