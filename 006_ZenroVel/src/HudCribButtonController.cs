/*
 * Opens the first CribShopController found among the HUD root's direct children when the view's
 * customize button is clicked. Initialize must run first, because it subscribes to the button and
 * finds the menu.
 */
using UnityEngine;

public class HudCribButtonController : BaseUiController
{
    private IHudCustomizeCribView view;
    private CribShopController menu;
    
    public HudCribButtonController() { }

    public void Initialize(IHudCustomizeCribView hubView, Transform hudRoot)
    {
        view = hubView;
        view.CustomizeButtonClicked += OnButtonClicked;
        foreach (Transform child in hudRoot)
        {
            menu = child.GetComponent<CribShopController>();
            // The search stops at the first child that has the component. If no child has one,
            // menu ends up null and clicks do nothing.
            if (menu != null) break;
        }
    }

    private void OnButtonClicked()
    {
        if (menu != null)
        {
            menu.Open();
        }
    }
}
