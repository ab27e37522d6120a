/*
 * Shows which resource an option costs and how much by activating one icon and setting an amount
 * label. SetCost picks the icon from a type string and writes the amount. ClearCost hides every
 * icon and blanks the label. amountText.Start is called before the label is touched.
 */
using UnityEngine;
using pellaNo.UI;

public class StarOptionIconContainer : MonoBehaviour
{
    public gtUIText amountText;
    public GameObject energy;
    public GameObject cash;
    public GameObject prem;
	public GameObject heart;
	public GameObject network;
	public GameObject clock;

	public void Start()
	{
		if (amountText != null)
		{
			amountText.Start();
		}
	}

    private void Update()
    {
    }

    public void ClearCost()
    {
        if (energy != null)
        {
            energy.SetActive(false);
        }
        if (cash != null)
        {
            cash.SetActive(false);
        }
        if (prem != null)
        {
            prem.SetActive(false);
        }
		if (heart != null)
		{
			heart.SetActive(false);
		}
		if (network != null)
		{
			network.SetActive(false);
		}
		if (clock != null)
		{
			clock.SetActive(false);
		}
		if (amountText != null)
		{
			amountText.Start();
			amountText.SetText(string.Empty);
		}
    }

    /// <summary>
    /// The type strings map as energy, cash, prem, romance to heart, social to network, and time to
    /// clock; any other string activates no icon. Without clearPrev, icons shown earlier stay
    /// active.
    /// </summary>
    public void SetCost(string type, int cost, bool clearPrev=false)
    {
		if (amountText != null)
		{
			amountText.Start();
		}

        if (clearPrev)
        {
            ClearCost();
        }

		// The colour is reset to white on every call.
		if (amountText != null)
			amountText.text.color = Color.white;

        if (type == "energy")
        {
            if (energy != null)
            {
                energy.SetActive(true);
            }
        }
        else if (type == "cash")
        {
            if (cash != null)
            {
                cash.SetActive(true);
            }
        }
        else if (type == "prem")
        {
            if (prem != null)
            {
                prem.SetActive(true);
            }
        }
		else if (type == "romance")
		{				
			if (heart != null)
			{
				heart.SetActive(true);
			}
		}
		else if (type == "social")
		{				
			if (network != null)
			{
				network.SetActive(true);
			}
		}
		else if (type == "time")
		{				
			if (clock != null)
			{
				clock.SetActive(true);
			}
		}

		if (amountText != null)
		{
			// A cost of zero or less leaves the label blank.
			if (cost > 0)
				amountText.SetText(string.Empty + cost);
			else 
				amountText.SetText(string.Empty);

			// Time costs are rewritten with an "h" suffix, e.g. cost 3 gives "3h"; cost 0 gives
			// just "h".
			if (type == "time")
				amountText.SetText((cost > 0 ? string.Empty + cost : string.Empty) + "h");

			amountText.gameObject.SetActive(true);
		}
    }
}
