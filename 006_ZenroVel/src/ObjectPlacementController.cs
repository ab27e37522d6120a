/*
 * Drives a placement panel's price label, confirm label, currency icons and rotate controls from
 * four values: price, currency, owned quantity and whether rotation is allowed. Each property
 * setter stores its value and then calls Refresh, so the panel is redrawn from the current values
 * after every change. Refresh chooses between an owned display and a purchase display.
 */
using UnityEngine;
using UnityEngine.UI;

public class ObjectPlacementController : MonoBehaviour
{
    public GameObject rotateGroup;

    public Button cancelButton;
    public Button rotateButton;
    public Button confirmButton;
    public Button confirmOwnButton;

    public Text confirmTextField;
    public Text priceTextField;

    public GameObject IconSC;
    public GameObject IconHC;

    private int price;
    private int ownedQuantity;
    private bool canRotate;
    private string currency = string.Empty;

    public string Currency
    {
        get { return currency; }
        set
        {
            currency = value;
            Refresh();
        }
    }

    public int Price
    {
        get { return price; }
        set
        {
            price = value;
            Refresh();
        }
    }

    public int OwnedQuantity
    {
        get { return ownedQuantity; }
        set
        {
            ownedQuantity = value;
            Refresh();
        }
    }

    public bool CanRotate
    {
        get { return canRotate; }
        set
        {
            canRotate = value;
            Refresh();
        }
    }

    void Start()
    {
        
    }

    void Update()
    {
        RefreshInteractable();
    }

    public void Refresh()
    {
        Safe.SetActive(priceTextField, true);
        // Owned copies take precedence over price: with OwnedQuantity 3 the price field shows "x3"
        // and the confirm label shows "OK", whatever Price holds.
        if (OwnedQuantity > 0)
        {
            Safe.SetText(priceTextField, "x" + OwnedQuantity);
            Safe.SetText(confirmTextField, "OK");

            Safe.SetActive(IconSC, false);
            Safe.SetActive(IconHC, false);
        }
        else
        {
            // A Price of 0 or less shows "FREE", and both currency icons below stay hidden.
            Safe.SetText(priceTextField, Price > 0 ? Price.ToString() : "FREE");
            Safe.SetText(confirmTextField, "BUY");

            // Currency must equal "cash" or "prem" exactly; any other value, including the default
            // empty string, hides both icons.
            Safe.SetActive(IconSC, Price > 0 && currency == "cash");
            Safe.SetActive(IconHC, Price > 0 && currency == "prem");
        }
        Safe.SetActive(rotateGroup, CanRotate);
        
        RefreshInteractable();
    }

    private void RefreshInteractable()
    {
    }
}
