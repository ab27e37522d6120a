/*
 * Drives one offer card. Collect-button clicks are forwarded to CollectClicked. The collectable
 * state shows or hides the button, tint and border together and raises CollectedEnabled unless
 * forced. The already-collected state keeps the tint and border but hides the button.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using pellaNo;

// This class was written as a quick way to populate an offer ("card item").
public class OfferCardController : MonoBehaviour
{
	public event Action CollectClicked;

	public UnityEngine.UI.Image bg;
  	public Image sprite;
  	public GameObject currencyPanel;
    public Text currencyAmount;  
	public Button collectBtn;
	public HudCurrencyView.StringEvent CurrencySelected;
	public UnityEvent CollectedEnabled;
	public Color collectedColor;
	public GameObject border;

	void Awake()
	{
		collectBtn.onClick.AddListener(() => {
			Safe.FireAction(CollectClicked);
		});
	}

	public void SetCollectButtonActivateState(bool isActive, bool force)
	{
		// This hides the button's parent, whereas SetAlreadyCollectedState hides only the button
		// itself.
		collectBtn.transform.parent.gameObject.SetActive(isActive);
		// The active state uses collectedColor, and the inactive state resets to white.
		bg.color = isActive ? collectedColor : Color.white;
		border.gameObject.SetActive(isActive);

		// When force is true, the visuals change without CollectedEnabled being raised.
		if (!force)
		{
			CollectedEnabled.Invoke();
		}
	}

	public void SetAlreadyCollectedState()
	{
		bg.color = collectedColor;
		border.gameObject.SetActive(true);
		collectBtn.gameObject.SetActive(false);
	}
}
