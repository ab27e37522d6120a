/*
 * Shows up to three reward amounts (cash, xp and prem) side by side and centres that row on this
 * object. SetRewardText and Reset fill or clear the labels. SetPos must run after them, because it
 * decides visibility and spacing from the label text alone.
 */
using UnityEngine;
using pellaNo.UI;

public class StarDialogRewardContainer : MonoBehaviour {
    public RectTransform cashPos;
    public RectTransform xpPos;
    public RectTransform premPos;
    public gtUIText      cashText;
    public gtUIText      xpText;
    public gtUIText      premText;

    
    // Use this for initialization
    public void Start() 
    {
    
    }
    
    // Update is called once per frame
    void Update() 
    {
    
    }

    public StarDialogRewardContainer() 
    {
    }

    /// <summary>
    /// The type must match "cash", "xp" or "prem" exactly, and any other value changes nothing. A
    /// label that is already set keeps its old amount until Reset clears it.
    /// </summary>
    public void SetRewardText(string type, int amount) 
    {
        if(type == "cash") {
            cashText.text.text = "+" + amount;
        }
        else if(type == "xp") {
            xpText.text.text = "+" + amount;
        }
        else if(type == "prem") {
            premText.text.text = "+" + amount;
        }
    }

    public void Reset() 
    {
        cashText.text.text = string.Empty;
        xpText.text.text = string.Empty;
        premText.text.text = string.Empty;
    }

    public void SetPos() 
    {
        RectTransform mainPos = this.gameObject.GetComponent<RectTransform>();
        var startPos = mainPos.anchoredPosition;
        startPos.x = 0;
        // Every visible entry takes its y from the cash entry's anchored position; only x is laid
        // out.
        var firstPos = cashPos.anchoredPosition;
        firstPos.x = 0;

        if(cashText.text.text == string.Empty) 
        { 
            cashPos.gameObject.SetActive(false);
        }
        else 
        {
            // Visible entries sit 120 apart from x 0, in cash, xp, prem order, while the
            // container's x trails one step behind at -60 per entry. With xp and prem showing,
            // they land at 0 and 120 and the container ends at -60, centring the pair. With none
            // showing, the container is not moved.
            cashPos.anchoredPosition = firstPos;
            firstPos.x += 120;

            mainPos.anchoredPosition = startPos;
            startPos.x -= 60;

            cashPos.gameObject.SetActive(true);
        }

        if(xpText.text.text == string.Empty) 
        { 
            xpPos.gameObject.SetActive(false);
        }
        else 
        {
            xpPos.anchoredPosition = firstPos;
            firstPos.x += 120;

            mainPos.anchoredPosition = startPos;
            startPos.x -= 60;

            xpPos.gameObject.SetActive(true);
        }

        if(premText.text.text == string.Empty) 
        { 
            premPos.gameObject.SetActive(false);
        }
        else 
        {
            premPos.anchoredPosition = firstPos;
            firstPos.x += 120;

            mainPos.anchoredPosition = startPos;
            startPos.x -= 60;

            premPos.gameObject.SetActive(true);
        }
    }
}
